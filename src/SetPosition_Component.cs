/// <summary>
/// Unity component that owns one SetPosition graph and passes its lifecycle calls through. It sets
/// this GameObject as the graph's parent during Awake, before the version check.
/// </summary>
[UnityEngine.AddComponentMenu("uScript/Graphs/SetPosition")]
public class SetPosition_Component : uScriptCode {
    public SetPosition uScript = new SetPosition();
    public SetPosition_Component() {
    }
    private void Awake() {
        this.useGUILayout = false;
        uScript.Awake();
        uScript.SetParent(this.gameObject);
        // On a mismatch, the error is logged, the graph reference is set to null and the editor is
        // paused.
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
