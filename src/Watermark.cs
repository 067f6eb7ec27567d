using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using CydeRa;
using UnityEngine;

public class Watermark : MonoBehaviour
{
	#region Inspector private fields
	private ComponentsAccessor _accessor;
	private GUIText[] texts;
	#endregion

	public void Start()
	{
		texts = gameObject.GetComponentsInChildren<GUIText>();

		// Index 4 appears twice, so each block is two lines, and each line ends with the nickname.
		var text = string.Format("{0} {1} {2} (logged as '{4}')\n{3} (logged as '{4}')",
			AssemblyInfoAccessor.Title,
			AssemblyInfoAccessor.Configuration,
			AssemblyInfoAccessor.FullVersion,
			AssemblyInfoAccessor.Copyright,
			_accessor.UserInfo.Nickname);

		foreach (var ttt in texts)
		{
			// The block is repeated five times to fill the text area.
			ttt.text = text + "\n" + text + "\n" + text + "\n" + text + "\n" + text;
			ttt.font.material.color = new Color(1f, 1f, 1f, 0.08f);
		}
	}

	public void SetAccessor(ComponentsAccessor accessor)
	{
		_accessor = accessor;
	}

	#region Public methods
	public static void Create(ComponentsAccessor accessor)
	{
		// Resources.Load returns null when the path does not exist, and the else branch handles
		// that case.
		var prefab = Resources.Load("Prefabs/watermark") as GameObject;

		if (prefab != null)
		{
			var go = Instantiate(prefab) as GameObject;
			var wm = go.GetComponent<Watermark>();
			wm.SetAccessor(accessor);
		}
		else
		{
			CLI.Debug("Prefabs/watermark prefab not found");
		}
	}
	#endregion
}
