// Stands for the generated component of the uScript graph ExpandTerritotyEffectB, which is not
// among the sources; it runs the present graph as every generated graph component does.
using UnityEngine;

[AddComponentMenu("uScript/Graphs/ExpandTerritotyEffectB")]
public class ExpandTerritotyEffectB_Component : uScriptCode
{
	/// <summary>
	/// Graph logic driven by this component's engine messages.
	/// </summary>
	public ExpandTerritotyEffectB uScript = new ExpandTerritotyEffectB();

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
