/*
 * Hosts a Tutorial_Fly_01 graph on a Unity GameObject, passing Awake, Start, Update and OnDestroy
 * on to it after making this object its parent.
 */
using System;
using UnityEngine;
[AddComponentMenu("uScript/Graphs/Tutorial_Fly_01")]
public class Tutorial_Fly_01_Component : uScriptCode {
    public Tutorial_Fly_01 uScript = new Tutorial_Fly_01();
    
    public Tutorial_Fly_01_Component() {
    }
    
    private void Awake() {
        this.useGUILayout = false;
        this.uScript.Awake();
        this.uScript.SetParent(this.gameObject);
        // Compares a fixed version string with the runtime's version; on a mismatch it logs an
        // error, drops the graph and pauses the editor.
        if (("1.CMR" != uScript_MasterComponent.Version)) {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            this.uScript = null;
            UnityEngine.Debug.Break();
        }
    }
    
    private void Start() {
        this.uScript.Start();
    }
    
    private void Update() {
        this.uScript.Update();
    }
    
    private void OnDestroy() {
        this.uScript.OnDestroy();
    }
}
