using System;
using UnityEngine;

/// <summary>
/// uScript Component Wrapper to allow multiple instances of a graph with various run-times
/// (see uScript.cs for more detailed comments and the uScriptCode class)
/// </summary>
[AddComponentMenu("uScript/Graphs/Tutorial_Fly_03")]
public class Tutorial_Fly_03_Component : uScriptCode
{
    public Tutorial_Fly_03 uScript = new Tutorial_Fly_03();
    
    public Tutorial_Fly_03_Component() { }
    
    void Awake()
    {
        useGUILayout = false;
        uScript.Awake();
        uScript.SetParent(gameObject);
        if ( uScript_MasterComponent.Version != "1.CMR" )
        {
            uScriptDebug.Log( "The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error );
            uScript = null;
            Debug.Break();

        }
    }
    void Start() { uScript.Start(); }

    void Update() { uScript.Update(); }

#if UNITY_EDITOR
    void OnDrawGizmos() { uScript.OnDrawGizmos(); }
#endif

    void OnDestroy() { uScript.OnDestroy(); }
}
