// Stands for the generated component of the uScript graph Tutorial_Fly_02, which is not
// among the sources; it runs the present graph as every generated graph component does.
using UnityEngine;

[AddComponentMenu("uScript/Graphs/Tutorial_Fly_02")]
public class Tutorial_Fly_02_Component : uScriptCode
{
	/// <summary>
	/// Graph logic driven by this component's engine messages.
	/// </summary>
	public Tutorial_Fly_02 uScript = new Tutorial_Fly_02();

	void Awake()
	{
		useGUILayout = false;
		uScript.Awake();
		uScript.SetParent(this.gameObject);
	}

	void Start()
	{
		uScript.Start();
	}

	void Update()
	{
		uScript.Update();
	}

	void OnDestroy()
	{
		uScript.OnDestroy();
	}
}
