/*
 * On start, looks up the static property of TextResources named by TextResource using reflection,
 * and puts its value into the attached GUIText. If there is no GUIText, the name is empty or no
 * such property exists, it logs and removes only this component.
 */
using UnityEngine;

using System.Reflection;

using UILocalization;

public class TextResourcesGUIText : MonoBehaviour
{
    public string TextResource = string.Empty;
	
	private void Start()
	{
	    if (this.guiText == null)
	    {
			Debug.Log("uiText == null");
			GameObject.Destroy(this);
			return;
		}

		if (string.IsNullOrEmpty(this.TextResource))
		{
			Debug.Log("string.IsNullOrEmpty (TextResource)");
			GameObject.Destroy(this);
			return;
		}
		
		PropertyInfo fi = typeof(TextResources).GetProperty(this.TextResource);
		
		if (fi == null)
		{
			Debug.Log("fi == null");
			GameObject.Destroy(this);
			return;
		}

		// A property value that is not a string becomes null through the as cast.
		this.guiText.text = fi.GetValue(null, null) as string;
	}
}
