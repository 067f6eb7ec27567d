/// <summary>
/// Runs the BuildFX_B_Owner graph on the object BuildFX_B_Main attaches it to by name.
/// </summary>
[UnityEngine.AddComponentMenu("uScript/Graphs/BuildFX_B_Owner")]
public class BuildFX_B_Owner_Component : uScriptCode {
    /// <summary>
    /// The graph this component drives; Awake, Start, Update and OnDestroy below each pass straight
    /// to it.
    /// </summary>
    public BuildFX_B_Owner uScript = new BuildFX_B_Owner();
    private void Awake() {
        this.useGUILayout = false;
        uScript.Awake();
        uScript.SetParent(this.gameObject);
        // The graph is woken and parented before this check. A runtime whose version string
        // differs from the expected one logs an error, drops the graph and pauses the editor
        // through Debug.Break.
        if (uScript_MasterComponent.Version != "1.CMR") {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            uScript = null;
            UnityEngine.Debug.Break();
            return;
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
