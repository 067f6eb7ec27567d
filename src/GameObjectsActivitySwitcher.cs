/*
 * Draws a GUI button for each listed object, and each press toggles that object and its children
 * between active and inactive.
 */
using UnityEngine;

public class GameObjectsActivitySwitcher : MonoBehaviour
{
	public GameObject[] Objects;

	private Vector2 _scroll = Vector2.zero;

	private void OnGUI()
	{
		int verticalSpace = 60;
		GUILayout.Space(verticalSpace);
		GUILayout.BeginHorizontal();
		_scroll = GUILayout.BeginScrollView(_scroll);
		foreach (GameObject obj in Objects)
		{
			if (GUILayout.Button(obj.name))
			{
				obj.SetActiveRecursively(!obj.active);
			}
		}
 
		GUILayout.EndScrollView();

		GUILayout.EndHorizontal();
	}
}
