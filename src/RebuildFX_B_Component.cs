/*
 * A MonoBehaviour host for `RebuildFX_B`: it forwards Unity's `Awake`, `Start`, `Update` and
 * `OnDestroy` calls to the graph object.
 */
using System;
using UnityEngine;

[AddComponentMenu("uScript/Graphs/RebuildFX_B")]
public class RebuildFX_B_Component : uScriptCode
{
    public RebuildFX_B uScript = new RebuildFX_B();
	
	void Awake()
	{
		useGUILayout = false;
		this.uScript.Awake();
		this.uScript.SetParent(this.gameObject);
        // The graph is wired and parented before this check; on a mismatch it logs an error, drops
        // the graph reference and pauses the editor with `Debug.Break`.
        if (uScript_MasterComponent.Version != "1.CMR")
        {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            this.uScript = null;
            Debug.Break();
        }
	}
    void Start()
    {
        this.uScript.Start();
    }
    void Update()
    {
        this.uScript.Update();
    }
    void OnDestroy()
    {
        this.uScript.OnDestroy();
    }
}
