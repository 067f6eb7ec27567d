// Stand-in of the Unity editor API (UnityEditor.dll): the namespace a script imports; the player has no editor.
namespace UnityEditor
{
	/// <summary>The editor's application state; in the player nothing of it runs.</summary>
	public static class EditorApplication
	{
	}
}
