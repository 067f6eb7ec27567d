/*
 * Runs the territory expansion once when ExtensionStartedEvent arrives from the
 * uScript_MyInputEvents component on uScript_MasterComponent.LatestMaster. It finds the object
 * tagged CastleTerritoryExtension and uses a flag to refuse a second start. It then creates a
 * holder named Ex_1, and after a delay of 0.7 it plays out and destroys old wall and tree objects,
 * spawns replacement prefabs, runs a vertex-colour node on BuildPlaneB over a grid of points, and
 * moves the camera and three markers. Each Relay_ method loads shared fields into one node and
 * calls the next relay from that node's output flags. Update ticks the delays, the lerp, the
 * spawners and the animators. At the end, BuildPlaneB and CameraNodes move under Ex_1, the old
 * object is destroyed, and Ex_1 takes its tag.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

/// <summary>
/// Every node object, every value a node takes or returns, and every graph variable is a field.
/// Node events and Update ticks break the chain of relays apart, so a relay that resumes later must
/// find the values that earlier relays stored. The only per-call state is the index used to fill a
/// target array.
/// </summary>
[System.Serializable]
[NodePath("Graphs")]

[FriendlyName("", "")]
public class ExpandTerritotyEffectB : uScriptLogic
{
    
    // parentGameObject is set to the GameObject that the graph is running on, it is set during SetParent below
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    
    //local variables registry
    
    private GameObject local_3_UnityEngine_GameObject = default(GameObject);
    /// <summary>
    /// This field holds nothing of its own: like every *_previous field, the sync blocks set it
    /// equal to its partner, here local_3, the WallSEC_1 instance from Relay_In_63. The fields are
    /// typed GameObject, so the == null tests use Unity's overloaded operator, and a destroyed
    /// object counts as null there.
    /// </summary>
    private GameObject local_3_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// First child named WallSEC_0 that Relay_In_4 finds under the tagged territory object.
    /// Relay_In_0 plays its clip, and Relay_In_1 destroys it with no delay once the clip node
    /// raises Finished.
    /// </summary>
    private GameObject local_6_UnityEngine_GameObject = default(GameObject);
    private GameObject local_6_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// First object carrying the CastleTerritoryExtension tag, set by Relay_In_59. Relays 4, 65 and
    /// 68 search its children, so it must be set before the 0.7 delay ends. Relay_In_76 destroys it
    /// at the very end of the grid pass.
    /// </summary>
    private GameObject local_8_UnityEngine_GameObject = default(GameObject);
    private GameObject local_8_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Instance of the ExtendTreesB_FX prefab. It is written when Relay_In_12 calls the spawner and
    /// again in the FinishedSpawning handler. Relay_In_13 then animates it, and it is destroyed
    /// with a DelayTime of 1 after that animation finishes.
    /// </summary>
    private GameObject local_14_UnityEngine_GameObject = default(GameObject);
    private GameObject local_14_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Z result shared by both grid loops. Relay_In_35 writes the Z of the next row start and
    /// Relay_In_31 reads it; Relay_In_34 writes the Z of the next point and Relay_In_49 reads it.
    /// Each reader runs straight after its writer, so the two uses never overlap.
    /// </summary>
    private float local_Z_System_Single = (float)0;
    /// <summary>
    /// X of the row origin local_36, split out in Relay_In_28 and raised by 10 in Relay_In_46.
    /// </summary>
    private float local_42_System_Single = (float)0;
    /// <summary>
    /// X of the current grid point local_53, split out in Relay_In_30 and lowered by 10 in
    /// Relay_In_29.
    /// </summary>
    private float local_43_System_Single = (float)0;
    /// <summary>
    /// Counts the grid points done in the current row. Relay_In_32 resets it to 0, Relay_In_38 adds
    /// 1 after each point, and Relay_In_39 leaves the row once it equals 22. A row therefore
    /// handles points 0 through 21.
    /// </summary>
    private int local_48_System_Int32 = (int)0;
    /// <summary>
    /// Z of the row origin local_36, split out in Relay_In_28 and raised by 10 in Relay_In_35.
    /// </summary>
    private float local_50_System_Single = (float)0;
    /// <summary>
    /// Z of the current grid point local_53, split out in Relay_In_30 and raised by 10 in
    /// Relay_In_34.
    /// </summary>
    private float local_51_System_Single = (float)0;
    /// <summary>
    /// X result shared by both grid loops in the same way as local_Z. Relay_In_46 or Relay_In_29
    /// writes it, and Relay_In_31 or Relay_In_49 consumes it at once.
    /// </summary>
    private float local_X_System_Single = (float)0;
    /// <summary>
    /// The Ex_1 object that Relay_In_56 creates at the origin. WallSEC_1, BuildPlaneB and
    /// CameraNodes are attached to it. Relay_In_94 gives it the CastleTerritoryExtension tag after
    /// the old tagged object is destroyed.
    /// </summary>
    private GameObject local_58_UnityEngine_GameObject = default(GameObject);
    private GameObject local_58_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Guards against running the expansion twice. Relay_In_57 tests it on every
    /// ExtensionStartedEvent that finds a tagged object. Relay_True_60 sets it to true before Ex_1
    /// is created, so a repeat event only logs a message.
    /// </summary>
    private bool local_ExIsStarted_System_Boolean = (bool) false;
    /// <summary>
    /// First child named MapB_TreesSEC_0 under the tagged object, found by Relay_In_65. Relay_In_10
    /// plays its clip once, and Relay_In_11 destroys it when the clip node finishes.
    /// </summary>
    private GameObject local_66_UnityEngine_GameObject = default(GameObject);
    private GameObject local_66_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// First child named BuildPlaneB under the tagged object, found by Relay_In_68. Relay_In_47
    /// runs the vertex-colour node on it at each grid point. Relay_In_69 attaches it to Ex_1 once
    /// the row counter reports EqualTo.
    /// </summary>
    private GameObject local_67_UnityEngine_GameObject = default(GameObject);
    private GameObject local_67_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// First object tagged MainCamera, found by Relay_In_78. Relay_In_18 reads its world position,
    /// and Relay_In_21 moves it along the lerp.
    /// </summary>
    private GameObject local_79_UnityEngine_GameObject = default(GameObject);
    private GameObject local_79_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// First object tagged CameraNodes, found by Relay_In_81. Its children VLL, VRU and HLL are
    /// looked up and repositioned, and Relay_In_93 attaches it to Ex_1.
    /// </summary>
    private GameObject local_82_UnityEngine_GameObject = default(GameObject);
    private GameObject local_82_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Child VLL of CameraNodes, moved to a fixed world position by Relay_In_16.
    /// </summary>
    private GameObject local_84_UnityEngine_GameObject = default(GameObject);
    private GameObject local_84_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Child VRU of CameraNodes, moved to a fixed world position by Relay_In_24.
    /// </summary>
    private GameObject local_85_UnityEngine_GameObject = default(GameObject);
    private GameObject local_85_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// Child HLL of CameraNodes, moved to a fixed world position by Relay_In_25.
    /// </summary>
    private GameObject local_88_UnityEngine_GameObject = default(GameObject);
    private GameObject local_88_UnityEngine_GameObject_previous = default(GameObject);
    /// <summary>
    /// World position of the camera, captured once by Relay_In_18. It is the lerp's start value in
    /// both Relay_Begin_22 and Relay_Driven_22.
    /// </summary>
    private Vector3 local_19_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
    /// <summary>
    /// Latest value produced by the lerp node. Relay_In_21 copies it into the camera position on
    /// every interpolating step.
    /// </summary>
    private Vector3 local_27_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
    /// <summary>
    /// Start point of the next grid row. Each row advances it by (+10, 0, +10): Relay_In_28 splits
    /// it, Relay_In_46 and Relay_In_35 add 10 to X and Z, and Relay_In_31 rebuilds it with Y fixed
    /// at 45. For example, (1250, 45, 1190) becomes (1260, 45, 1200) for the following row.
    /// </summary>
    private Vector3 local_36_UnityEngine_Vector3 = new Vector3( (float)1250, (float)45, (float)1190 );
    /// <summary>
    /// Current grid point passed to the vertex-colour node. Relay_In_45 copies the row start into
    /// it, and each step then moves it by (-10, 0, +10). In the first row the points run from
    /// (1250, 45, 1190) through (1240, 45, 1200) to (1040, 45, 1400).
    /// </summary>
    private Vector3 local_53_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
    /// <summary>
    /// Fixed end value of the camera lerp, used by both the Begin and the Driven relays.
    /// </summary>
    private Vector3 local_95_UnityEngine_Vector3 = new Vector3( (float)1462.37, (float)381.9, (float)1589.98 );
    //external references registry
    
    uScriptAct_PlayClipAnimation logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0 = new uScriptAct_PlayClipAnimation( );
    /// <summary>
    /// Target arrays start empty. The relay that uses each one grows it to a single slot on the
    /// first call and overwrites slot 0 on later calls.
    /// </summary>
    GameObject[] logic_uScriptAct_PlayClipAnimation_Target_0 = new GameObject[] {};
    float logic_uScriptAct_PlayClipAnimation_SpeedFactor_0 = (float)1;
    #pragma warning disable 219
    /// <summary>
    /// Default wrap mode for the WallSEC_0 clip; the MapB_TreesSEC_0 clip below uses WrapMode.Once
    /// instead.
    /// </summary>
    WrapMode logic_uScriptAct_PlayClipAnimation_AnimWrapMode_0 = WrapMode.Default;
    #pragma warning restore 219
    bool logic_uScriptAct_PlayClipAnimation_StopOtherAnimations_0 = (bool)false;
    bool logic_uScriptAct_PlayClipAnimation_Out_0 = true;
    uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_1 = new uScriptAct_Destroy( );
    GameObject[] logic_uScriptAct_Destroy_Target_1 = new GameObject[] {};
    /// <summary>
    /// Zero delay: WallSEC_0 is destroyed as soon as Relay_In_1 runs, which happens in the Finished
    /// handler of its clip.
    /// </summary>
    float logic_uScriptAct_Destroy_DelayTime_1 = (float)0;
    bool logic_uScriptAct_Destroy_Out_1 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_4 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_4 = default(GameObject);
    /// <summary>
    /// Exact name searched under the tagged object; only the first match becomes local_6.
    /// </summary>
    System.String logic_uScriptAct_GetChildrenByName_Name_4 = "WallSEC_0";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_4 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_4 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_4 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_4 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_4 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_4 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_4 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_4 = true;
    uScriptAct_PlayClipAnimation logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10 = new uScriptAct_PlayClipAnimation( );
    GameObject[] logic_uScriptAct_PlayClipAnimation_Target_10 = new GameObject[] {};
    float logic_uScriptAct_PlayClipAnimation_SpeedFactor_10 = (float)1;
    /// <summary>
    /// With Once, this clip plays a single time. Its Finished event then leads to Relay_In_11 and
    /// the object's destruction.
    /// </summary>
    WrapMode logic_uScriptAct_PlayClipAnimation_AnimWrapMode_10 = WrapMode.Once;
    bool logic_uScriptAct_PlayClipAnimation_StopOtherAnimations_10 = (bool)false;
    bool logic_uScriptAct_PlayClipAnimation_Out_10 = true;
    uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_11 = new uScriptAct_Destroy( );
    GameObject[] logic_uScriptAct_Destroy_Target_11 = new GameObject[] {};
    float logic_uScriptAct_Destroy_DelayTime_11 = (float)0;
    bool logic_uScriptAct_Destroy_Out_11 = true;
    uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12 = new uScriptAct_SpawnPrefabAtLocation( );
    /// <summary>
    /// Prefab name and folder handed to the spawner; WallSEC_1 below uses the same folder. The
    /// escaped backslash makes the path Prefabs\ExtensionB at run time.
    /// </summary>
    System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_12 = "ExtendTreesB_FX";
    System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_12 = "Prefabs\\ExtensionB";
    /// <summary>
    /// The spawner is given the origin as its position, and no relay changes these spawn inputs.
    /// </summary>
    Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_12 = new Vector3( (float)0, (float)0, (float)0 );
    Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_12 = new Quaternion( 0f, 0f, 0f, 0f );
    System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_12 = "";
    System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_12 = (bool)true;
    GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_12 = default(GameObject);
    System.Int32 logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_12 = (int)0;
    uScriptAct_PlayAllAnimationsRecursively logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13 = new uScriptAct_PlayAllAnimationsRecursively( );
    GameObject[] logic_uScriptAct_PlayAllAnimationsRecursively_Target_13 = new GameObject[] {};
    /// <summary>
    /// This is false here, while the WallSEC_1 animation node below passes true. The two recursive
    /// animation calls therefore differ in ignoreBase and in wrap mode.
    /// </summary>
    System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_13 = (bool) false;
    float logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_13 = (float)1;
    WrapMode logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_13 = WrapMode.Default;
    bool logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_13 = (bool)false;
    bool logic_uScriptAct_PlayAllAnimationsRecursively_Out_13 = true;
    uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_15 = new uScriptAct_Destroy( );
    GameObject[] logic_uScriptAct_Destroy_Target_15 = new GameObject[] {};
    /// <summary>
    /// The tree FX instance is destroyed with a DelayTime of 1 after its animations finish; the
    /// other Destroy nodes pass 0.
    /// </summary>
    float logic_uScriptAct_Destroy_DelayTime_15 = (float)1;
    bool logic_uScriptAct_Destroy_Out_15 = true;
    uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_16 = new uScriptAct_SetGameObjectPosition( );
    GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_16 = new GameObject[] {};
    /// <summary>
    /// Absolute world position for the VLL marker. AsOffset is false, so the marker is placed at
    /// this position rather than moved by this amount.
    /// </summary>
    Vector3 logic_uScriptAct_SetGameObjectPosition_Position_16 = new Vector3( (float)1304.328, (float)10.8042, (float)1366.606 );
    System.Boolean logic_uScriptAct_SetGameObjectPosition_AsOffset_16 = (bool)false;
    bool logic_uScriptAct_SetGameObjectPosition_Out_16 = true;
    uScript_CameraLock logic_uScript_CameraLock_uScript_CameraLock_17 = new uScript_CameraLock( );
    /// <summary>
    /// Passed to the first CameraLock call, in Relay_In_17, which starts the camera branch. The
    /// second lock, in Relay_In_23, passes false.
    /// </summary>
    System.Boolean logic_uScript_CameraLock_unLockCamera_17 = (bool) true;
    bool logic_uScript_CameraLock_Out_17 = true;
    uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_18 = new uScriptAct_GetPositionAndRotation( );
    GameObject logic_uScriptAct_GetPositionAndRotation_Target_18 = default(GameObject);
    /// <summary>
    /// This is false, so Relay_In_18 reads the camera's world position rather than its local one.
    /// </summary>
    System.Boolean logic_uScriptAct_GetPositionAndRotation_GetLocal_18 = (bool) false;
    Vector3 logic_uScriptAct_GetPositionAndRotation_Position_18 = new Vector3( );
    Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_18 = new Quaternion( );
    Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_18 = new Vector3( );
    Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_18 = new Vector3( );
    Vector3 logic_uScriptAct_GetPositionAndRotation_Up_18 = new Vector3( );
    Vector3 logic_uScriptAct_GetPositionAndRotation_Right_18 = new Vector3( );
    bool logic_uScriptAct_GetPositionAndRotation_Out_18 = true;
    uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_20 = new uScriptAct_Delay( );
    /// <summary>
    /// Wait between the lerp reporting Finished and the second CameraLock call.
    /// </summary>
    System.Single logic_uScriptAct_Delay_Duration_20 = (float)0.4;
    System.Boolean logic_uScriptAct_Delay_Immediate_20 = (bool)true;
    System.Boolean logic_uScriptAct_Delay_AfterDelay_20 = (bool)true;
    bool logic_uScriptAct_Delay_DrivenDelay_20 = (bool)false;
    uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_21 = new uScriptAct_SetGameObjectPosition( );
    GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_21 = new GameObject[] {};
    /// <summary>
    /// Relay_In_21 fills this from local_27 just before each call.
    /// </summary>
    Vector3 logic_uScriptAct_SetGameObjectPosition_Position_21 = new Vector3( );
    System.Boolean logic_uScriptAct_SetGameObjectPosition_AsOffset_21 = (bool)false;
    bool logic_uScriptAct_SetGameObjectPosition_Out_21 = true;
    uScript_LerpVector3 logic_uScript_LerpVector3_uScript_LerpVector3_22 = new uScript_LerpVector3( );
    uScript_Lerper.LoopType logic_uScript_LerpVector3_loopType_22 = default(uScript_Lerper.LoopType);
    Vector3 logic_uScript_LerpVector3_startValue_22 = new Vector3( );
    Vector3 logic_uScript_LerpVector3_endValue_22 = new Vector3( );
    /// <summary>
    /// Delta 2 and accuracy 7 go straight into Begin. loopType, loopDelay and loopCount are never
    /// assigned, so Begin receives the default of each, which is 0 for the two numbers.
    /// </summary>
    System.Single logic_uScript_LerpVector3_delta_22 = (float)2;
    System.Single logic_uScript_LerpVector3_accuracy_22 = (float)7;
    System.Single logic_uScript_LerpVector3_loopDelay_22;
    System.Int32 logic_uScript_LerpVector3_loopCount_22;
    Vector3 logic_uScript_LerpVector3_currentValue_22 = new Vector3( );
    bool logic_uScript_LerpVector3_Interpolating_22 = true;
    bool logic_uScript_LerpVector3_Finished_22 = true;
    bool logic_uScript_LerpVector3_Driven_22 = (bool)false;
    uScript_CameraLock logic_uScript_CameraLock_uScript_CameraLock_23 = new uScript_CameraLock( );
    /// <summary>
    /// This is false for the lock that Relay_In_23 runs 0.4 after the lerp finishes.
    /// </summary>
    System.Boolean logic_uScript_CameraLock_unLockCamera_23 = (bool) false;
    bool logic_uScript_CameraLock_Out_23 = true;
    uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_24 = new uScriptAct_SetGameObjectPosition( );
    GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_24 = new GameObject[] {};
    /// <summary>
    /// Absolute world position for the VRU marker, set by Relay_In_24.
    /// </summary>
    Vector3 logic_uScriptAct_SetGameObjectPosition_Position_24 = new Vector3( (float)1178.89, (float)54.38641, (float)1384.044 );
    System.Boolean logic_uScriptAct_SetGameObjectPosition_AsOffset_24 = (bool)false;
    bool logic_uScriptAct_SetGameObjectPosition_Out_24 = true;
    uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_25 = new uScriptAct_SetGameObjectPosition( );
    GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_25 = new GameObject[] {};
    /// <summary>
    /// Absolute world position for the HLL marker, set by Relay_In_25.
    /// </summary>
    Vector3 logic_uScriptAct_SetGameObjectPosition_Position_25 = new Vector3( (float)1530.806, (float)7.707184, (float)1521.677 );
    System.Boolean logic_uScriptAct_SetGameObjectPosition_AsOffset_25 = (bool)false;
    bool logic_uScriptAct_SetGameObjectPosition_Out_25 = true;
    uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_26 = new uScriptAct_Delay( );
    /// <summary>
    /// Delay between creating Ex_1 and starting the five AfterDelay relays in Relay_In_26. The
    /// camera branch starts from the Immediate output instead.
    /// </summary>
    System.Single logic_uScriptAct_Delay_Duration_26 = (float)0.7;
    System.Boolean logic_uScriptAct_Delay_Immediate_26 = (bool)true;
    System.Boolean logic_uScriptAct_Delay_AfterDelay_26 = (bool)true;
    bool logic_uScriptAct_Delay_DrivenDelay_26 = (bool)false;
    uScriptAct_GetComponentsVector3 logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_28 = new uScriptAct_GetComponentsVector3( );
    Vector3 logic_uScriptAct_GetComponentsVector3_InputVector3_28 = new Vector3( );
    float logic_uScriptAct_GetComponentsVector3_X_28;
    float logic_uScriptAct_GetComponentsVector3_Y_28;
    float logic_uScriptAct_GetComponentsVector3_Z_28;
    bool logic_uScriptAct_GetComponentsVector3_Out_28 = true;
    uScriptAct_AddFloat logic_uScriptAct_AddFloat_uScriptAct_AddFloat_29 = new uScriptAct_AddFloat( );
    float[] logic_uScriptAct_AddFloat_A_29 = new float[] {};
    /// <summary>
    /// The value -10 means each grid step lowers X by 10 in Relay_In_29; for example, 1250 becomes
    /// 1240.
    /// </summary>
    float[] logic_uScriptAct_AddFloat_B_29 = new float[]{(float)-10};
    float logic_uScriptAct_AddFloat_FloatResult_29;
    System.Int32 logic_uScriptAct_AddFloat_IntResult_29;
    bool logic_uScriptAct_AddFloat_Out_29 = true;
    uScriptAct_GetComponentsVector3 logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_30 = new uScriptAct_GetComponentsVector3( );
    Vector3 logic_uScriptAct_GetComponentsVector3_InputVector3_30 = new Vector3( );
    float logic_uScriptAct_GetComponentsVector3_X_30;
    float logic_uScriptAct_GetComponentsVector3_Y_30;
    float logic_uScriptAct_GetComponentsVector3_Z_30;
    bool logic_uScriptAct_GetComponentsVector3_Out_30 = true;
    uScriptAct_SetComponentsVector3 logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_31 = new uScriptAct_SetComponentsVector3( );
    float logic_uScriptAct_SetComponentsVector3_X_31;
    /// <summary>
    /// Y is always rebuilt as 45, so the row origin keeps its starting height whatever the split Y
    /// was.
    /// </summary>
    System.Single logic_uScriptAct_SetComponentsVector3_Y_31 = (float)45;
    float logic_uScriptAct_SetComponentsVector3_Z_31;
    Vector3 logic_uScriptAct_SetComponentsVector3_OutputVector3_31 = new Vector3( );
    bool logic_uScriptAct_SetComponentsVector3_Out_31 = true;
    uScriptAct_SetInt logic_uScriptAct_SetInt_uScriptAct_SetInt_32 = new uScriptAct_SetInt( );
    /// <summary>
    /// This is never assigned, so Relay_In_32 always passes 0 and the row counter local_48 restarts
    /// at 0 for every row.
    /// </summary>
    System.Int32 logic_uScriptAct_SetInt_Value_32;
    System.Int32 logic_uScriptAct_SetInt_Target_32;
    bool logic_uScriptAct_SetInt_Out_32 = true;
    uScriptCon_IntCounter logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33 = new uScriptCon_IntCounter( );
    /// <summary>
    /// A is never assigned and stays 0, while B is 17. Relay_In_33 branches on the counter node's
    /// EqualTo and LessThan outputs for this comparison.
    /// </summary>
    System.Int32 logic_uScriptCon_IntCounter_A_33;
    System.Int32 logic_uScriptCon_IntCounter_B_33 = 17;
    System.Int32 logic_uScriptCon_IntCounter_currentValue_33;
    System.Boolean logic_uScriptCon_IntCounter_GreaterThan_33 = (bool)true;
    System.Boolean logic_uScriptCon_IntCounter_GreaterThanOrEqualTo_33 = (bool)true;
    System.Boolean logic_uScriptCon_IntCounter_EqualTo_33 = (bool)true;
    System.Boolean logic_uScriptCon_IntCounter_LessThanOrEqualTo_33 = (bool)true;
    System.Boolean logic_uScriptCon_IntCounter_LessThan_33 = (bool)true;
    uScriptAct_AddFloat logic_uScriptAct_AddFloat_uScriptAct_AddFloat_34 = new uScriptAct_AddFloat( );
    float[] logic_uScriptAct_AddFloat_A_34 = new float[] {};
    /// <summary>
    /// The +10 applied to the Z of the current grid point in Relay_In_34.
    /// </summary>
    float[] logic_uScriptAct_AddFloat_B_34 = new float[]{(float)10};
    float logic_uScriptAct_AddFloat_FloatResult_34;
    System.Int32 logic_uScriptAct_AddFloat_IntResult_34;
    bool logic_uScriptAct_AddFloat_Out_34 = true;
    uScriptAct_AddFloat logic_uScriptAct_AddFloat_uScriptAct_AddFloat_35 = new uScriptAct_AddFloat( );
    float[] logic_uScriptAct_AddFloat_A_35 = new float[] {};
    /// <summary>
    /// The +10 applied to the Z of the row origin in Relay_In_35.
    /// </summary>
    float[] logic_uScriptAct_AddFloat_B_35 = new float[]{(float)10};
    float logic_uScriptAct_AddFloat_FloatResult_35;
    System.Int32 logic_uScriptAct_AddFloat_IntResult_35;
    bool logic_uScriptAct_AddFloat_Out_35 = true;
    uScriptAct_AddInt logic_uScriptAct_AddInt_uScriptAct_AddInt_38 = new uScriptAct_AddInt( );
    int[] logic_uScriptAct_AddInt_A_38 = new int[] {};
    /// <summary>
    /// The +1 added to the row counter in Relay_In_38 after each grid point.
    /// </summary>
    int[] logic_uScriptAct_AddInt_B_38 = new int[]{(int)1};
    System.Int32 logic_uScriptAct_AddInt_IntResult_38;
    float logic_uScriptAct_AddInt_FloatResult_38;
    bool logic_uScriptAct_AddInt_Out_38 = true;
    uScriptCon_CompareInt logic_uScriptCon_CompareInt_uScriptCon_CompareInt_39 = new uScriptCon_CompareInt( );
    System.Int32 logic_uScriptCon_CompareInt_A_39;
    /// <summary>
    /// Gives 22 points per row: Relay_In_39 ends the row when local_48 equals this value.
    /// </summary>
    System.Int32 logic_uScriptCon_CompareInt_B_39 = 22;
    System.Boolean logic_uScriptCon_CompareInt_GreaterThan_39 = (bool)true;
    System.Boolean logic_uScriptCon_CompareInt_GreaterThanOrEqualTo_39 = (bool)true;
    System.Boolean logic_uScriptCon_CompareInt_EqualTo_39 = (bool)true;
    System.Boolean logic_uScriptCon_CompareInt_NotEqualTo_39 = (bool)true;
    System.Boolean logic_uScriptCon_CompareInt_LessThanOrEqualTo_39 = (bool)true;
    System.Boolean logic_uScriptCon_CompareInt_LessThan_39 = (bool)true;
    uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_44 = new uScriptAct_Delay( );
    /// <summary>
    /// Pause before each new row starts. The 22 points inside a row run with no delay between them.
    /// </summary>
    System.Single logic_uScriptAct_Delay_Duration_44 = (float)0.2;
    System.Boolean logic_uScriptAct_Delay_Immediate_44 = (bool)true;
    System.Boolean logic_uScriptAct_Delay_AfterDelay_44 = (bool)true;
    bool logic_uScriptAct_Delay_DrivenDelay_44 = (bool)false;
    uScriptAct_SetVector3 logic_uScriptAct_SetVector3_uScriptAct_SetVector3_45 = new uScriptAct_SetVector3( );
    Vector3 logic_uScriptAct_SetVector3_Value_45 = new Vector3( );
    Vector3 logic_uScriptAct_SetVector3_TargetVector3_45;
    bool logic_uScriptAct_SetVector3_Out_45 = true;
    uScriptAct_AddFloat logic_uScriptAct_AddFloat_uScriptAct_AddFloat_46 = new uScriptAct_AddFloat( );
    float[] logic_uScriptAct_AddFloat_A_46 = new float[] {};
    /// <summary>
    /// The +10 applied to the X of the row origin in Relay_In_46.
    /// </summary>
    float[] logic_uScriptAct_AddFloat_B_46 = new float[]{(float)10};
    float logic_uScriptAct_AddFloat_FloatResult_46;
    System.Int32 logic_uScriptAct_AddFloat_IntResult_46;
    bool logic_uScriptAct_AddFloat_Out_46 = true;
    uScriptAct_GetVertexColor logic_uScriptAct_GetVertexColor_uScriptAct_GetVertexColor_47 = new uScriptAct_GetVertexColor( );
    GameObject logic_uScriptAct_GetVertexColor_Target_47 = default(GameObject);
    Vector3 logic_uScriptAct_GetVertexColor_MeshPosition_47 = new Vector3( );
    /// <summary>
    /// Colour speed 1 and the red input colour (1, 0, 0, 1) go unchanged into every vertex-colour
    /// call in Relay_In_47.
    /// </summary>
    System.Single logic_uScriptAct_GetVertexColor_ColorSpeed_47 = (float)1;
    Color logic_uScriptAct_GetVertexColor_InputColor_47 = new Color( (float)1, (float)0, (float)0, (float)1 );
    Vector3 logic_uScriptAct_GetVertexColor_CurrentPosition_47;
    bool logic_uScriptAct_GetVertexColor_Out_47 = true;
    uScriptAct_SetComponentsVector3 logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_49 = new uScriptAct_SetComponentsVector3( );
    float logic_uScriptAct_SetComponentsVector3_X_49;
    /// <summary>
    /// Y of each new grid point is fixed at 45, the same height as the row origin.
    /// </summary>
    System.Single logic_uScriptAct_SetComponentsVector3_Y_49 = (float)45;
    float logic_uScriptAct_SetComponentsVector3_Z_49;
    Vector3 logic_uScriptAct_SetComponentsVector3_OutputVector3_49 = new Vector3( );
    bool logic_uScriptAct_SetComponentsVector3_Out_49 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_55 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_55 = (object)"CastleTerritory_Ex_0 not found!";
    System.Object[] logic_uScriptAct_Log_Target_55 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_55 = (object)"";
    bool logic_uScriptAct_Log_Out_55 = true;
    uScriptAct_CreateGameObject logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_56 = new uScriptAct_CreateGameObject( );
    /// <summary>
    /// Name and origin position for the holder that Relay_In_56 creates.
    /// </summary>
    System.String logic_uScriptAct_CreateGameObject_Name_56 = "Ex_1";
    Vector3 logic_uScriptAct_CreateGameObject_Location_56 = new Vector3( (float)0, (float)0, (float)0 );
    GameObject logic_uScriptAct_CreateGameObject_newGameObject_56 = default(GameObject);
    bool logic_uScriptAct_CreateGameObject_Out_56 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_57 = new uScriptCon_CompareBool( );
    System.Boolean logic_uScriptCon_CompareBool_Bool_57 = (bool)false;
    System.Boolean logic_uScriptCon_CompareBool_True_57 = (bool)true;
    System.Boolean logic_uScriptCon_CompareBool_False_57 = (bool)true;
    uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_59 = new uScriptAct_GetGameObjectsByTag( );
    /// <summary>
    /// Tag searched when the expansion event arrives. Relay_In_94 puts the same tag on Ex_1 at the
    /// end.
    /// </summary>
    System.String logic_uScriptAct_GetGameObjectsByTag_Tag_59 = "CastleTerritoryExtension";
    GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_59 = default(GameObject);
    GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_59 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_59 = (int)0;
    bool logic_uScriptAct_GetGameObjectsByTag_Out_59 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_59 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_59 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_60 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Target_60;
    bool logic_uScriptAct_SetBool_Out_60 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_62 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_62 = (object)"Extension has already started!";
    System.Object[] logic_uScriptAct_Log_Target_62 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_62 = (object)"";
    bool logic_uScriptAct_Log_Out_62 = true;
    uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63 = new uScriptAct_SpawnPrefabAtLocation( );
    /// <summary>
    /// Replacement wall prefab, spawned by Relay_In_63 from the same folder as the tree FX.
    /// </summary>
    System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_63 = "WallSEC_1";
    System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_63 = "Prefabs\\ExtensionB";
    Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_63 = new Vector3( (float)0, (float)0, (float)0 );
    Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_63 = new Quaternion( 0f, 0f, 0f, 0f );
    System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_63 = "";
    System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_63 = (bool)true;
    GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_63 = default(GameObject);
    System.Int32 logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_63 = (int)0;
    uScriptAct_AttachToGameObject logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_64 = new uScriptAct_AttachToGameObject( );
    GameObject logic_uScriptAct_AttachToGameObject_Target_64 = default(GameObject);
    GameObject logic_uScriptAct_AttachToGameObject_Attachment_64 = default(GameObject);
    /// <summary>
    /// Both relative flags are false, so the attach calls pass a zero offset and rotation with the
    /// flags switched off.
    /// </summary>
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeOffset_64 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeOffset_64 = new Vector3( (float)0, (float)0, (float)0 );
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeRotation_64 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeRotation_64 = new Vector3( (float)0, (float)0, (float)0 );
    bool logic_uScriptAct_AttachToGameObject_Out_64 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_65 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_65 = default(GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_65 = "MapB_TreesSEC_0";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_65 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_65 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_65 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_65 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_65 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_65 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_65 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_65 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_68 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_68 = default(GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_68 = "BuildPlaneB";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_68 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_68 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_68 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_68 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_68 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_68 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_68 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_68 = true;
    uScriptAct_AttachToGameObject logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_69 = new uScriptAct_AttachToGameObject( );
    GameObject logic_uScriptAct_AttachToGameObject_Target_69 = default(GameObject);
    GameObject logic_uScriptAct_AttachToGameObject_Attachment_69 = default(GameObject);
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeOffset_69 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeOffset_69 = new Vector3( (float)0, (float)0, (float)0 );
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeRotation_69 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeRotation_69 = new Vector3( (float)0, (float)0, (float)0 );
    bool logic_uScriptAct_AttachToGameObject_Out_69 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_70 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_70 = (object)"MapB_TreesSEC_0 not found!";
    System.Object[] logic_uScriptAct_Log_Target_70 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_70 = (object)"";
    bool logic_uScriptAct_Log_Out_70 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_71 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_71 = (object)"BuildPlaneB not found!";
    System.Object[] logic_uScriptAct_Log_Target_71 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_71 = (object)"";
    bool logic_uScriptAct_Log_Out_71 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_72 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_72 = (object)"WallSEC_0 not found!";
    System.Object[] logic_uScriptAct_Log_Target_72 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_72 = (object)"";
    bool logic_uScriptAct_Log_Out_72 = true;
    uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_76 = new uScriptAct_Destroy( );
    GameObject[] logic_uScriptAct_Destroy_Target_76 = new GameObject[] {};
    float logic_uScriptAct_Destroy_DelayTime_76 = (float)0;
    bool logic_uScriptAct_Destroy_Out_76 = true;
    uScriptAct_PlayAllAnimationsRecursively logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77 = new uScriptAct_PlayAllAnimationsRecursively( );
    GameObject[] logic_uScriptAct_PlayAllAnimationsRecursively_Target_77 = new GameObject[] {};
    /// <summary>
    /// This is true, with WrapMode.Once, for the WallSEC_1 animations; the tree FX node above
    /// passes false with the default wrap mode.
    /// </summary>
    System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_77 = (bool) true;
    float logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_77 = (float)1;
    WrapMode logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_77 = WrapMode.Once;
    bool logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_77 = (bool)false;
    bool logic_uScriptAct_PlayAllAnimationsRecursively_Out_77 = true;
    uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_78 = new uScriptAct_GetGameObjectsByTag( );
    /// <summary>
    /// Tag that Relay_In_78 uses to find the camera the lerp moves.
    /// </summary>
    System.String logic_uScriptAct_GetGameObjectsByTag_Tag_78 = "MainCamera";
    GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_78 = default(GameObject);
    GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_78 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_78 = (int)0;
    bool logic_uScriptAct_GetGameObjectsByTag_Out_78 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_78 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_78 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_80 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_80 = (object)"MainCamera not found!";
    System.Object[] logic_uScriptAct_Log_Target_80 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_80 = (object)"";
    bool logic_uScriptAct_Log_Out_80 = true;
    uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_81 = new uScriptAct_GetGameObjectsByTag( );
    /// <summary>
    /// Tag that Relay_In_81 uses to find the marker parent whose children VLL, VRU and HLL are
    /// repositioned.
    /// </summary>
    System.String logic_uScriptAct_GetGameObjectsByTag_Tag_81 = "CameraNodes";
    GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_81 = default(GameObject);
    GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_81 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_81 = (int)0;
    bool logic_uScriptAct_GetGameObjectsByTag_Out_81 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_81 = true;
    bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_81 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_83 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_83 = default(GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_83 = "VLL";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_83 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_83 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_83 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_83 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_83 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_83 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_83 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_83 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_86 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_86 = default(GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_86 = "VRU";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_86 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_86 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_86 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_86 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_86 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_86 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_86 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_86 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_87 = new uScriptAct_GetChildrenByName( );
    GameObject logic_uScriptAct_GetChildrenByName_Target_87 = default(GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_87 = "HLL";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_87 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_87 = (bool) false;
    bool logic_uScriptAct_GetChildrenByName_Out_87 = true;
    GameObject logic_uScriptAct_GetChildrenByName_FirstChild_87 = default(GameObject);
    GameObject[] logic_uScriptAct_GetChildrenByName_Children_87 = (GameObject[])new GameObject[]{};
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_87 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_87 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_87 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_89 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_89 = (object)"CameraNodes not found!";
    System.Object[] logic_uScriptAct_Log_Target_89 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_89 = (object)"";
    bool logic_uScriptAct_Log_Out_89 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_90 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_90 = (object)"VLL camera marker not found!";
    System.Object[] logic_uScriptAct_Log_Target_90 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_90 = (object)"";
    bool logic_uScriptAct_Log_Out_90 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_91 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_91 = (object)"VRU camera marker not found!";
    System.Object[] logic_uScriptAct_Log_Target_91 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_91 = (object)"";
    bool logic_uScriptAct_Log_Out_91 = true;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_92 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_92 = (object)"HLL camera marker not found!";
    System.Object[] logic_uScriptAct_Log_Target_92 = new System.Object[] {};
    System.Object logic_uScriptAct_Log_Postfix_92 = (object)"";
    bool logic_uScriptAct_Log_Out_92 = true;
    uScriptAct_AttachToGameObject logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_93 = new uScriptAct_AttachToGameObject( );
    GameObject logic_uScriptAct_AttachToGameObject_Target_93 = default(GameObject);
    GameObject logic_uScriptAct_AttachToGameObject_Attachment_93 = default(GameObject);
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeOffset_93 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeOffset_93 = new Vector3( (float)0, (float)0, (float)0 );
    System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeRotation_93 = (bool)false;
    Vector3 logic_uScriptAct_AttachToGameObject_RelativeRotation_93 = new Vector3( (float)0, (float)0, (float)0 );
    bool logic_uScriptAct_AttachToGameObject_Out_93 = true;
    uScriptAct_SetTag logic_uScriptAct_SetTag_uScriptAct_SetTag_94 = new uScriptAct_SetTag( );
    GameObject[] logic_uScriptAct_SetTag_Target_94 = new GameObject[] {};
    /// <summary>
    /// Tag that Relay_In_94 writes onto Ex_1, matching the tag that Relay_In_59 searches for.
    /// </summary>
    System.String[] logic_uScriptAct_SetTag_Tags_94 = new System.String[] {"CastleTerritoryExtension"};
    bool logic_uScriptAct_SetTag_Out_94 = true;
    /// <summary>
    /// Object whose uScript_MyInputEvents component this graph listens to. SyncEventListeners fills
    /// it from uScript_MasterComponent.LatestMaster.
    /// </summary>
    GameObject event_UnityEngine_GameObject_Instance_7 = null;
    //functions

    void SyncUnityHooks()
    {
        // Start runs this method: it binds the input-event listeners, then aligns every *_previous
        // shadow with its field. Relays only run after the events are bound, so every GameObject
        // local is still null on this first call, and the blocks change nothing.
        SyncEventListeners();
        
        // Copies the field into its shadow in two cases: when the shadow is null and the field is
        // not, or when the shadow is set and no longer Equals the field. Either way, the shadow
        // ends up holding the field's current reference. The same test guards every GameObject
        // local in this class.
        if( (local_3_UnityEngine_GameObject_previous == null && local_3_UnityEngine_GameObject != null) || (local_3_UnityEngine_GameObject_previous != null && local_3_UnityEngine_GameObject_previous.Equals(local_3_UnityEngine_GameObject) == false) )
        {
          local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
        }
        
        if( (local_6_UnityEngine_GameObject_previous == null && local_6_UnityEngine_GameObject != null) || (local_6_UnityEngine_GameObject_previous != null && local_6_UnityEngine_GameObject_previous.Equals(local_6_UnityEngine_GameObject) == false) )
        {
          local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
        }
        
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        
        if( (local_14_UnityEngine_GameObject_previous == null && local_14_UnityEngine_GameObject != null) || (local_14_UnityEngine_GameObject_previous != null && local_14_UnityEngine_GameObject_previous.Equals(local_14_UnityEngine_GameObject) == false) )
        {
          local_14_UnityEngine_GameObject_previous = local_14_UnityEngine_GameObject;
        }
        
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        
        if( (local_66_UnityEngine_GameObject_previous == null && local_66_UnityEngine_GameObject != null) || (local_66_UnityEngine_GameObject_previous != null && local_66_UnityEngine_GameObject_previous.Equals(local_66_UnityEngine_GameObject) == false) )
        {
          local_66_UnityEngine_GameObject_previous = local_66_UnityEngine_GameObject;
        }
        
        if( (local_67_UnityEngine_GameObject_previous == null && local_67_UnityEngine_GameObject != null) || (local_67_UnityEngine_GameObject_previous != null && local_67_UnityEngine_GameObject_previous.Equals(local_67_UnityEngine_GameObject) == false) )
        {
          local_67_UnityEngine_GameObject_previous = local_67_UnityEngine_GameObject;
        }
        
        if( (local_79_UnityEngine_GameObject_previous == null && local_79_UnityEngine_GameObject != null) || (local_79_UnityEngine_GameObject_previous != null && local_79_UnityEngine_GameObject_previous.Equals(local_79_UnityEngine_GameObject) == false) )
        {
          local_79_UnityEngine_GameObject_previous = local_79_UnityEngine_GameObject;
        }
        
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        
        if( (local_84_UnityEngine_GameObject_previous == null && local_84_UnityEngine_GameObject != null) || (local_84_UnityEngine_GameObject_previous != null && local_84_UnityEngine_GameObject_previous.Equals(local_84_UnityEngine_GameObject) == false) )
        {
          local_84_UnityEngine_GameObject_previous = local_84_UnityEngine_GameObject;
        }
        
        if( (local_85_UnityEngine_GameObject_previous == null && local_85_UnityEngine_GameObject != null) || (local_85_UnityEngine_GameObject_previous != null && local_85_UnityEngine_GameObject_previous.Equals(local_85_UnityEngine_GameObject) == false) )
        {
          local_85_UnityEngine_GameObject_previous = local_85_UnityEngine_GameObject;
        }
        
        if( (local_88_UnityEngine_GameObject_previous == null && local_88_UnityEngine_GameObject != null) || (local_88_UnityEngine_GameObject_previous != null && local_88_UnityEngine_GameObject_previous.Equals(local_88_UnityEngine_GameObject) == false) )
        {
          local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
        }
        
    }
    /// <summary>
    /// Binds this graph's two event handlers to the uScript_MyInputEvents component on the master
    /// object. Start calls it and Update calls it every frame, so a graph that starts before a
    /// master exists keeps retrying until LatestMaster returns one.
    /// </summary>
    void SyncEventListeners()
    {
        // Binding happens only while the stored master is null. Under Unity's == this is also true
        // once the stored master has been destroyed; the handlers are then bound again to the
        // current LatestMaster.
        if (event_UnityEngine_GameObject_Instance_7 == null)
        {
            event_UnityEngine_GameObject_Instance_7 = uScript_MasterComponent.LatestMaster;
            if (event_UnityEngine_GameObject_Instance_7 != null)
            {
                uScript_MyInputEvents eventSender = event_UnityEngine_GameObject_Instance_7.GetComponent<uScript_MyInputEvents>();
                if (eventSender == null)
                {
                    // Adds the event component when the master has none, so the two handlers below
                    // always have a sender.
                    eventSender = event_UnityEngine_GameObject_Instance_7.AddComponent<uScript_MyInputEvents>();
                }
                if (eventSender != null)
                {
                    // Both events are bound, and ExtensionStartedEvent starts the whole sequence
                    // through Relay_In_59.
                    eventSender.ExtensionStartedEvent += new uScript_MyInputEvents.uScriptEventHandler(Instance_ExtensionStartedEvent_7);
                    eventSender.BuildEffectStartedEvent += new uScript_MyInputEvents.uScriptEventHandler(Instance_BuildEffectStartedEvent_7);
                }
            }
        }
    }
    /// <summary>
    /// Detaches both handlers from the master's event component; OnDestroy calls it. The removals
    /// use new delegate instances, which C# matches by target and method, so they remove the
    /// handlers added in SyncEventListeners.
    /// </summary>
    void UnregisterEventListeners()
    {
        if (null != event_UnityEngine_GameObject_Instance_7)
        {
            uScript_MyInputEvents eventSender = event_UnityEngine_GameObject_Instance_7.GetComponent<uScript_MyInputEvents>();
            if (null != eventSender)
            {
                eventSender.ExtensionStartedEvent -= new uScript_MyInputEvents.uScriptEventHandler(Instance_ExtensionStartedEvent_7);
                eventSender.BuildEffectStartedEvent -= new uScript_MyInputEvents.uScriptEventHandler(Instance_BuildEffectStartedEvent_7);
            }
        }
    }
    public override void SetParent(GameObject g)
    {
        // Stores the host object and passes it to every node; the nodes need it before any relay
        // calls their In methods.
        parentGameObject = g;
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0.SetParent(g);
        logic_uScriptAct_Destroy_uScriptAct_Destroy_1.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_4.SetParent(g);
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10.SetParent(g);
        logic_uScriptAct_Destroy_uScriptAct_Destroy_11.SetParent(g);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12.SetParent(g);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13.SetParent(g);
        logic_uScriptAct_Destroy_uScriptAct_Destroy_15.SetParent(g);
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_16.SetParent(g);
        logic_uScript_CameraLock_uScript_CameraLock_17.SetParent(g);
        logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_18.SetParent(g);
        logic_uScriptAct_Delay_uScriptAct_Delay_20.SetParent(g);
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_21.SetParent(g);
        logic_uScript_LerpVector3_uScript_LerpVector3_22.SetParent(g);
        logic_uScript_CameraLock_uScript_CameraLock_23.SetParent(g);
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_24.SetParent(g);
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_25.SetParent(g);
        logic_uScriptAct_Delay_uScriptAct_Delay_26.SetParent(g);
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_28.SetParent(g);
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_29.SetParent(g);
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_30.SetParent(g);
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_31.SetParent(g);
        logic_uScriptAct_SetInt_uScriptAct_SetInt_32.SetParent(g);
        logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.SetParent(g);
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_34.SetParent(g);
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_35.SetParent(g);
        logic_uScriptAct_AddInt_uScriptAct_AddInt_38.SetParent(g);
        logic_uScriptCon_CompareInt_uScriptCon_CompareInt_39.SetParent(g);
        logic_uScriptAct_Delay_uScriptAct_Delay_44.SetParent(g);
        logic_uScriptAct_SetVector3_uScriptAct_SetVector3_45.SetParent(g);
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_46.SetParent(g);
        logic_uScriptAct_GetVertexColor_uScriptAct_GetVertexColor_47.SetParent(g);
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_49.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_55.SetParent(g);
        logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_56.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_57.SetParent(g);
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_59.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_60.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_62.SetParent(g);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63.SetParent(g);
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_64.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_65.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_68.SetParent(g);
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_69.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_70.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_71.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_72.SetParent(g);
        logic_uScriptAct_Destroy_uScriptAct_Destroy_76.SetParent(g);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77.SetParent(g);
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_78.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_80.SetParent(g);
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_81.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_83.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_86.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_87.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_89.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_90.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_91.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_92.SetParent(g);
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_93.SetParent(g);
        logic_uScriptAct_SetTag_uScriptAct_SetTag_94.SetParent(g);
    }
    /// <summary>
    /// Subscribes to the completion events of the six nodes that finish later: the two clip
    /// players, the two spawners and the two recursive animators. Their handlers continue the
    /// chains that Relay_In_0, 10, 12, 13, 63 and 77 begin, and OnDestroy removes the same
    /// handlers.
    /// </summary>
    public void Awake()
    {
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0.Finished += new uScriptAct_PlayClipAnimation.uScriptEventHandler(uScriptAct_PlayClipAnimation_Finished_0);
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10.Finished += new uScriptAct_PlayClipAnimation.uScriptEventHandler(uScriptAct_PlayClipAnimation_Finished_10);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12.FinishedSpawning += new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_12);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13.Finished += new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_13);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63.FinishedSpawning += new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_63);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77.Finished += new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_77);
    }
    /// <summary>
    /// Start only runs the sync, and the master events are bound there, so no relay can run before
    /// this point.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
    }
    /// <summary>
    /// Each frame, this retries the master binding, ticks the seven nodes that work over time, then
    /// resumes each delay or lerp whose driven flag is set. A driven relay can start further relays
    /// in the same frame, including ones that set another driven flag checked later in this method.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0.Update();
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10.Update();
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12.Update();
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13.Update();
        logic_uScriptAct_GetVertexColor_uScriptAct_GetVertexColor_47.Update();
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63.Update();
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77.Update();
        // The relay that starts a node sets its driven flag to true, and every tick replaces the
        // flag with the node's own result, so polling stops when the node reports false.
        if ( logic_uScriptAct_Delay_DrivenDelay_20 == true )
        {
            Relay_DrivenDelay_20();
        }
        if ( logic_uScript_LerpVector3_Driven_22 == true )
        {
            Relay_Driven_22();
        }
        if ( logic_uScriptAct_Delay_DrivenDelay_26 == true )
        {
            Relay_DrivenDelay_26();
        }
        if ( logic_uScriptAct_Delay_DrivenDelay_44 == true )
        {
            Relay_DrivenDelay_44();
        }
    }
    public void OnDestroy()
    {
        // Unbinds the master events first and then the node completion events, so neither kind
        // calls back into this graph after it is destroyed.
        UnregisterEventListeners();
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0.Finished -= new uScriptAct_PlayClipAnimation.uScriptEventHandler(uScriptAct_PlayClipAnimation_Finished_0);
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10.Finished -= new uScriptAct_PlayClipAnimation.uScriptEventHandler(uScriptAct_PlayClipAnimation_Finished_10);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12.FinishedSpawning -= new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_12);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13.Finished -= new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_13);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63.FinishedSpawning -= new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_63);
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77.Finished -= new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_77);
    }
    /// <summary>
    /// Forwards the master's ExtensionStartedEvent into the relay chain; the sender and arguments
    /// are not used.
    /// </summary>
    void Instance_ExtensionStartedEvent_7(object o, System.EventArgs e)
    {
        Relay_ExtensionStartedEvent_7();
    } 
    void Instance_BuildEffectStartedEvent_7(object o, System.EventArgs e)
    {
        Relay_BuildEffectStartedEvent_7();
    } 
    void uScriptAct_PlayClipAnimation_Finished_0(object o, System.EventArgs e)
    {
        Relay_Finished_0();
    }
    
    
    void uScriptAct_PlayClipAnimation_Finished_10(object o, System.EventArgs e)
    {
        Relay_Finished_10();
    }
    
    
    /// <summary>
    /// Copies the spawner's stored output into local_14 again before the animation relay reads it.
    /// The value is the one captured when Relay_In_12 called In.
    /// </summary>
    void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_12(object o, System.EventArgs e)
    {
        local_14_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_12;
        if( (local_14_UnityEngine_GameObject_previous == null && local_14_UnityEngine_GameObject != null) || (local_14_UnityEngine_GameObject_previous != null && local_14_UnityEngine_GameObject_previous.Equals(local_14_UnityEngine_GameObject) == false) )
        {
          local_14_UnityEngine_GameObject_previous = local_14_UnityEngine_GameObject;
        }
        Relay_FinishedSpawning_12();
    }
    
    
    void uScriptAct_PlayAllAnimationsRecursively_Finished_13(object o, System.EventArgs e)
    {
        Relay_Finished_13();
    }
    
    
    /// <summary>
    /// Same step for the WallSEC_1 spawner: local_3 is refreshed from the stored output before
    /// Relay_In_77 animates it.
    /// </summary>
    void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_63(object o, System.EventArgs e)
    {
        local_3_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_63;
        if( (local_3_UnityEngine_GameObject_previous == null && local_3_UnityEngine_GameObject != null) || (local_3_UnityEngine_GameObject_previous != null && local_3_UnityEngine_GameObject_previous.Equals(local_3_UnityEngine_GameObject) == false) )
        {
          local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
        }
        Relay_FinishedSpawning_63();
    }
    
    
    void uScriptAct_PlayAllAnimationsRecursively_Finished_77(object o, System.EventArgs e)
    {
        Relay_Finished_77();
    }
    
    
    /// <summary>
    /// The WallSEC_0 clip has finished, so the object is destroyed next.
    /// </summary>
    void Relay_Finished_0()
    {
        Relay_In_1();
    }
    
    /// <summary>
    /// Plays the clip on WallSEC_0 at speed 1 with the default wrap mode, leaving other animations
    /// running. The next step waits for the node's Finished event.
    /// </summary>
    void Relay_In_0()
    {
        int index = 0;
        if( (local_6_UnityEngine_GameObject_previous == null && local_6_UnityEngine_GameObject != null) || (local_6_UnityEngine_GameObject_previous != null && local_6_UnityEngine_GameObject_previous.Equals(local_6_UnityEngine_GameObject) == false) )
        {
          local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
        }
        // Grows the empty target array to one slot on first use. Later calls reuse that slot, so
        // only local_6 is ever targeted.
        if ( logic_uScriptAct_PlayClipAnimation_Target_0.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_PlayClipAnimation_Target_0, index + 1);
        }
        logic_uScriptAct_PlayClipAnimation_Target_0[index++] = local_6_UnityEngine_GameObject;
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_0.In(logic_uScriptAct_PlayClipAnimation_Target_0, logic_uScriptAct_PlayClipAnimation_SpeedFactor_0, logic_uScriptAct_PlayClipAnimation_AnimWrapMode_0, logic_uScriptAct_PlayClipAnimation_StopOtherAnimations_0);
    }
    
    /// <summary>
    /// Destroys WallSEC_0 with zero delay. No relay follows, so this ends the wall branch.
    /// </summary>
    void Relay_In_1()
    {
        int index = 0;
        if( (local_6_UnityEngine_GameObject_previous == null && local_6_UnityEngine_GameObject != null) || (local_6_UnityEngine_GameObject_previous != null && local_6_UnityEngine_GameObject_previous.Equals(local_6_UnityEngine_GameObject) == false) )
        {
          local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_Destroy_Target_1.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_Destroy_Target_1, index + 1);
        }
        logic_uScriptAct_Destroy_Target_1[index++] = local_6_UnityEngine_GameObject;
        logic_uScriptAct_Destroy_uScriptAct_Destroy_1.In(logic_uScriptAct_Destroy_Target_1, logic_uScriptAct_Destroy_DelayTime_1);
    }
    
    /// <summary>
    /// Looks up WallSEC_0 under the tagged object and stores the first match in local_6. If no
    /// child matches, the not-found branch only logs, and the wall clip and destroy never run.
    /// </summary>
    void Relay_In_4()
    {
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_4 = local_8_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_4.In(logic_uScriptAct_GetChildrenByName_Target_4, logic_uScriptAct_GetChildrenByName_Name_4, logic_uScriptAct_GetChildrenByName_SearchMethod_4, logic_uScriptAct_GetChildrenByName_recursive_4, out logic_uScriptAct_GetChildrenByName_FirstChild_4, out logic_uScriptAct_GetChildrenByName_Children_4, out logic_uScriptAct_GetChildrenByName_ChildrenCount_4);
        local_6_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_4;
        if( (local_6_UnityEngine_GameObject_previous == null && local_6_UnityEngine_GameObject != null) || (local_6_UnityEngine_GameObject_previous != null && local_6_UnityEngine_GameObject_previous.Equals(local_6_UnityEngine_GameObject) == false) )
        {
          local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
        }
        // Both outputs are read and tested separately, so the chain follows whichever one the node
        // set. If both were set, the found branch runs first.
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_4.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_4.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_0();
        }
        if ( test_1 == true )
        {
            Relay_In_72();
        }
    }
    
    /// <summary>
    /// Entry point of the expansion: the tag search in Relay_In_59 decides whether anything else
    /// runs.
    /// </summary>
    void Relay_ExtensionStartedEvent_7()
    {
        Relay_In_59();
    }
    void Relay_BuildEffectStartedEvent_7()
    {
    }
    /// <summary>
    /// MapB_TreesSEC_0 has finished its clip, so it is destroyed next.
    /// </summary>
    void Relay_Finished_10()
    {
        Relay_In_11();
    }
    
    /// <summary>
    /// Plays the MapB_TreesSEC_0 clip once at speed 1. The node's Finished event leads to
    /// Relay_In_11.
    /// </summary>
    void Relay_In_10()
    {
        int index = 0;
        if( (local_66_UnityEngine_GameObject_previous == null && local_66_UnityEngine_GameObject != null) || (local_66_UnityEngine_GameObject_previous != null && local_66_UnityEngine_GameObject_previous.Equals(local_66_UnityEngine_GameObject) == false) )
        {
          local_66_UnityEngine_GameObject_previous = local_66_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_PlayClipAnimation_Target_10.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_PlayClipAnimation_Target_10, index + 1);
        }
        logic_uScriptAct_PlayClipAnimation_Target_10[index++] = local_66_UnityEngine_GameObject;
        logic_uScriptAct_PlayClipAnimation_uScriptAct_PlayClipAnimation_10.In(logic_uScriptAct_PlayClipAnimation_Target_10, logic_uScriptAct_PlayClipAnimation_SpeedFactor_10, logic_uScriptAct_PlayClipAnimation_AnimWrapMode_10, logic_uScriptAct_PlayClipAnimation_StopOtherAnimations_10);
    }
    
    /// <summary>
    /// Destroys MapB_TreesSEC_0 with no delay; nothing follows in this branch.
    /// </summary>
    void Relay_In_11()
    {
        int index = 0;
        if( (local_66_UnityEngine_GameObject_previous == null && local_66_UnityEngine_GameObject != null) || (local_66_UnityEngine_GameObject_previous != null && local_66_UnityEngine_GameObject_previous.Equals(local_66_UnityEngine_GameObject) == false) )
        {
          local_66_UnityEngine_GameObject_previous = local_66_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_Destroy_Target_11.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_Destroy_Target_11, index + 1);
        }
        logic_uScriptAct_Destroy_Target_11[index++] = local_66_UnityEngine_GameObject;
        logic_uScriptAct_Destroy_uScriptAct_Destroy_11.In(logic_uScriptAct_Destroy_Target_11, logic_uScriptAct_Destroy_DelayTime_11);
    }
    
    /// <summary>
    /// The FX prefab has spawned, so its animations start.
    /// </summary>
    void Relay_FinishedSpawning_12()
    {
        Relay_In_13();
    }
    
    /// <summary>
    /// Spawns ExtendTreesB_FX from Prefabs\ExtensionB at the origin and keeps the instance in
    /// local_14. No output flag is tested here: the chain continues only from the FinishedSpawning
    /// event.
    /// </summary>
    void Relay_In_12()
    {
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_12.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_12, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_12, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_12, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_12, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_12, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_12, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_12);
        local_14_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_12;
        if( (local_14_UnityEngine_GameObject_previous == null && local_14_UnityEngine_GameObject != null) || (local_14_UnityEngine_GameObject_previous != null && local_14_UnityEngine_GameObject_previous.Equals(local_14_UnityEngine_GameObject) == false) )
        {
          local_14_UnityEngine_GameObject_previous = local_14_UnityEngine_GameObject;
        }
    }
    
    /// <summary>
    /// The FX animations have finished, so the instance is scheduled for destruction.
    /// </summary>
    void Relay_Finished_13()
    {
        Relay_In_15();
    }
    
    /// <summary>
    /// Plays every animation under the FX instance at speed 1, with the default wrap mode and
    /// ignoreBase false. Finished leads to Relay_In_15.
    /// </summary>
    void Relay_In_13()
    {
        int index = 0;
        if( (local_14_UnityEngine_GameObject_previous == null && local_14_UnityEngine_GameObject != null) || (local_14_UnityEngine_GameObject_previous != null && local_14_UnityEngine_GameObject_previous.Equals(local_14_UnityEngine_GameObject) == false) )
        {
          local_14_UnityEngine_GameObject_previous = local_14_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_PlayAllAnimationsRecursively_Target_13.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_PlayAllAnimationsRecursively_Target_13, index + 1);
        }
        logic_uScriptAct_PlayAllAnimationsRecursively_Target_13[index++] = local_14_UnityEngine_GameObject;
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_13.In(logic_uScriptAct_PlayAllAnimationsRecursively_Target_13, logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_13, logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_13, logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_13, logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_13);
    }
    
    /// <summary>
    /// Destroys the FX instance with a DelayTime of 1; this is the last step of the tree FX branch.
    /// </summary>
    void Relay_In_15()
    {
        int index = 0;
        if( (local_14_UnityEngine_GameObject_previous == null && local_14_UnityEngine_GameObject != null) || (local_14_UnityEngine_GameObject_previous != null && local_14_UnityEngine_GameObject_previous.Equals(local_14_UnityEngine_GameObject) == false) )
        {
          local_14_UnityEngine_GameObject_previous = local_14_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_Destroy_Target_15.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_Destroy_Target_15, index + 1);
        }
        logic_uScriptAct_Destroy_Target_15[index++] = local_14_UnityEngine_GameObject;
        logic_uScriptAct_Destroy_uScriptAct_Destroy_15.In(logic_uScriptAct_Destroy_Target_15, logic_uScriptAct_Destroy_DelayTime_15);
    }
    
    /// <summary>
    /// Places VLL at its fixed world position; this runs only when Relay_In_83 found the marker.
    /// </summary>
    void Relay_In_16()
    {
        int index = 0;
        if( (local_84_UnityEngine_GameObject_previous == null && local_84_UnityEngine_GameObject != null) || (local_84_UnityEngine_GameObject_previous != null && local_84_UnityEngine_GameObject_previous.Equals(local_84_UnityEngine_GameObject) == false) )
        {
          local_84_UnityEngine_GameObject_previous = local_84_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_SetGameObjectPosition_Target_16.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectPosition_Target_16, index + 1);
        }
        logic_uScriptAct_SetGameObjectPosition_Target_16[index++] = local_84_UnityEngine_GameObject;
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_16.In(logic_uScriptAct_SetGameObjectPosition_Target_16, logic_uScriptAct_SetGameObjectPosition_Position_16, logic_uScriptAct_SetGameObjectPosition_AsOffset_16);
    }
    
    /// <summary>
    /// Calls the camera lock with unLockCamera true as soon as the 0.7 delay reports Immediate,
    /// then looks up the main camera. The markers and the camera lerp both wait on this call's Out
    /// flag.
    /// </summary>
    void Relay_In_17()
    {
        logic_uScript_CameraLock_uScript_CameraLock_17.In(logic_uScript_CameraLock_unLockCamera_17);
        bool test_0 = logic_uScript_CameraLock_uScript_CameraLock_17.Out;
        if ( test_0 == true )
        {
            Relay_In_78();
        }
    }
    
    /// <summary>
    /// Reads the camera's world position into local_19 and begins the lerp from there toward
    /// local_95. This runs before the three marker lookups in Relay_In_81, so the lerp's first step
    /// can move the camera before any marker moves.
    /// </summary>
    void Relay_In_18()
    {
        if( (local_79_UnityEngine_GameObject_previous == null && local_79_UnityEngine_GameObject != null) || (local_79_UnityEngine_GameObject_previous != null && local_79_UnityEngine_GameObject_previous.Equals(local_79_UnityEngine_GameObject) == false) )
        {
          local_79_UnityEngine_GameObject_previous = local_79_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetPositionAndRotation_Target_18 = local_79_UnityEngine_GameObject;
        logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_18.In(logic_uScriptAct_GetPositionAndRotation_Target_18, logic_uScriptAct_GetPositionAndRotation_GetLocal_18, out logic_uScriptAct_GetPositionAndRotation_Position_18, out logic_uScriptAct_GetPositionAndRotation_Rotation_18, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_18, out logic_uScriptAct_GetPositionAndRotation_Forward_18, out logic_uScriptAct_GetPositionAndRotation_Up_18, out logic_uScriptAct_GetPositionAndRotation_Right_18);
        local_19_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_GetPositionAndRotation_Position_18;
        bool test_0 = logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_18.Out;
        if ( test_0 == true )
        {
            Relay_Begin_22();
        }
    }
    
    /// <summary>
    /// Starts the 0.4 wait after the lerp finishes and flags it for polling by Update. Relay_In_23
    /// runs when the delay reports AfterDelay, either here or on a later tick.
    /// </summary>
    void Relay_In_20()
    {
        logic_uScriptAct_Delay_uScriptAct_Delay_20.In(logic_uScriptAct_Delay_Duration_20);
        logic_uScriptAct_Delay_DrivenDelay_20 = true;
        bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_20.AfterDelay;
        if ( test_0 == true )
        {
            Relay_In_23();
        }
    }
    
    /// <summary>
    /// Runs each frame while polling is on. It fires Relay_In_23 only on a tick where the node both
    /// keeps driving and reports AfterDelay.
    /// </summary>
    void Relay_DrivenDelay_20()
    {
        logic_uScriptAct_Delay_DrivenDelay_20 = logic_uScriptAct_Delay_uScriptAct_Delay_20.DrivenDelay();
        if ( logic_uScriptAct_Delay_DrivenDelay_20 && logic_uScriptAct_Delay_uScriptAct_Delay_20.AfterDelay )
        {
            Relay_In_23();
        }
    }
    
    /// <summary>
    /// Moves the camera to the lerp's current value in world space, since AsOffset is false. It is
    /// called on every tick the lerp reports Interpolating, including the first step in
    /// Relay_Begin_22.
    /// </summary>
    void Relay_In_21()
    {
        int index = 0;
        if( (local_79_UnityEngine_GameObject_previous == null && local_79_UnityEngine_GameObject != null) || (local_79_UnityEngine_GameObject_previous != null && local_79_UnityEngine_GameObject_previous.Equals(local_79_UnityEngine_GameObject) == false) )
        {
          local_79_UnityEngine_GameObject_previous = local_79_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_SetGameObjectPosition_Target_21.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectPosition_Target_21, index + 1);
        }
        logic_uScriptAct_SetGameObjectPosition_Target_21[index++] = local_79_UnityEngine_GameObject;
        // The position input is refreshed from local_27 on each call, so the camera follows the
        // latest lerp value.
        logic_uScriptAct_SetGameObjectPosition_Position_21 = (Vector3) local_27_UnityEngine_Vector3;
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_21.In(logic_uScriptAct_SetGameObjectPosition_Target_21, logic_uScriptAct_SetGameObjectPosition_Position_21, logic_uScriptAct_SetGameObjectPosition_AsOffset_21);
    }
    
    /// <summary>
    /// Starts the camera lerp from the captured camera position to the fixed end point and turns on
    /// polling. The first current value goes straight into local_27. The outputs then decide
    /// between moving the camera now and, if the lerp has already finished, starting the 0.4 wait.
    /// </summary>
    void Relay_Begin_22()
    {
        logic_uScript_LerpVector3_startValue_22 = (Vector3)local_19_UnityEngine_Vector3;
        logic_uScript_LerpVector3_endValue_22 = (Vector3)local_95_UnityEngine_Vector3;
        // Begin takes the start, the end, delta 2, accuracy 7 and the default loop settings, and
        // writes the first interpolated value into currentValue.
        logic_uScript_LerpVector3_uScript_LerpVector3_22.Begin(logic_uScript_LerpVector3_startValue_22, logic_uScript_LerpVector3_endValue_22, logic_uScript_LerpVector3_delta_22, logic_uScript_LerpVector3_accuracy_22, logic_uScript_LerpVector3_loopType_22, logic_uScript_LerpVector3_loopDelay_22, logic_uScript_LerpVector3_loopCount_22, out logic_uScript_LerpVector3_currentValue_22);
        logic_uScript_LerpVector3_Driven_22 = true;
        local_27_UnityEngine_Vector3 = (Vector3) logic_uScript_LerpVector3_currentValue_22;
        bool test_0 = logic_uScript_LerpVector3_uScript_LerpVector3_22.Interpolating;
        bool test_1 = logic_uScript_LerpVector3_uScript_LerpVector3_22.Finished;
        if ( test_0 == true )
        {
            Relay_In_21();
        }
        if ( test_1 == true )
        {
            Relay_In_20();
        }
    }
    
    /// <summary>
    /// Advances the lerp one step per frame. The start and end fields are refreshed, then the node
    /// advances and returns whether it keeps running. The camera is moved, or the finish wait
    /// started, only while it does, and the flag is stored before those relays run.
    /// </summary>
    void Relay_Driven_22()
    {
        logic_uScript_LerpVector3_startValue_22 = (Vector3)local_19_UnityEngine_Vector3;
        logic_uScript_LerpVector3_endValue_22 = (Vector3)local_95_UnityEngine_Vector3;
        // Driven returns whether the lerp is still running and writes its new value; the start and
        // end set just above are not passed to this call.
        logic_uScript_LerpVector3_Driven_22 = logic_uScript_LerpVector3_uScript_LerpVector3_22.Driven(out logic_uScript_LerpVector3_currentValue_22);
        if ( logic_uScript_LerpVector3_Driven_22 )
        {
            local_27_UnityEngine_Vector3 = (Vector3) logic_uScript_LerpVector3_currentValue_22;
            if ( logic_uScript_LerpVector3_uScript_LerpVector3_22.Interpolating )
            {
                Relay_In_21();
            }
            if ( logic_uScript_LerpVector3_uScript_LerpVector3_22.Finished )
            {
                Relay_In_20();
            }
        }
    }
    
    /// <summary>
    /// Calls the camera lock with unLockCamera false, which closes the camera branch.
    /// </summary>
    void Relay_In_23()
    {
        logic_uScript_CameraLock_uScript_CameraLock_23.In(logic_uScript_CameraLock_unLockCamera_23);
    }
    
    /// <summary>
    /// Places VRU at its fixed world position; this runs only when Relay_In_86 found the marker.
    /// </summary>
    void Relay_In_24()
    {
        int index = 0;
        if( (local_85_UnityEngine_GameObject_previous == null && local_85_UnityEngine_GameObject != null) || (local_85_UnityEngine_GameObject_previous != null && local_85_UnityEngine_GameObject_previous.Equals(local_85_UnityEngine_GameObject) == false) )
        {
          local_85_UnityEngine_GameObject_previous = local_85_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_SetGameObjectPosition_Target_24.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectPosition_Target_24, index + 1);
        }
        logic_uScriptAct_SetGameObjectPosition_Target_24[index++] = local_85_UnityEngine_GameObject;
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_24.In(logic_uScriptAct_SetGameObjectPosition_Target_24, logic_uScriptAct_SetGameObjectPosition_Position_24, logic_uScriptAct_SetGameObjectPosition_AsOffset_24);
    }
    
    /// <summary>
    /// Places HLL at its fixed world position; this runs only when Relay_In_87 found the marker.
    /// </summary>
    void Relay_In_25()
    {
        int index = 0;
        if( (local_88_UnityEngine_GameObject_previous == null && local_88_UnityEngine_GameObject != null) || (local_88_UnityEngine_GameObject_previous != null && local_88_UnityEngine_GameObject_previous.Equals(local_88_UnityEngine_GameObject) == false) )
        {
          local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_SetGameObjectPosition_Target_25.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectPosition_Target_25, index + 1);
        }
        logic_uScriptAct_SetGameObjectPosition_Target_25[index++] = local_88_UnityEngine_GameObject;
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_25.In(logic_uScriptAct_SetGameObjectPosition_Target_25, logic_uScriptAct_SetGameObjectPosition_Position_25, logic_uScriptAct_SetGameObjectPosition_AsOffset_25);
    }
    
    /// <summary>
    /// Starts the 0.7 delay right after Ex_1 is created and flags it for Update. Immediate starts
    /// the camera branch, and AfterDelay starts the five scene changes.
    /// </summary>
    void Relay_In_26()
    {
        logic_uScriptAct_Delay_uScriptAct_Delay_26.In(logic_uScriptAct_Delay_Duration_26);
        logic_uScriptAct_Delay_DrivenDelay_26 = true;
        bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_26.Immediate;
        bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_26.AfterDelay;
        if ( test_0 == true )
        {
            Relay_In_17();
        }
        if ( test_1 == true )
        {
            // The five starts run in this order: the wall lookup and clip, the FX spawn, the
            // WallSEC_1 spawn, the BuildPlaneB lookup, then the MapB_TreesSEC_0 lookup. The
            // BuildPlaneB lookup enters the grid counter at once. Each start runs synchronously
            // until it hands off to a node event or to the 0.2 row delay, so all five begin within
            // this one call.
            Relay_In_4();
            Relay_In_12();
            Relay_In_63();
            Relay_In_68();
            Relay_In_65();
        }
    }
    
    /// <summary>
    /// Resumes the 0.7 delay each frame. Unlike the other driven delays, it checks Immediate as
    /// well as AfterDelay on every tick, and each output starts the same relays as in Relay_In_26.
    /// </summary>
    void Relay_DrivenDelay_26()
    {
        logic_uScriptAct_Delay_DrivenDelay_26 = logic_uScriptAct_Delay_uScriptAct_Delay_26.DrivenDelay();
        if ( logic_uScriptAct_Delay_DrivenDelay_26 )
        {
            // Immediate is tested again on each driven tick, so the camera branch starts on any
            // tick where the node reports it.
            if ( logic_uScriptAct_Delay_uScriptAct_Delay_26.Immediate )
            {
                Relay_In_17();
            }
            if ( logic_uScriptAct_Delay_uScriptAct_Delay_26.AfterDelay )
            {
                Relay_In_4();
                Relay_In_12();
                Relay_In_63();
                Relay_In_68();
                Relay_In_65();
            }
        }
    }
    
    /// <summary>
    /// First step of a new row. It splits the row origin local_36 into X (local_42) and Z
    /// (local_50); Y is dropped and later rebuilt as 45. Relay_In_45 has already copied the old
    /// origin into local_53, so the row being drawn uses the value from before this advance.
    /// </summary>
    void Relay_In_28()
    {
        logic_uScriptAct_GetComponentsVector3_InputVector3_28 = (Vector3) local_36_UnityEngine_Vector3;
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_28.In(logic_uScriptAct_GetComponentsVector3_InputVector3_28, out logic_uScriptAct_GetComponentsVector3_X_28, out logic_uScriptAct_GetComponentsVector3_Y_28, out logic_uScriptAct_GetComponentsVector3_Z_28);
        local_42_System_Single = (float) logic_uScriptAct_GetComponentsVector3_X_28;
        local_50_System_Single = (float) logic_uScriptAct_GetComponentsVector3_Z_28;
        bool test_0 = logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_28.Out;
        if ( test_0 == true )
        {
            Relay_In_46();
        }
    }
    
    /// <summary>
    /// Grid step in X: local_X is the X of the current point plus -10. With the first point at X
    /// 1250, this gives 1240.
    /// </summary>
    void Relay_In_29()
    {
        int index = 0;
        if ( logic_uScriptAct_AddFloat_A_29.Length < index + 1 )
        {
            Array.Resize<float>(ref logic_uScriptAct_AddFloat_A_29, index + 1);
        }
        // Slot 0 of A holds the point's X and B holds the fixed -10; the node adds them into
        // FloatResult.
        logic_uScriptAct_AddFloat_A_29[index++] = local_43_System_Single;
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_29.In(logic_uScriptAct_AddFloat_A_29, logic_uScriptAct_AddFloat_B_29, out logic_uScriptAct_AddFloat_FloatResult_29, out logic_uScriptAct_AddFloat_IntResult_29);
        local_X_System_Single = (float) logic_uScriptAct_AddFloat_FloatResult_29;
        bool test_0 = logic_uScriptAct_AddFloat_uScriptAct_AddFloat_29.Out;
        if ( test_0 == true )
        {
            Relay_In_34();
        }
    }
    
    /// <summary>
    /// Splits the current grid point local_53 into X (local_43) and Z (local_51) so the next point
    /// can be computed. It runs after the vertex-colour node has used the point.
    /// </summary>
    void Relay_In_30()
    {
        logic_uScriptAct_GetComponentsVector3_InputVector3_30 = (Vector3) local_53_UnityEngine_Vector3;
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_30.In(logic_uScriptAct_GetComponentsVector3_InputVector3_30, out logic_uScriptAct_GetComponentsVector3_X_30, out logic_uScriptAct_GetComponentsVector3_Y_30, out logic_uScriptAct_GetComponentsVector3_Z_30);
        local_43_System_Single = (float) logic_uScriptAct_GetComponentsVector3_X_30;
        local_51_System_Single = (float) logic_uScriptAct_GetComponentsVector3_Z_30;
        bool test_0 = logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_30.Out;
        if ( test_0 == true )
        {
            Relay_In_29();
        }
    }
    
    /// <summary>
    /// Rebuilds the row origin from the advanced X and Z with Y 45 and stores it in local_36. It
    /// then enters the row comparison with local_48 at 0. For example, X 1260 and Z 1200 give
    /// (1260, 45, 1200).
    /// </summary>
    void Relay_In_31()
    {
        logic_uScriptAct_SetComponentsVector3_X_31 = (float) local_X_System_Single;
        logic_uScriptAct_SetComponentsVector3_Z_31 = (float) local_Z_System_Single;
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_31.In(logic_uScriptAct_SetComponentsVector3_X_31, logic_uScriptAct_SetComponentsVector3_Y_31, logic_uScriptAct_SetComponentsVector3_Z_31, out logic_uScriptAct_SetComponentsVector3_OutputVector3_31);
        local_36_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_SetComponentsVector3_OutputVector3_31;
        bool test_0 = logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_31.Out;
        if ( test_0 == true )
        {
            Relay_In_39();
        }
    }
    
    /// <summary>
    /// Resets the row counter and starts the 0.2 wait before the row begins. SetInt's value input
    /// is never assigned, so local_48 becomes 0.
    /// </summary>
    void Relay_In_32()
    {
        logic_uScriptAct_SetInt_uScriptAct_SetInt_32.In(logic_uScriptAct_SetInt_Value_32, out logic_uScriptAct_SetInt_Target_32);
        local_48_System_Int32 = (int) logic_uScriptAct_SetInt_Target_32;
        bool test_0 = logic_uScriptAct_SetInt_uScriptAct_SetInt_32.Out;
        if ( test_0 == true )
        {
            Relay_In_44();
        }
    }
    
    /// <summary>
    /// Decides whether another row is drawn. Each call asks the counter node with A 0 and B 17.
    /// EqualTo ends the grid and starts attaching objects to Ex_1, while LessThan starts another
    /// row. Relay_In_68 reaches this first, and then it runs once after each finished row.
    /// </summary>
    void Relay_In_33()
    {
        logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.In(logic_uScriptCon_IntCounter_A_33, logic_uScriptCon_IntCounter_B_33, out logic_uScriptCon_IntCounter_currentValue_33);
        bool test_0 = logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.EqualTo;
        bool test_1 = logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.LessThan;
        if ( test_0 == true )
        {
            Relay_In_69();
        }
        if ( test_1 == true )
        {
            Relay_In_45();
        }
    }
    
    /// <summary>
    /// Same branching as Relay_In_33, but through the counter node's Reset entry.
    /// </summary>
    void Relay_Reset_33()
    {
        logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.Reset(logic_uScriptCon_IntCounter_A_33, logic_uScriptCon_IntCounter_B_33, out logic_uScriptCon_IntCounter_currentValue_33);
        bool test_0 = logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.EqualTo;
        bool test_1 = logic_uScriptCon_IntCounter_uScriptCon_IntCounter_33.LessThan;
        if ( test_0 == true )
        {
            Relay_In_69();
        }
        if ( test_1 == true )
        {
            Relay_In_45();
        }
    }
    
    /// <summary>
    /// Grid step in Z: local_Z is the Z of the current point plus 10, so 1190 becomes 1200.
    /// Relay_In_49 then rebuilds the point.
    /// </summary>
    void Relay_In_34()
    {
        int index = 0;
        if ( logic_uScriptAct_AddFloat_A_34.Length < index + 1 )
        {
            Array.Resize<float>(ref logic_uScriptAct_AddFloat_A_34, index + 1);
        }
        logic_uScriptAct_AddFloat_A_34[index++] = local_51_System_Single;
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_34.In(logic_uScriptAct_AddFloat_A_34, logic_uScriptAct_AddFloat_B_34, out logic_uScriptAct_AddFloat_FloatResult_34, out logic_uScriptAct_AddFloat_IntResult_34);
        local_Z_System_Single = (float) logic_uScriptAct_AddFloat_FloatResult_34;
        bool test_0 = logic_uScriptAct_AddFloat_uScriptAct_AddFloat_34.Out;
        if ( test_0 == true )
        {
            Relay_In_49();
        }
    }
    
    /// <summary>
    /// Row advance in Z: local_Z is the Z of the row origin plus 10, so 1190 becomes 1200.
    /// Relay_In_31 then rebuilds the origin.
    /// </summary>
    void Relay_In_35()
    {
        int index = 0;
        if ( logic_uScriptAct_AddFloat_A_35.Length < index + 1 )
        {
            Array.Resize<float>(ref logic_uScriptAct_AddFloat_A_35, index + 1);
        }
        logic_uScriptAct_AddFloat_A_35[index++] = local_50_System_Single;
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_35.In(logic_uScriptAct_AddFloat_A_35, logic_uScriptAct_AddFloat_B_35, out logic_uScriptAct_AddFloat_FloatResult_35, out logic_uScriptAct_AddFloat_IntResult_35);
        local_Z_System_Single = (float) logic_uScriptAct_AddFloat_FloatResult_35;
        bool test_0 = logic_uScriptAct_AddFloat_uScriptAct_AddFloat_35.Out;
        if ( test_0 == true )
        {
            Relay_In_31();
        }
    }
    
    /// <summary>
    /// Counts one finished grid point and returns to the row comparison; after the first point,
    /// local_48 goes from 0 to 1.
    /// </summary>
    void Relay_In_38()
    {
        int index = 0;
        if ( logic_uScriptAct_AddInt_A_38.Length < index + 1 )
        {
            Array.Resize<int>(ref logic_uScriptAct_AddInt_A_38, index + 1);
        }
        logic_uScriptAct_AddInt_A_38[index++] = local_48_System_Int32;
        logic_uScriptAct_AddInt_uScriptAct_AddInt_38.In(logic_uScriptAct_AddInt_A_38, logic_uScriptAct_AddInt_B_38, out logic_uScriptAct_AddInt_IntResult_38, out logic_uScriptAct_AddInt_FloatResult_38);
        local_48_System_Int32 = (int) logic_uScriptAct_AddInt_IntResult_38;
        bool test_0 = logic_uScriptAct_AddInt_uScriptAct_AddInt_38.Out;
        if ( test_0 == true )
        {
            Relay_In_39();
        }
    }
    
    /// <summary>
    /// Row loop test. While local_48 differs from 22, the point at local_53 is processed; at 22 the
    /// row ends and control returns to the counter. Points 0 through 21 are processed, so each row
    /// handles 22 points, all within one call chain as long as each node reports Out.
    /// </summary>
    void Relay_In_39()
    {
        logic_uScriptCon_CompareInt_A_39 = (int) local_48_System_Int32;
        logic_uScriptCon_CompareInt_uScriptCon_CompareInt_39.In(logic_uScriptCon_CompareInt_A_39, logic_uScriptCon_CompareInt_B_39);
        bool test_0 = logic_uScriptCon_CompareInt_uScriptCon_CompareInt_39.EqualTo;
        bool test_1 = logic_uScriptCon_CompareInt_uScriptCon_CompareInt_39.NotEqualTo;
        if ( test_0 == true )
        {
            Relay_In_33();
        }
        if ( test_1 == true )
        {
            Relay_In_47();
        }
    }
    
    /// <summary>
    /// Starts the 0.2 wait before the row and flags it for Update. Relay_In_28 runs when AfterDelay
    /// is reported, either here or on a later frame.
    /// </summary>
    void Relay_In_44()
    {
        logic_uScriptAct_Delay_uScriptAct_Delay_44.In(logic_uScriptAct_Delay_Duration_44);
        logic_uScriptAct_Delay_DrivenDelay_44 = true;
        bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_44.AfterDelay;
        if ( test_0 == true )
        {
            Relay_In_28();
        }
    }
    
    /// <summary>
    /// The driven flag is stored before Relay_In_28 runs. That run can reach Relay_In_44 again for
    /// the next row, which sets the flag to true. Storing the flag afterwards would overwrite that
    /// value and stop the next row's wait from being polled.
    /// </summary>
    void Relay_DrivenDelay_44()
    {
        logic_uScriptAct_Delay_DrivenDelay_44 = logic_uScriptAct_Delay_uScriptAct_Delay_44.DrivenDelay();
        if ( logic_uScriptAct_Delay_DrivenDelay_44 && logic_uScriptAct_Delay_uScriptAct_Delay_44.AfterDelay )
        {
            Relay_In_28();
        }
    }
    
    /// <summary>
    /// Row start: copies the row origin local_36 into local_53 as the first point of this row, then
    /// resets the counter.
    /// </summary>
    void Relay_In_45()
    {
        logic_uScriptAct_SetVector3_Value_45 = (Vector3) local_36_UnityEngine_Vector3;
        logic_uScriptAct_SetVector3_uScriptAct_SetVector3_45.In(logic_uScriptAct_SetVector3_Value_45, out logic_uScriptAct_SetVector3_TargetVector3_45);
        local_53_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_SetVector3_TargetVector3_45;
        bool test_0 = logic_uScriptAct_SetVector3_uScriptAct_SetVector3_45.Out;
        if ( test_0 == true )
        {
            Relay_In_32();
        }
    }
    
    /// <summary>
    /// Row advance in X: local_X is the X of the row origin plus 10, so 1250 becomes 1260.
    /// </summary>
    void Relay_In_46()
    {
        int index = 0;
        if ( logic_uScriptAct_AddFloat_A_46.Length < index + 1 )
        {
            Array.Resize<float>(ref logic_uScriptAct_AddFloat_A_46, index + 1);
        }
        logic_uScriptAct_AddFloat_A_46[index++] = local_42_System_Single;
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_46.In(logic_uScriptAct_AddFloat_A_46, logic_uScriptAct_AddFloat_B_46, out logic_uScriptAct_AddFloat_FloatResult_46, out logic_uScriptAct_AddFloat_IntResult_46);
        local_X_System_Single = (float) logic_uScriptAct_AddFloat_FloatResult_46;
        bool test_0 = logic_uScriptAct_AddFloat_uScriptAct_AddFloat_46.Out;
        if ( test_0 == true )
        {
            Relay_In_35();
        }
    }
    
    /// <summary>
    /// Runs the vertex-colour node on BuildPlaneB at the current grid point, with colour speed 1
    /// and the red input colour, then moves on to compute the next point. Update also ticks this
    /// node every frame.
    /// </summary>
    void Relay_In_47()
    {
        if( (local_67_UnityEngine_GameObject_previous == null && local_67_UnityEngine_GameObject != null) || (local_67_UnityEngine_GameObject_previous != null && local_67_UnityEngine_GameObject_previous.Equals(local_67_UnityEngine_GameObject) == false) )
        {
          local_67_UnityEngine_GameObject_previous = local_67_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetVertexColor_Target_47 = local_67_UnityEngine_GameObject;
        logic_uScriptAct_GetVertexColor_MeshPosition_47 = (Vector3) local_53_UnityEngine_Vector3;
        logic_uScriptAct_GetVertexColor_uScriptAct_GetVertexColor_47.In(logic_uScriptAct_GetVertexColor_Target_47, logic_uScriptAct_GetVertexColor_MeshPosition_47, logic_uScriptAct_GetVertexColor_ColorSpeed_47, logic_uScriptAct_GetVertexColor_InputColor_47, out logic_uScriptAct_GetVertexColor_CurrentPosition_47);
        bool test_0 = logic_uScriptAct_GetVertexColor_uScriptAct_GetVertexColor_47.Out;
        if ( test_0 == true )
        {
            Relay_In_30();
        }
    }
    
    /// <summary>
    /// Rebuilds the current point from local_X and local_Z with Y 45. For example, (1250, 45, 1190)
    /// steps to (1240, 45, 1200).
    /// </summary>
    void Relay_In_49()
    {
        logic_uScriptAct_SetComponentsVector3_X_49 = (float) local_X_System_Single;
        logic_uScriptAct_SetComponentsVector3_Z_49 = (float) local_Z_System_Single;
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_49.In(logic_uScriptAct_SetComponentsVector3_X_49, logic_uScriptAct_SetComponentsVector3_Y_49, logic_uScriptAct_SetComponentsVector3_Z_49, out logic_uScriptAct_SetComponentsVector3_OutputVector3_49);
        local_53_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_SetComponentsVector3_OutputVector3_49;
        bool test_0 = logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_49.Out;
        if ( test_0 == true )
        {
            Relay_In_38();
        }
    }
    
    /// <summary>
    /// Logs that no object with the CastleTerritoryExtension tag exists; the expansion stops here.
    /// </summary>
    void Relay_In_55()
    {
        logic_uScriptAct_Log_uScriptAct_Log_55.In(logic_uScriptAct_Log_Prefix_55, logic_uScriptAct_Log_Target_55, logic_uScriptAct_Log_Postfix_55);
    }
    
    /// <summary>
    /// Creates the empty Ex_1 holder at the origin, keeps it in local_58 and starts the 0.7 delay.
    /// Ex_1 must exist before that delay because the attach relays later use local_58.
    /// </summary>
    void Relay_In_56()
    {
        logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_56.In(logic_uScriptAct_CreateGameObject_Name_56, logic_uScriptAct_CreateGameObject_Location_56, out logic_uScriptAct_CreateGameObject_newGameObject_56);
        local_58_UnityEngine_GameObject = (GameObject) logic_uScriptAct_CreateGameObject_newGameObject_56;
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_56.Out;
        if ( test_0 == true )
        {
            Relay_In_26();
        }
    }
    
    /// <summary>
    /// Checks the started flag. True only logs and stops; false marks the expansion as started and
    /// continues.
    /// </summary>
    void Relay_In_57()
    {
        // The flag is copied into the comparison input on every call, so the check sees the latest
        // value that Relay_True_60 set.
        logic_uScriptCon_CompareBool_Bool_57 = (bool) local_ExIsStarted_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_57.In(logic_uScriptCon_CompareBool_Bool_57);
        bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_57.True;
        bool test_1 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_57.False;
        if ( test_0 == true )
        {
            Relay_In_62();
        }
        if ( test_1 == true )
        {
            Relay_True_60();
        }
    }
    
    /// <summary>
    /// Searches for objects tagged CastleTerritoryExtension and keeps only the first in local_8. If
    /// one is found, control goes on to the started check; if none is found, it logs and stops.
    /// </summary>
    void Relay_In_59()
    {
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_59.In(logic_uScriptAct_GetGameObjectsByTag_Tag_59, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_59, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_59, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_59);
        // Only the first match is kept; the rest of the graph ignores any other tagged objects.
        local_8_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_59;
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_59.GameObjectsFound;
        bool test_1 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_59.GameObjectsNotFound;
        if ( test_0 == true )
        {
            Relay_In_57();
        }
        if ( test_1 == true )
        {
            Relay_In_55();
        }
    }
    
    /// <summary>
    /// Sets the started flag to true before Ex_1 is created, so Relay_In_57 refuses an
    /// ExtensionStartedEvent that arrives during the sequence.
    /// </summary>
    void Relay_True_60()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_60.True(out logic_uScriptAct_SetBool_Target_60);
        local_ExIsStarted_System_Boolean = (bool) logic_uScriptAct_SetBool_Target_60;
        bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_60.Out;
        if ( test_0 == true )
        {
            Relay_In_56();
        }
    }
    
    void Relay_False_60()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_60.False(out logic_uScriptAct_SetBool_Target_60);
        local_ExIsStarted_System_Boolean = (bool) logic_uScriptAct_SetBool_Target_60;
        bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_60.Out;
        if ( test_0 == true )
        {
            Relay_In_56();
        }
    }
    
    /// <summary>
    /// Logs that the expansion has already started; nothing else happens.
    /// </summary>
    void Relay_In_62()
    {
        logic_uScriptAct_Log_uScriptAct_Log_62.In(logic_uScriptAct_Log_Prefix_62, logic_uScriptAct_Log_Target_62, logic_uScriptAct_Log_Postfix_62);
    }
    
    /// <summary>
    /// WallSEC_1 has spawned, so its animations start.
    /// </summary>
    void Relay_FinishedSpawning_63()
    {
        Relay_In_77();
    }
    
    /// <summary>
    /// Spawns WallSEC_1 from Prefabs\ExtensionB at the origin and keeps the instance in local_3.
    /// The chain continues from the FinishedSpawning event.
    /// </summary>
    void Relay_In_63()
    {
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_63.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_63, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_63, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_63, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_63, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_63, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_63, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_63);
        local_3_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_63;
        if( (local_3_UnityEngine_GameObject_previous == null && local_3_UnityEngine_GameObject != null) || (local_3_UnityEngine_GameObject_previous != null && local_3_UnityEngine_GameObject_previous.Equals(local_3_UnityEngine_GameObject) == false) )
        {
          local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
        }
    }
    
    /// <summary>
    /// Attaches the WallSEC_1 instance to Ex_1 after its animations finish, with no relative offset
    /// or rotation. This is the last step of that branch, and its timing is independent of the
    /// grid.
    /// </summary>
    void Relay_In_64()
    {
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Target_64 = local_58_UnityEngine_GameObject;
        if( (local_3_UnityEngine_GameObject_previous == null && local_3_UnityEngine_GameObject != null) || (local_3_UnityEngine_GameObject_previous != null && local_3_UnityEngine_GameObject_previous.Equals(local_3_UnityEngine_GameObject) == false) )
        {
          local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Attachment_64 = local_3_UnityEngine_GameObject;
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_64.In(logic_uScriptAct_AttachToGameObject_Target_64, logic_uScriptAct_AttachToGameObject_Attachment_64, logic_uScriptAct_AttachToGameObject_UseRelativeOffset_64, logic_uScriptAct_AttachToGameObject_RelativeOffset_64, logic_uScriptAct_AttachToGameObject_UseRelativeRotation_64, logic_uScriptAct_AttachToGameObject_RelativeRotation_64);
    }
    
    /// <summary>
    /// Looks up MapB_TreesSEC_0 under the tagged object into local_66. If found, its clip plays; if
    /// not, the branch only logs.
    /// </summary>
    void Relay_In_65()
    {
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_65 = local_8_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_65.In(logic_uScriptAct_GetChildrenByName_Target_65, logic_uScriptAct_GetChildrenByName_Name_65, logic_uScriptAct_GetChildrenByName_SearchMethod_65, logic_uScriptAct_GetChildrenByName_recursive_65, out logic_uScriptAct_GetChildrenByName_FirstChild_65, out logic_uScriptAct_GetChildrenByName_Children_65, out logic_uScriptAct_GetChildrenByName_ChildrenCount_65);
        local_66_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_65;
        if( (local_66_UnityEngine_GameObject_previous == null && local_66_UnityEngine_GameObject != null) || (local_66_UnityEngine_GameObject_previous != null && local_66_UnityEngine_GameObject_previous.Equals(local_66_UnityEngine_GameObject) == false) )
        {
          local_66_UnityEngine_GameObject_previous = local_66_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_65.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_65.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_10();
        }
        if ( test_1 == true )
        {
            Relay_In_70();
        }
    }
    
    /// <summary>
    /// Looks up BuildPlaneB under the tagged object into local_67. If found, control goes straight
    /// into the row counter and starts the grid. If not, it only logs, so the grid, the attachments
    /// to Ex_1, the destruction of local_8 and the retagging never run.
    /// </summary>
    void Relay_In_68()
    {
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_68 = local_8_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_68.In(logic_uScriptAct_GetChildrenByName_Target_68, logic_uScriptAct_GetChildrenByName_Name_68, logic_uScriptAct_GetChildrenByName_SearchMethod_68, logic_uScriptAct_GetChildrenByName_recursive_68, out logic_uScriptAct_GetChildrenByName_FirstChild_68, out logic_uScriptAct_GetChildrenByName_Children_68, out logic_uScriptAct_GetChildrenByName_ChildrenCount_68);
        local_67_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_68;
        if( (local_67_UnityEngine_GameObject_previous == null && local_67_UnityEngine_GameObject != null) || (local_67_UnityEngine_GameObject_previous != null && local_67_UnityEngine_GameObject_previous.Equals(local_67_UnityEngine_GameObject) == false) )
        {
          local_67_UnityEngine_GameObject_previous = local_67_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_68.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_68.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_33();
        }
        if ( test_1 == true )
        {
            Relay_In_71();
        }
    }
    
    /// <summary>
    /// The grid is finished: this attaches BuildPlaneB to Ex_1, and Relay_In_93 then attaches
    /// CameraNodes. BuildPlaneB was found as a child of local_8, and Unity destroys children with
    /// their parent, so this attach must come before Relay_In_76 destroys local_8.
    /// </summary>
    void Relay_In_69()
    {
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Target_69 = local_58_UnityEngine_GameObject;
        if( (local_67_UnityEngine_GameObject_previous == null && local_67_UnityEngine_GameObject != null) || (local_67_UnityEngine_GameObject_previous != null && local_67_UnityEngine_GameObject_previous.Equals(local_67_UnityEngine_GameObject) == false) )
        {
          local_67_UnityEngine_GameObject_previous = local_67_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Attachment_69 = local_67_UnityEngine_GameObject;
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_69.In(logic_uScriptAct_AttachToGameObject_Target_69, logic_uScriptAct_AttachToGameObject_Attachment_69, logic_uScriptAct_AttachToGameObject_UseRelativeOffset_69, logic_uScriptAct_AttachToGameObject_RelativeOffset_69, logic_uScriptAct_AttachToGameObject_UseRelativeRotation_69, logic_uScriptAct_AttachToGameObject_RelativeRotation_69);
        bool test_0 = logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_69.Out;
        if ( test_0 == true )
        {
            Relay_In_93();
        }
    }
    
    /// <summary>
    /// Logs the missing MapB_TreesSEC_0, and that tree branch stops.
    /// </summary>
    void Relay_In_70()
    {
        logic_uScriptAct_Log_uScriptAct_Log_70.In(logic_uScriptAct_Log_Prefix_70, logic_uScriptAct_Log_Target_70, logic_uScriptAct_Log_Postfix_70);
    }
    
    /// <summary>
    /// Logs the missing BuildPlaneB; the grid and the final handover to Ex_1 do not run.
    /// </summary>
    void Relay_In_71()
    {
        logic_uScriptAct_Log_uScriptAct_Log_71.In(logic_uScriptAct_Log_Prefix_71, logic_uScriptAct_Log_Target_71, logic_uScriptAct_Log_Postfix_71);
    }
    
    /// <summary>
    /// Logs the missing WallSEC_0; the wall clip and destroy are skipped.
    /// </summary>
    void Relay_In_72()
    {
        logic_uScriptAct_Log_uScriptAct_Log_72.In(logic_uScriptAct_Log_Prefix_72, logic_uScriptAct_Log_Target_72, logic_uScriptAct_Log_Postfix_72);
    }
    
    /// <summary>
    /// Destroys the old tagged object with zero delay once BuildPlaneB and CameraNodes are attached
    /// to Ex_1, then retags Ex_1.
    /// </summary>
    void Relay_In_76()
    {
        int index = 0;
        if( (local_8_UnityEngine_GameObject_previous == null && local_8_UnityEngine_GameObject != null) || (local_8_UnityEngine_GameObject_previous != null && local_8_UnityEngine_GameObject_previous.Equals(local_8_UnityEngine_GameObject) == false) )
        {
          local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_Destroy_Target_76.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_Destroy_Target_76, index + 1);
        }
        logic_uScriptAct_Destroy_Target_76[index++] = local_8_UnityEngine_GameObject;
        logic_uScriptAct_Destroy_uScriptAct_Destroy_76.In(logic_uScriptAct_Destroy_Target_76, logic_uScriptAct_Destroy_DelayTime_76);
        bool test_1 = logic_uScriptAct_Destroy_uScriptAct_Destroy_76.Out;
        if ( test_1 == true )
        {
            Relay_In_94();
        }
    }
    
    /// <summary>
    /// WallSEC_1 has finished its animations, so it is attached to Ex_1.
    /// </summary>
    void Relay_Finished_77()
    {
        Relay_In_64();
    }
    
    /// <summary>
    /// Plays all animations under the WallSEC_1 instance once, at speed 1 with ignoreBase true.
    /// Finished leads to Relay_In_64.
    /// </summary>
    void Relay_In_77()
    {
        int index = 0;
        if( (local_3_UnityEngine_GameObject_previous == null && local_3_UnityEngine_GameObject != null) || (local_3_UnityEngine_GameObject_previous != null && local_3_UnityEngine_GameObject_previous.Equals(local_3_UnityEngine_GameObject) == false) )
        {
          local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_PlayAllAnimationsRecursively_Target_77.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_PlayAllAnimationsRecursively_Target_77, index + 1);
        }
        logic_uScriptAct_PlayAllAnimationsRecursively_Target_77[index++] = local_3_UnityEngine_GameObject;
        logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_77.In(logic_uScriptAct_PlayAllAnimationsRecursively_Target_77, logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_77, logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_77, logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_77, logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_77);
    }
    
    /// <summary>
    /// Finds the first object tagged MainCamera into local_79 after the first camera lock. If
    /// found, control continues to the CameraNodes search; if not, it logs, and neither the camera
    /// lerp nor the markers run.
    /// </summary>
    void Relay_In_78()
    {
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_78.In(logic_uScriptAct_GetGameObjectsByTag_Tag_78, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_78, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_78, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_78);
        local_79_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_78;
        if( (local_79_UnityEngine_GameObject_previous == null && local_79_UnityEngine_GameObject != null) || (local_79_UnityEngine_GameObject_previous != null && local_79_UnityEngine_GameObject_previous.Equals(local_79_UnityEngine_GameObject) == false) )
        {
          local_79_UnityEngine_GameObject_previous = local_79_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_78.GameObjectsFound;
        bool test_1 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_78.GameObjectsNotFound;
        if ( test_0 == true )
        {
            Relay_In_81();
        }
        if ( test_1 == true )
        {
            Relay_In_80();
        }
    }
    
    void Relay_In_80()
    {
        logic_uScriptAct_Log_uScriptAct_Log_80.In(logic_uScriptAct_Log_Prefix_80, logic_uScriptAct_Log_Target_80, logic_uScriptAct_Log_Postfix_80);
    }
    
    /// <summary>
    /// Finds the first object tagged CameraNodes into local_82. If found, it starts the camera lerp
    /// and then the three marker lookups, in that order. If not, it logs, and the lerp does not run
    /// either, even though the camera was found.
    /// </summary>
    void Relay_In_81()
    {
        logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_81.In(logic_uScriptAct_GetGameObjectsByTag_Tag_81, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_81, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_81, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_81);
        local_82_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_81;
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_81.GameObjectsFound;
        bool test_1 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_81.GameObjectsNotFound;
        if ( test_0 == true )
        {
            Relay_In_18();
            Relay_In_83();
            Relay_In_86();
            Relay_In_87();
        }
        if ( test_1 == true )
        {
            Relay_In_89();
        }
    }
    
    /// <summary>
    /// Looks up VLL under CameraNodes into local_84. If found, the marker is placed; if not, the
    /// branch logs.
    /// </summary>
    void Relay_In_83()
    {
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_83 = local_82_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_83.In(logic_uScriptAct_GetChildrenByName_Target_83, logic_uScriptAct_GetChildrenByName_Name_83, logic_uScriptAct_GetChildrenByName_SearchMethod_83, logic_uScriptAct_GetChildrenByName_recursive_83, out logic_uScriptAct_GetChildrenByName_FirstChild_83, out logic_uScriptAct_GetChildrenByName_Children_83, out logic_uScriptAct_GetChildrenByName_ChildrenCount_83);
        local_84_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_83;
        if( (local_84_UnityEngine_GameObject_previous == null && local_84_UnityEngine_GameObject != null) || (local_84_UnityEngine_GameObject_previous != null && local_84_UnityEngine_GameObject_previous.Equals(local_84_UnityEngine_GameObject) == false) )
        {
          local_84_UnityEngine_GameObject_previous = local_84_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_83.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_83.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_16();
        }
        if ( test_1 == true )
        {
            Relay_In_90();
        }
    }
    
    /// <summary>
    /// Looks up VRU under CameraNodes into local_85. If found, the marker is placed; if not, the
    /// branch logs.
    /// </summary>
    void Relay_In_86()
    {
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_86 = local_82_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_86.In(logic_uScriptAct_GetChildrenByName_Target_86, logic_uScriptAct_GetChildrenByName_Name_86, logic_uScriptAct_GetChildrenByName_SearchMethod_86, logic_uScriptAct_GetChildrenByName_recursive_86, out logic_uScriptAct_GetChildrenByName_FirstChild_86, out logic_uScriptAct_GetChildrenByName_Children_86, out logic_uScriptAct_GetChildrenByName_ChildrenCount_86);
        local_85_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_86;
        if( (local_85_UnityEngine_GameObject_previous == null && local_85_UnityEngine_GameObject != null) || (local_85_UnityEngine_GameObject_previous != null && local_85_UnityEngine_GameObject_previous.Equals(local_85_UnityEngine_GameObject) == false) )
        {
          local_85_UnityEngine_GameObject_previous = local_85_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_86.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_86.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_24();
        }
        if ( test_1 == true )
        {
            Relay_In_91();
        }
    }
    
    /// <summary>
    /// Looks up HLL under CameraNodes into local_88. If found, the marker is placed; if not, the
    /// branch logs.
    /// </summary>
    void Relay_In_87()
    {
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetChildrenByName_Target_87 = local_82_UnityEngine_GameObject;
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_87.In(logic_uScriptAct_GetChildrenByName_Target_87, logic_uScriptAct_GetChildrenByName_Name_87, logic_uScriptAct_GetChildrenByName_SearchMethod_87, logic_uScriptAct_GetChildrenByName_recursive_87, out logic_uScriptAct_GetChildrenByName_FirstChild_87, out logic_uScriptAct_GetChildrenByName_Children_87, out logic_uScriptAct_GetChildrenByName_ChildrenCount_87);
        local_88_UnityEngine_GameObject = (GameObject) logic_uScriptAct_GetChildrenByName_FirstChild_87;
        if( (local_88_UnityEngine_GameObject_previous == null && local_88_UnityEngine_GameObject != null) || (local_88_UnityEngine_GameObject_previous != null && local_88_UnityEngine_GameObject_previous.Equals(local_88_UnityEngine_GameObject) == false) )
        {
          local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
        }
        bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_87.ChildrenFound;
        bool test_1 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_87.ChildrenNotFound;
        if ( test_0 == true )
        {
            Relay_In_25();
        }
        if ( test_1 == true )
        {
            Relay_In_92();
        }
    }
    
    /// <summary>
    /// Logs the missing CameraNodes object; the camera lerp and markers stop here.
    /// </summary>
    void Relay_In_89()
    {
        logic_uScriptAct_Log_uScriptAct_Log_89.In(logic_uScriptAct_Log_Prefix_89, logic_uScriptAct_Log_Target_89, logic_uScriptAct_Log_Postfix_89);
    }
    
    /// <summary>
    /// Logs the missing VLL marker; the other two markers are unaffected.
    /// </summary>
    void Relay_In_90()
    {
        logic_uScriptAct_Log_uScriptAct_Log_90.In(logic_uScriptAct_Log_Prefix_90, logic_uScriptAct_Log_Target_90, logic_uScriptAct_Log_Postfix_90);
    }
    
    void Relay_In_91()
    {
        logic_uScriptAct_Log_uScriptAct_Log_91.In(logic_uScriptAct_Log_Prefix_91, logic_uScriptAct_Log_Target_91, logic_uScriptAct_Log_Postfix_91);
    }
    
    void Relay_In_92()
    {
        logic_uScriptAct_Log_uScriptAct_Log_92.In(logic_uScriptAct_Log_Prefix_92, logic_uScriptAct_Log_Target_92, logic_uScriptAct_Log_Postfix_92);
    }
    
    /// <summary>
    /// Attaches CameraNodes to Ex_1 after BuildPlaneB, then goes on to destroy the old tagged
    /// object.
    /// </summary>
    void Relay_In_93()
    {
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Target_93 = local_58_UnityEngine_GameObject;
        if( (local_82_UnityEngine_GameObject_previous == null && local_82_UnityEngine_GameObject != null) || (local_82_UnityEngine_GameObject_previous != null && local_82_UnityEngine_GameObject_previous.Equals(local_82_UnityEngine_GameObject) == false) )
        {
          local_82_UnityEngine_GameObject_previous = local_82_UnityEngine_GameObject;
        }
        logic_uScriptAct_AttachToGameObject_Attachment_93 = local_82_UnityEngine_GameObject;
        logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_93.In(logic_uScriptAct_AttachToGameObject_Target_93, logic_uScriptAct_AttachToGameObject_Attachment_93, logic_uScriptAct_AttachToGameObject_UseRelativeOffset_93, logic_uScriptAct_AttachToGameObject_RelativeOffset_93, logic_uScriptAct_AttachToGameObject_UseRelativeRotation_93, logic_uScriptAct_AttachToGameObject_RelativeRotation_93);
        bool test_0 = logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_93.Out;
        if ( test_0 == true )
        {
            Relay_In_76();
        }
    }
    
    /// <summary>
    /// Tags Ex_1 with CastleTerritoryExtension after the old object is destroyed, so a later tag
    /// search in Relay_In_59 finds Ex_1.
    /// </summary>
    void Relay_In_94()
    {
        int index = 0;
        if( (local_58_UnityEngine_GameObject_previous == null && local_58_UnityEngine_GameObject != null) || (local_58_UnityEngine_GameObject_previous != null && local_58_UnityEngine_GameObject_previous.Equals(local_58_UnityEngine_GameObject) == false) )
        {
          local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
        }
        if ( logic_uScriptAct_SetTag_Target_94.Length < index + 1 )
        {
            Array.Resize<GameObject>(ref logic_uScriptAct_SetTag_Target_94, index + 1);
        }
        logic_uScriptAct_SetTag_Target_94[index++] = local_58_UnityEngine_GameObject;
        logic_uScriptAct_SetTag_uScriptAct_SetTag_94.In(logic_uScriptAct_SetTag_Target_94, logic_uScriptAct_SetTag_Tags_94);
    }
    
    /// <summary>
    /// Reports whether Update is still polling the 0.4 wait that comes before the second camera
    /// lock.
    /// </summary>
    [Driven]
    public bool DrivenDelay_20()
    {
        return logic_uScriptAct_Delay_DrivenDelay_20;
    }
    
    /// <summary>
    /// Reports whether Update is still stepping the camera lerp.
    /// </summary>
    [Driven]
    public bool Driven_22()
    {
        return logic_uScript_LerpVector3_Driven_22;
    }
    
    /// <summary>
    /// Reports whether Update is still polling the 0.7 delay that follows the creation of Ex_1.
    /// </summary>
    [Driven]
    public bool DrivenDelay_26()
    {
        return logic_uScriptAct_Delay_DrivenDelay_26;
    }
    
    /// <summary>
    /// Reports whether Update is still polling the 0.2 delay before a grid row.
    /// </summary>
    [Driven]
    public bool DrivenDelay_44()
    {
        return logic_uScriptAct_Delay_DrivenDelay_44;
    }
    
}
