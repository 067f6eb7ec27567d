/*
 * Wraps a graph object as a Unity component, relaying Awake, Start, Update and OnDestroy to it;
 * Awake also binds the graph to this game object and checks the runtime version.
 */
using System;
using UnityEngine;

[UnityEngine.AddComponentMenu("uScript/Graphs/RebuildFX_B_Main")]
public class RebuildFX_B_Main_Component : uScriptCode {
    public RebuildFX_B_Main uScript = new RebuildFX_B_Main();
    public RebuildFX_B_Main_Component() {}
    private void Awake() {
        base.useGUILayout = false; //GUI Layout is NOT Used, so this is a performance gain. //Performance
        uScript.Awake();
        uScript.SetParent(gameObject);
        // On a mismatch the error is logged, the graph reference is cleared and the editor is
        // paused with Debug.Break.
        if ("1.CMR" != uScript_MasterComponent.Version) {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            uScript = null;
            Debug.Break();
        }
    }
    private void Start() {
        uScript.Start();
    }
    private void Update() {
        uScript.Update();
    }
    private void OnDestroy() {
        uScript.OnDestroy();
    }
}
