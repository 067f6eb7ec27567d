/*
 * Raises the inherited events from the keyboard for a script named "test". Keys 1 to 4 trigger
 * Play, Pause, Resume and Stop, and Play's callback logs a message.
 */
using UnityEngine;
using ViewModel;

[NodeComponentType(typeof(Transform))]
[NodeAutoAssignMasterInstance(true)]
[NodePath("Castle/Script Provider")]
[FriendlyName("Script Provider Test Events")]
public class uScript_ScriptProviderTestEvents : uScript_ScriptProviderEvents, IUScriptProvider
{
	void Update()
	{
		if( Input.GetKeyDown( KeyCode.Alpha1 ) )
		{
			Play("test", () =>
			         {
						 Debug.Log("callback");
			         });
		}

		if( Input.GetKeyDown( KeyCode.Alpha2 ) )
		{
			Pause("test");
		}

		if( Input.GetKeyDown( KeyCode.Alpha3 ) )
		{
			Resume("test");
		}

		if( Input.GetKeyDown( KeyCode.Alpha4 ) )
		{
			Stop("test");
		}
	}
}
