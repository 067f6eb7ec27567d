/// <summary>
/// Unity component that owns one RebuildFX_B_Owner graph and forwards Awake, Start, Update and
/// OnDestroy to it. The graph gets this GameObject as its parent before the runtime version string
/// is checked.
/// </summary>
[UnityEngine.AddComponentMenu("uScript/Graphs/RebuildFX_B_Owner")]
public class RebuildFX_B_Owner_Component : uScriptCode {
    public RebuildFX_B_Owner uScript = new RebuildFX_B_Owner();
    public RebuildFX_B_Owner_Component() {
    }
    private void Awake() {
        this.useGUILayout = false;
        uScript.Awake();
        uScript.SetParent(this.gameObject);
        // On a version mismatch, the error is logged, the graph reference is cleared and the
        // editor is paused. SetParent has already run by this point.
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
