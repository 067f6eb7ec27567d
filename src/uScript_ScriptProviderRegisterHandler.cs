/*
 * A graph node that, on In, marks a callback id in UScriptProvider.DelegatesStorage as handled;
 * Out always reports true.
 */
using UScriptProvider = Unity.Components.UScriptProvider;

[NodePath( "Castle/Script Provider" )]
[FriendlyName( "Script Provider Register Handler" )]
public class uScript_ScriptProviderRegisterHandler: uScriptLogic
{
	[FriendlyName( "Out" )]
	public bool Out
	{
		get
		{
			return true;
		}
	}

	[FriendlyName( "In" )]
	public void In( [FriendlyName( "Callback ID" )] int callbackId )
	{
		UScriptProvider.DelegatesStorage.RegisterHandler( callbackId );
	}
}
