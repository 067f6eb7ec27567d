/*
 * Drives a camera sequence from script-provider events raised by the uScript master object. Play,
 * Pause, Resume and Stop each copy the event's script name and callback id into shared fields, and
 * each goes further only when the name equals "CameraObservation". Play registers the callback id,
 * saves it, finds the first MainCamera-tagged object, gives it an animation clip, plays that clip
 * and enables the object's Camera component. Pause and Resume turn the component named
 * Tutorial_Fly_02_Component on the master off or on and set the time scale to 0 or 1. Stop, or the
 * end of the played clip, runs a one-time teardown that ends in a delayed callback and the
 * destruction of Tutorial_Fly_02_Component, with each Relay_ step calling one node and moving to
 * the next only when that node's output flag is set.
 */
using System;
using UnityEngine;

/// <summary>
/// Every node's inputs and outputs are fields rather than locals, so values such as the found
/// camera, the saved callback id and the pause and stop flags persist between separate event calls.
/// SetParent, Awake, Start, Update and OnDestroy are its entry points.
/// </summary>
[System.Serializable]
[NodePath("Graphs")]

[FriendlyName("Untitled", "")]
public class Tutorial_Fly_02 : uScriptLogic
{
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// The first MainCamera-tagged object found during Play. The clip assignment, playback, Camera
   /// toggle, animation stop, Animation removal, positioning and CameraModeSwitcher steps all
   /// target it. It stays null until Relay_In_4 runs, so a Stop that arrives before any Play passes
   /// null targets into the teardown nodes.
   /// </summary>
   private GameObject local_3_UnityEngine_GameObject = null;
   /// <summary>
   /// Shadow of local_3. Each step that reads local_3 first copies it here when the two differ.
   /// </summary>
   private GameObject local_3_UnityEngine_GameObject_previous = null;
   /// <summary>
   /// Becomes true the first time the teardown in Relay_In_15 runs. Both Stop and the animation's
   /// Finished event lead there, and this flag lets only the first arrival go through.
   /// </summary>
   private bool local_Stop_System_Boolean = (bool)false;
   /// <summary>
   /// Callback id that Relay_In_8 fires at the end of the teardown. Relay_In_16 copies it from
   /// local_19 during Play, so later Pause, Resume or Stop events, which overwrite local_19, leave
   /// it unchanged. Without a Play it keeps its initial value 1.
   /// </summary>
   private int local_0_System_Int32 = (int)1;
   /// <summary>
   /// Callback id of the most recent provider event. All four event relays overwrite it.
   /// </summary>
   private int local_19_System_Int32 = (int)0;
   /// <summary>
   /// Script name of the most recent provider event. Each of the four string comparisons checks it
   /// against "CameraObservation".
   /// </summary>
   private string local_1_System_String = (string)string.Empty;
   /// <summary>
   /// True while the Pause path has set the time scale to 0. Relay_In_32 reads it during teardown
   /// to decide whether time and the component must be restored first.
   /// </summary>
   private bool local_Pause_System_Boolean = (bool)false;
   /// <summary>
   /// Tag search used by Relay_In_4. It returns the first match, the full array and the count, and
   /// only the first match is used.
   /// </summary>
   uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4 = new uScriptAct_GetGameObjectsByTag( );
   string logic_uScriptAct_GetGameObjectsByTag_Tag_4 = (string)"MainCamera";
   GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4;
   GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_4;
   int logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_4;
   bool logic_uScriptAct_GetGameObjectsByTag_Out_4 = true;
   bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_4 = true;
   bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_4 = true;
   /// <summary>
   /// Final teardown node. It removes the component named Tutorial_Fly_02_Component from the object
   /// in slot 0 of its target array, with a delay of 0.
   /// </summary>
   uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_5 = new uScriptAct_DestroyComponent( );
   /// <summary>
   /// Single-slot target. SyncUnityHooks fills slot 0 with uScript_MasterComponent.LatestMaster
   /// while it is still null. The toggle targets for nodes 6, 7 and 34 follow the same pattern, so
   /// all four act on the master.
   /// </summary>
   GameObject[] logic_uScriptAct_DestroyComponent_Target_5 = new GameObject[] { null};
   System.String[] logic_uScriptAct_DestroyComponent_ComponentName_5 = new System.String[] {"Tutorial_Fly_02_Component"};
   float logic_uScriptAct_DestroyComponent_DelayTime_5 = (float)0;
   bool logic_uScriptAct_DestroyComponent_Out_5 = true;
   /// <summary>
   /// Pause uses this node to turn off Tutorial_Fly_02_Component on the master.
   /// </summary>
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_6 = new GameObject[] { null};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_6 = new System.String[] {"Tutorial_Fly_02_Component"};
   bool logic_uScriptAct_ToggleComponent_Out_6 = true;
   /// <summary>
   /// Resume uses this node to turn Tutorial_Fly_02_Component on the master back on.
   /// </summary>
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_7 = new GameObject[] { null};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_7 = new System.String[] {"Tutorial_Fly_02_Component"};
   bool logic_uScriptAct_ToggleComponent_Out_7 = true;
   /// <summary>
   /// Fires the provider callback for the id saved during Play. clearAfterExecuting is passed as
   /// true.
   /// </summary>
   uScript_ScriptProviderCallback logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8 = new uScript_ScriptProviderCallback( );
   int logic_uScript_ScriptProviderCallback_callbackId_8;
   bool logic_uScript_ScriptProviderCallback_clearAfterExecuting_8 = (bool)true;
   bool logic_uScript_ScriptProviderCallback_Out_8 = true;
   /// <summary>
   /// There are four string comparisons, one per event type: 9 for Play, 10 for Pause, 11 for
   /// Resume and 12 for Stop. Each compares against "CameraObservation". Only the Same output is
   /// followed, so events for any other script name end at the comparison.
   /// </summary>
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_9 = new uScriptCon_CompareString( );
   string logic_uScriptCon_CompareString_A_9 = (string)string.Empty;
   string logic_uScriptCon_CompareString_B_9 = (string)"CameraObservation";
   bool logic_uScriptCon_CompareString_Same_9 = true;
   bool logic_uScriptCon_CompareString_Different_9 = true;
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_10 = new uScriptCon_CompareString( );
   string logic_uScriptCon_CompareString_A_10 = (string)string.Empty;
   string logic_uScriptCon_CompareString_B_10 = (string)"CameraObservation";
   bool logic_uScriptCon_CompareString_Same_10 = true;
   bool logic_uScriptCon_CompareString_Different_10 = true;
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_11 = new uScriptCon_CompareString( );
   string logic_uScriptCon_CompareString_A_11 = (string)string.Empty;
   string logic_uScriptCon_CompareString_B_11 = (string)"CameraObservation";
   bool logic_uScriptCon_CompareString_Same_11 = true;
   bool logic_uScriptCon_CompareString_Different_11 = true;
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_12 = new uScriptCon_CompareString( );
   string logic_uScriptCon_CompareString_A_12 = (string)string.Empty;
   string logic_uScriptCon_CompareString_B_12 = (string)"CameraObservation";
   bool logic_uScriptCon_CompareString_Same_12 = true;
   bool logic_uScriptCon_CompareString_Different_12 = true;
   /// <summary>
   /// Assigns the clip found at the path below to the camera during Play, just before that clip is
   /// played by name. ismat is passed as false.
   /// </summary>
   uScriptAct_AssignAnimationClip logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13 = new uScriptAct_AssignAnimationClip( );
   /// <summary>
   /// Target arrays that start empty, like this one, are grown to one slot the first time their
   /// relay runs. After that, slot 0 is overwritten with local_3 on every run.
   /// </summary>
   GameObject[] logic_uScriptAct_AssignAnimationClip_Target_13 = new GameObject[] {};
   System.String logic_uScriptAct_AssignAnimationClip_animationClipPath_13 = (string)"Prefabs/Camera/CameraObservationA_01";
   bool logic_uScriptAct_AssignAnimationClip_ismat_13 = (bool)false;
   bool logic_uScriptAct_AssignAnimationClip_Out_13 = true;
   /// <summary>
   /// Teardown step that removes the component named Animation from the camera once its animation
   /// has been stopped.
   /// </summary>
   uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14 = new uScriptAct_DestroyComponent( );
   GameObject[] logic_uScriptAct_DestroyComponent_Target_14 = new GameObject[] {};
   System.String[] logic_uScriptAct_DestroyComponent_ComponentName_14 = new System.String[] {"Animation"};
   float logic_uScriptAct_DestroyComponent_DelayTime_14 = (float)0;
   bool logic_uScriptAct_DestroyComponent_Out_14 = true;
   /// <summary>
   /// Tests local_Stop. Only the False output continues, which is what makes the teardown run once.
   /// </summary>
   uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15 = new uScriptCon_CompareBool( );
   bool logic_uScriptCon_CompareBool_Bool_15 = (bool)false;
   bool logic_uScriptCon_CompareBool_True_15 = true;
   bool logic_uScriptCon_CompareBool_False_15 = true;
   /// <summary>
   /// Copies the Play event's callback id from local_19 into local_0.
   /// </summary>
   uScriptAct_SetInt logic_uScriptAct_SetInt_uScriptAct_SetInt_16 = new uScriptAct_SetInt( );
   int logic_uScriptAct_SetInt_Value_16 = (int)0;
   int logic_uScriptAct_SetInt_Target_16 = (int)0;
   bool logic_uScriptAct_SetInt_Out_16 = true;
   /// <summary>
   /// Sets local_Stop to true at the start of the teardown.
   /// </summary>
   uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_18 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Target_18 = (bool)false;
   bool logic_uScriptAct_SetBool_Out_18 = true;
   /// <summary>
   /// Supplies 0.57 as the bloom intensity written during teardown.
   /// </summary>
   uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22 = new uScriptAct_SetFloat( );
   float logic_uScriptAct_SetFloat_Value_22 = (float)0.57f;
   float logic_uScriptAct_SetFloat_Target_22 = (float)0;
   bool logic_uScriptAct_SetFloat_Out_22 = true;
   /// <summary>
   /// Supplies 0.8 as the bloom threshold written right after the intensity.
   /// </summary>
   uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23 = new uScriptAct_SetFloat( );
   float logic_uScriptAct_SetFloat_Value_23 = (float)0.8f;
   float logic_uScriptAct_SetFloat_Target_23 = (float)0;
   bool logic_uScriptAct_SetFloat_Out_23 = true;
   /// <summary>
   /// Staged bloom intensity. Relay_In_22 writes it, and the Set_Refresh method below pushes it
   /// into the BloomAndFlares component on Instance_20.
   /// </summary>
   float property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20 = (float)0;
   /// <summary>
   /// Object whose BloomAndFlares receives the intensity. SyncUnityHooks fills it by looking up the
   /// object named "Camera", which need not be the MainCamera-tagged object held in local_3.
   /// </summary>
   UnityEngine.GameObject property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20 = null;
   private float property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20_Get_Refresh ( )
   {
      BloomAndFlares _Component = property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20.GetComponent<BloomAndFlares>();
      return (UnityEngine.Object)_Component != (UnityEngine.Object)null ? _Component.bloomIntensity : (float)0;
   }
   /// <summary>
   /// Writes the staged intensity only when the object has a BloomAndFlares component, so a missing
   /// component leaves the camera unchanged. The cast to UnityEngine.Object makes the check use
   /// Unity's equality, which also treats destroyed components as null. Instance_20 must already be
   /// set, because GetComponent is called on it directly.
   /// </summary>
   private void property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20_Set_Refresh ( )
   {
      BloomAndFlares _Component = property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20.GetComponent<BloomAndFlares>();
      if ((UnityEngine.Object)_Component != (UnityEngine.Object)null)
         _Component.bloomIntensity = property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20;
   }
   /// <summary>
   /// Staged bloom threshold. It works exactly like the intensity pair above, but is written by
   /// Relay_In_23.
   /// </summary>
   float property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21 = (float)0;
   UnityEngine.GameObject property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21 = null;
   private float property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21_Get_Refresh ( )
   {
      BloomAndFlares _Component = property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21.GetComponent<BloomAndFlares>();
      return (UnityEngine.Object)_Component != (UnityEngine.Object)null ? _Component.bloomThreshhold : (float)0;
   }
   /// <summary>
   /// Writes the staged threshold only when a BloomAndFlares component is present on Instance_21.
   /// Instance_21 must be set beforehand.
   /// </summary>
   private void property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21_Set_Refresh ( )
   {
      BloomAndFlares _Component = property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21.GetComponent<BloomAndFlares>();
      if ((UnityEngine.Object)_Component != (UnityEngine.Object)null)
         _Component.bloomThreshhold = property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21;
   }
   /// <summary>
   /// Pause uses this node to set local_Pause to true once time is stopped.
   /// </summary>
   uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_30 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Target_30 = (bool)false;
   bool logic_uScriptAct_SetBool_Out_30 = true;
   /// <summary>
   /// Resume uses this node to set local_Pause to false once time scale is back to 1.
   /// </summary>
   uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_31 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Target_31 = (bool)false;
   bool logic_uScriptAct_SetBool_Out_31 = true;
   /// <summary>
   /// Tests local_Pause during teardown. Relay_In_32 follows both of its outputs.
   /// </summary>
   uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32 = new uScriptCon_CompareBool( );
   bool logic_uScriptCon_CompareBool_Bool_32 = (bool)false;
   bool logic_uScriptCon_CompareBool_True_32 = true;
   bool logic_uScriptCon_CompareBool_False_32 = true;
   /// <summary>
   /// Teardown node that sets time scale back to 1 when the teardown starts while paused.
   /// </summary>
   uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33 = new uScriptAct_SetGameTime( );
   float logic_uScriptAct_SetGameTime_TimeScale_33 = (float)1;
   /// <summary>
   /// FixedTimestep 0.02 and MaxAllowedTimestep 0.3333333 match the values in nodes 25 and 26. As a
   /// result, each of the three time changes alters only the time scale.
   /// </summary>
   float logic_uScriptAct_SetGameTime_FixedTimestep_33 = (float)0.02f;
   float logic_uScriptAct_SetGameTime_MaxAllowedTimestep_33 = (float)0.3333333f;
   bool logic_uScriptAct_SetGameTime_Out_33 = true;
   /// <summary>
   /// During a paused teardown, turns Tutorial_Fly_02_Component on the master back on before time
   /// is restored.
   /// </summary>
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_34 = new GameObject[] { null};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_34 = new System.String[] {"Tutorial_Fly_02_Component"};
   bool logic_uScriptAct_ToggleComponent_Out_34 = true;
   /// <summary>
   /// Clears local_Pause after a paused teardown has restored time, then continues to the animation
   /// stop.
   /// </summary>
   uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_35 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Target_35 = (bool)false;
   bool logic_uScriptAct_SetBool_Out_35 = true;
   /// <summary>
   /// Turns on the component named Camera on local_3 as the last synchronous step of Play.
   /// </summary>
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_36 = new GameObject[] {};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_36 = new System.String[] {"Camera"};
   bool logic_uScriptAct_ToggleComponent_Out_36 = true;
   /// <summary>
   /// Turns on the component named CameraModeSwitcher on local_3 after positioning. Its Out leads
   /// into the delay.
   /// </summary>
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_37 = new GameObject[] {};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_37 = new System.String[] {"CameraModeSwitcher"};
   bool logic_uScriptAct_ToggleComponent_Out_37 = true;
   /// <summary>
   /// Delay of 1.501 seconds that separates the CameraModeSwitcher step from the callback and final
   /// destroy.
   /// </summary>
   uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_38 = new uScriptAct_Delay( );
   float logic_uScriptAct_Delay_Duration_38 = (float)1.501f;
   bool logic_uScriptAct_Delay_Immediate_38 = (bool)true;
   /// <summary>
   /// True while Update must keep polling the delay. Relay_In_38 sets it, and Relay_DrivenDelay_38
   /// replaces it each frame with the node's DrivenDelay result.
   /// </summary>
   bool logic_uScriptAct_Delay_DrivenDelay_38 = (bool)false;
   bool logic_uScriptAct_Delay_AfterDelay_38 = true;
   /// <summary>
   /// First step shared by both teardown routes. It stops the animation on local_3, with the
   /// animation name passed as an empty string.
   /// </summary>
   uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_39 = new uScriptAct_StopAnimation( );
   GameObject[] logic_uScriptAct_StopAnimation_Target_39 = new GameObject[] {};
   System.String logic_uScriptAct_StopAnimation_AnimationName_39 = (string)string.Empty;
   bool logic_uScriptAct_StopAnimation_Out_39 = true;
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_40 = new GameObject[] {};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_40 = new System.String[] {"BloomAndFlares"};
   bool logic_uScriptAct_ToggleComponent_Out_40 = true;
   /// <summary>
   /// Plays CameraObservationA_01 on local_3 at speed factor 1 with WrapMode.Once, without stopping
   /// other animations. The node's Finished event is the second route into the teardown.
   /// </summary>
   uScriptAct_PlayAnimationNameRecursively logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28 = new uScriptAct_PlayAnimationNameRecursively( );
   GameObject[] logic_uScriptAct_PlayAnimationNameRecursively_Target_28 = new GameObject[] {};
   System.String logic_uScriptAct_PlayAnimationNameRecursively_Animation_28 = (string)"CameraObservationA_01";
   float logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_28 = (float)1;
   UnityEngine.WrapMode logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_28 = UnityEngine.WrapMode.Once;
   bool logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_28 = (bool)false;
   bool logic_uScriptAct_PlayAnimationNameRecursively_Out_28 = true;
   /// <summary>
   /// Starts positioning on local_3 with Active passed as true. It runs after both bloom values are
   /// written.
   /// </summary>
   uScriptAct_SLerpPositioningOnStart logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_41 = new uScriptAct_SLerpPositioningOnStart( );
   GameObject[] logic_uScriptAct_SLerpPositioningOnStart_Target_41 = new GameObject[] {};
   bool logic_uScriptAct_SLerpPositioningOnStart_Active_41 = (bool)true;
   bool logic_uScriptAct_SLerpPositioningOnStart_Out_41 = true;
   /// <summary>
   /// Pause sets time scale to 0 through this node, which halts scaled game time.
   /// </summary>
   uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25 = new uScriptAct_SetGameTime( );
   float logic_uScriptAct_SetGameTime_TimeScale_25 = (float)0;
   float logic_uScriptAct_SetGameTime_FixedTimestep_25 = (float)0.02f;
   float logic_uScriptAct_SetGameTime_MaxAllowedTimestep_25 = (float)0.3333333f;
   bool logic_uScriptAct_SetGameTime_Out_25 = true;
   /// <summary>
   /// Resume sets time scale back to 1 through this node.
   /// </summary>
   uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26 = new uScriptAct_SetGameTime( );
   float logic_uScriptAct_SetGameTime_TimeScale_26 = (float)1;
   float logic_uScriptAct_SetGameTime_FixedTimestep_26 = (float)0.02f;
   float logic_uScriptAct_SetGameTime_MaxAllowedTimestep_26 = (float)0.3333333f;
   bool logic_uScriptAct_SetGameTime_Out_26 = true;
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24 = new uScriptAct_ToggleComponent( );
   GameObject[] logic_uScriptAct_ToggleComponent_Target_24 = new GameObject[] {};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_24 = new System.String[] {"DepthOfField"};
   bool logic_uScriptAct_ToggleComponent_Out_24 = true;
   /// <summary>
   /// Master object whose uScript_ScriptProviderEvents forwarder this class listens to. It is null
   /// until SyncEventListeners finds a LatestMaster.
   /// </summary>
   UnityEngine.GameObject event_UnityEngine_GameObject_Instance_2 = null;
   /// <summary>
   /// Staging fields written by the four event handlers from the event args, then copied into
   /// local_1 and local_19 by the relays.
   /// </summary>
   System.String event_UnityEngine_GameObject_ScriptName_2 = string.Empty;
   int event_UnityEngine_GameObject_CallbackId_2;
   /// <summary>
   /// Registers the Play event's callback id with the provider before the camera sequence starts.
   /// </summary>
   uScript_ScriptProviderRegisterHandler logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27 = new uScript_ScriptProviderRegisterHandler( );
   int logic_uScript_ScriptProviderRegisterHandler_callbackId_27;
   bool logic_uScript_ScriptProviderRegisterHandler_Out_27 = true;
   /// <summary>
   /// Runs from Start. It attaches event listeners, finds the two bloom target objects by name and
   /// points the four single-slot targets at the latest master. Each assignment happens only while
   /// its field is still null, so a repeat call keeps targets already resolved.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();
      // GameObject.Find looks objects up by name. If no object named Camera exists, the field
      // stays null and the bloom writes later cannot reach a component.
      if ((UnityEngine.Object)null == (UnityEngine.Object)property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20)
      {
         property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20 = GameObject.Find("Camera");
      }
      if ((UnityEngine.Object)null == (UnityEngine.Object)property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21)
      {
         property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21 = GameObject.Find("Camera");
      }
      // These four slots all receive the same LatestMaster. They are how the Pause, Resume and
      // teardown toggles and the final destroy reach Tutorial_Fly_02_Component on the master.
      if ((UnityEngine.Object)null == (UnityEngine.Object)logic_uScriptAct_DestroyComponent_Target_5[0])
      {
         logic_uScriptAct_DestroyComponent_Target_5[0] = uScript_MasterComponent.LatestMaster;
      }
      if ((UnityEngine.Object)null == (UnityEngine.Object)logic_uScriptAct_ToggleComponent_Target_6[0])
      {
         logic_uScriptAct_ToggleComponent_Target_6[0] = uScript_MasterComponent.LatestMaster;
      }
      if ((UnityEngine.Object)null == (UnityEngine.Object)logic_uScriptAct_ToggleComponent_Target_7[0])
      {
         logic_uScriptAct_ToggleComponent_Target_7[0] = uScript_MasterComponent.LatestMaster;
      }
      if ((UnityEngine.Object)null == (UnityEngine.Object)logic_uScriptAct_ToggleComponent_Target_34[0])
      {
         logic_uScriptAct_ToggleComponent_Target_34[0] = uScript_MasterComponent.LatestMaster;
      }
      // Brings the shadow field in line with local_3, as each step that uses local_3 does.
      if ((UnityEngine.Object)local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
   }

   /// <summary>
   /// Called from SyncUnityHooks and again every Update. It subscribes only while the stored master
   /// is null, so the four handlers are attached once per master. If that master object is
   /// destroyed, Unity's null comparison reports it as null, and the next call subscribes to
   /// whatever LatestMaster is at that moment.
   /// </summary>
   private void SyncEventListeners()
   {
      if ((UnityEngine.Object)null == (UnityEngine.Object)event_UnityEngine_GameObject_Instance_2)
      {
         event_UnityEngine_GameObject_Instance_2 = uScript_MasterComponent.LatestMaster;
         if ((UnityEngine.Object)null != (UnityEngine.Object)event_UnityEngine_GameObject_Instance_2)
         {
            uScript_ScriptProviderEvents eventForwarder = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_ScriptProviderEvents>();
            // Adds the forwarder when the master has none, so the subscriptions below have a
            // source even on a master without one.
            if ((UnityEngine.Object)null == (UnityEngine.Object)eventForwarder)
            {
               eventForwarder = event_UnityEngine_GameObject_Instance_2.AddComponent<uScript_ScriptProviderEvents>();
            }
            if ((UnityEngine.Object)null != (UnityEngine.Object)eventForwarder)
            {
               eventForwarder.PlayEvent += Instance_PlayEvent_2;
               eventForwarder.PauseEvent += Instance_PauseEvent_2;
               eventForwarder.ResumeEvent += Instance_ResumeEvent_2;
               eventForwarder.StopEvent += Instance_StopEvent_2;
            }
         }
      }
   }

   /// <summary>
   /// Reverse of SyncEventListeners, called from OnDestroy. It removes the four handlers from the
   /// master's forwarder and does nothing when the master or the forwarder is already gone.
   /// </summary>
   private void UnregisterEventListeners()
   {
      if ((UnityEngine.Object)null != (UnityEngine.Object)event_UnityEngine_GameObject_Instance_2)
      {
         uScript_ScriptProviderEvents eventForwarder = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_ScriptProviderEvents>();
         if ((UnityEngine.Object)null != (UnityEngine.Object)eventForwarder)
         {
            eventForwarder.PlayEvent -= Instance_PlayEvent_2;
            eventForwarder.PauseEvent -= Instance_PauseEvent_2;
            eventForwarder.ResumeEvent -= Instance_ResumeEvent_2;
            eventForwarder.StopEvent -= Instance_StopEvent_2;
         }
      }
   }

   /// <summary>
   /// Stores the parent object and hands it to every logic node in the class. A node added to this
   /// class needs its own SetParent call here.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      parentGameObject = g;
      logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4.SetParent(g);
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_5.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.SetParent(g);
      logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_9.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_10.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_11.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_12.SetParent(g);
      logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13.SetParent(g);
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.SetParent(g);
      logic_uScriptAct_SetInt_uScriptAct_SetInt_16.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_18.SetParent(g);
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22.SetParent(g);
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_38.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_39.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.SetParent(g);
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.SetParent(g);
      logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_41.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.SetParent(g);
      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.SetParent(g);
   }
   /// <summary>
   /// Subscribes relay handlers to the output events of the toggle nodes and the animation node.
   /// OnDestroy removes exactly these subscriptions, so the two lists must be kept in step.
   /// </summary>
   public void Awake ()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OnOut += uScriptAct_ToggleComponent_OnOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OffOut += uScriptAct_ToggleComponent_OffOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OnOut += uScriptAct_ToggleComponent_OnOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OffOut += uScriptAct_ToggleComponent_OffOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_7;
      // Among these subscriptions, only this one leads to further steps: Finished reaches
      // Relay_In_15, the same teardown entry that Stop uses. The toggle events end in empty
      // relays.
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Finished += uScriptAct_PlayAnimationNameRecursively_Finished_28;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.OnOut += uScriptAct_ToggleComponent_OnOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.OffOut += uScriptAct_ToggleComponent_OffOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.OnOut += uScriptAct_ToggleComponent_OnOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.OffOut += uScriptAct_ToggleComponent_OffOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.OnOut += uScriptAct_ToggleComponent_OnOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.OffOut += uScriptAct_ToggleComponent_OffOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.OnOut += uScriptAct_ToggleComponent_OnOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.OffOut += uScriptAct_ToggleComponent_OffOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OnOut += uScriptAct_ToggleComponent_OnOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OffOut += uScriptAct_ToggleComponent_OffOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_24;
   }
   public void Start()
   {
      // Resolves targets and event listeners once before any event can be handled.
      SyncUnityHooks();
   }
   /// <summary>
   /// Runs every frame. It retries listener attachment, ticks the animation node so its Finished
   /// event can be raised, and polls the delay only while the driven flag is set.
   /// </summary>
   public void Update ()
   {
      SyncEventListeners();
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Update();
      if (logic_uScriptAct_Delay_DrivenDelay_38) { Relay_DrivenDelay_38(); }
   }
   public void OnDestroy ()
   {
      // Detaches from the master's forwarder first, then removes each node subscription made in
      // Awake.
      UnregisterEventListeners();
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OnOut -= uScriptAct_ToggleComponent_OnOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OffOut -= uScriptAct_ToggleComponent_OffOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OnOut -= uScriptAct_ToggleComponent_OnOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OffOut -= uScriptAct_ToggleComponent_OffOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_7;
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Finished -= uScriptAct_PlayAnimationNameRecursively_Finished_28;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.OnOut -= uScriptAct_ToggleComponent_OnOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.OffOut -= uScriptAct_ToggleComponent_OffOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_34;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.OnOut -= uScriptAct_ToggleComponent_OnOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.OffOut -= uScriptAct_ToggleComponent_OffOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_36;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.OnOut -= uScriptAct_ToggleComponent_OnOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.OffOut -= uScriptAct_ToggleComponent_OffOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_37;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.OnOut -= uScriptAct_ToggleComponent_OnOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.OffOut -= uScriptAct_ToggleComponent_OffOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_40;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OnOut -= uScriptAct_ToggleComponent_OnOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OffOut -= uScriptAct_ToggleComponent_OffOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_24;
   }
   /// <summary>
   /// Copies the event's script name and callback id into the staging fields and forwards to the
   /// Play relay. The Pause, Resume and Stop handlers below do the same for their own relays.
   /// </summary>
   void Instance_PlayEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_PlayEvent_2();
   }

   void Instance_PauseEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_PauseEvent_2();
   }

   void Instance_ResumeEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_ResumeEvent_2();
   }

   void Instance_StopEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_StopEvent_2();
   }

   /// <summary>
   /// Forwards toggle node events to relays that are all empty. The chains continue instead from
   /// the Out checks inside the TurnOn and TurnOff relays.
   /// </summary>
   void uScriptAct_ToggleComponent_OnOut_6(object o, System.EventArgs e)
   {
      Relay_OnOut_6();
   }


   void uScriptAct_ToggleComponent_OffOut_6(object o, System.EventArgs e)
   {
      Relay_OffOut_6();
   }


   void uScriptAct_ToggleComponent_ToggleOut_6(object o, System.EventArgs e)
   {
      Relay_ToggleOut_6();
   }


   void uScriptAct_ToggleComponent_OnOut_7(object o, System.EventArgs e)
   {
      Relay_OnOut_7();
   }


   void uScriptAct_ToggleComponent_OffOut_7(object o, System.EventArgs e)
   {
      Relay_OffOut_7();
   }


   void uScriptAct_ToggleComponent_ToggleOut_7(object o, System.EventArgs e)
   {
      Relay_ToggleOut_7();
   }


   /// <summary>
   /// Route from the end of the Play animation into the shared teardown.
   /// </summary>
   void uScriptAct_PlayAnimationNameRecursively_Finished_28(object o, System.EventArgs e)
   {
      Relay_Finished_28();
   }


   void uScriptAct_ToggleComponent_OnOut_34(object o, System.EventArgs e)
   {
      Relay_OnOut_34();
   }


   void uScriptAct_ToggleComponent_OffOut_34(object o, System.EventArgs e)
   {
      Relay_OffOut_34();
   }


   void uScriptAct_ToggleComponent_ToggleOut_34(object o, System.EventArgs e)
   {
      Relay_ToggleOut_34();
   }


   void uScriptAct_ToggleComponent_OnOut_36(object o, System.EventArgs e)
   {
      Relay_OnOut_36();
   }


   void uScriptAct_ToggleComponent_OffOut_36(object o, System.EventArgs e)
   {
      Relay_OffOut_36();
   }


   void uScriptAct_ToggleComponent_ToggleOut_36(object o, System.EventArgs e)
   {
      Relay_ToggleOut_36();
   }


   void uScriptAct_ToggleComponent_OnOut_37(object o, System.EventArgs e)
   {
      Relay_OnOut_37();
   }


   void uScriptAct_ToggleComponent_OffOut_37(object o, System.EventArgs e)
   {
      Relay_OffOut_37();
   }


   void uScriptAct_ToggleComponent_ToggleOut_37(object o, System.EventArgs e)
   {
      Relay_ToggleOut_37();
   }


   void uScriptAct_ToggleComponent_OnOut_40(object o, System.EventArgs e)
   {
      Relay_OnOut_40();
   }


   void uScriptAct_ToggleComponent_OffOut_40(object o, System.EventArgs e)
   {
      Relay_OffOut_40();
   }


   void uScriptAct_ToggleComponent_ToggleOut_40(object o, System.EventArgs e)
   {
      Relay_ToggleOut_40();
   }


   void uScriptAct_ToggleComponent_OnOut_24(object o, System.EventArgs e)
   {
      Relay_OnOut_24();
   }


   void uScriptAct_ToggleComponent_OffOut_24(object o, System.EventArgs e)
   {
      Relay_OffOut_24();
   }


   void uScriptAct_ToggleComponent_ToggleOut_24(object o, System.EventArgs e)
   {
      Relay_ToggleOut_24();
   }

   /// <summary>
   /// Moves the staged event data into local_1 and local_19 before the name check. Every event
   /// relay overwrites both fields, so local_19 only ever holds the id of the latest event.
   /// </summary>
   void Relay_PlayEvent_2()
   {
      this.local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      this.local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_9();
   }

   void Relay_PauseEvent_2()
   {
      this.local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      this.local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_10();
   }

   void Relay_ResumeEvent_2()
   {
      this.local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      this.local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_11();
   }

   void Relay_StopEvent_2()
   {
      this.local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      this.local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_12();
   }

   /// <summary>
   /// Runs the tag search and stores the first match in local_3 whether or not anything was found.
   /// Play continues to clip assignment only when GameObjectsFound is set. With no
   /// MainCamera-tagged object, local_3 simply takes whatever FirstGameObject reports and the chain
   /// stops here.
   /// </summary>
   void Relay_In_4()
   {
      logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4.In(logic_uScriptAct_GetGameObjectsByTag_Tag_4, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_4, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_4);
      local_3_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4;
      // Brings the shadow field in line with the value just stored. Each later step that uses
      // local_3 repeats this check.
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      bool test_0 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4.GameObjectsFound;
      if (test_0 == true)
      {
         Relay_In_13();
      }
   }

   /// <summary>
   /// Last step of the teardown. It runs after the callback and destroys Tutorial_Fly_02_Component
   /// on the master with no delay.
   /// </summary>
   void Relay_In_5()
   {
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_5.In(logic_uScriptAct_DestroyComponent_Target_5, logic_uScriptAct_DestroyComponent_ComponentName_5, logic_uScriptAct_DestroyComponent_DelayTime_5);
   }

   void Relay_OnOut_6()
   {
   }

   void Relay_OffOut_6()
   {
   }

   void Relay_ToggleOut_6()
   {
   }

   void Relay_TurnOn_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.TurnOn(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if (test_0 == true)
      {
         Relay_In_25();
      }
   }

   /// <summary>
   /// Pause path: turns off Tutorial_Fly_02_Component on the master, then stops time through
   /// Relay_In_25.
   /// </summary>
   void Relay_TurnOff_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.TurnOff(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if (test_0 == true)
      {
         Relay_In_25();
      }
   }

   void Relay_Toggle_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Toggle(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if (test_0 == true)
      {
         Relay_In_25();
      }
   }

   void Relay_OnOut_7()
   {
   }

   void Relay_OffOut_7()
   {
   }

   void Relay_ToggleOut_7()
   {
   }

   /// <summary>
   /// Resume path: turns Tutorial_Fly_02_Component on the master back on, then restores time
   /// through Relay_In_26.
   /// </summary>
   void Relay_TurnOn_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.TurnOn(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if (test_0 == true)
      {
         Relay_In_26();
      }
   }

   void Relay_TurnOff_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.TurnOff(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if (test_0 == true)
      {
         Relay_In_26();
      }
   }

   void Relay_Toggle_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Toggle(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if (test_0 == true)
      {
         Relay_In_26();
      }
   }

   /// <summary>
   /// Fires the provider callback with the id saved during Play. For example, Play with id 7
   /// followed by Pause with id 9 still calls back 7, because Pause only overwrites local_19, not
   /// local_0. When the callback node reports Out, the component on the master is destroyed.
   /// </summary>
   void Relay_In_8()
   {
      logic_uScript_ScriptProviderCallback_callbackId_8 = this.local_0_System_Int32;
      logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8.In(logic_uScript_ScriptProviderCallback_callbackId_8, logic_uScript_ScriptProviderCallback_clearAfterExecuting_8);
      bool test_0 = logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8.Out;
      if (test_0 == true)
      {
         Relay_In_5();
      }
   }

   /// <summary>
   /// Play gate: a Play for script "CameraObservation" registers its callback and starts the camera
   /// sequence. Any other name ends here.
   /// </summary>
   void Relay_In_9()
   {
      logic_uScriptCon_CompareString_A_9 = this.local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_9.In(logic_uScriptCon_CompareString_A_9, logic_uScriptCon_CompareString_B_9);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_9.Same;
      if (test_0 == true)
      {
         Relay_In_27();
      }
   }

   /// <summary>
   /// Pause gate: a matching name stops time and disables the component on the master.
   /// </summary>
   void Relay_In_10()
   {
      logic_uScriptCon_CompareString_A_10 = this.local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_10.In(logic_uScriptCon_CompareString_A_10, logic_uScriptCon_CompareString_B_10);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_10.Same;
      if (test_0 == true)
      {
         Relay_TurnOff_6();
      }
   }

   /// <summary>
   /// Resume gate: a matching name re-enables the component and restores time.
   /// </summary>
   void Relay_In_11()
   {
      logic_uScriptCon_CompareString_A_11 = this.local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_11.In(logic_uScriptCon_CompareString_A_11, logic_uScriptCon_CompareString_B_11);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_11.Same;
      if (test_0 == true)
      {
         Relay_TurnOn_7();
      }
   }

   /// <summary>
   /// Stop gate: a matching name enters the shared teardown at Relay_In_15.
   /// </summary>
   void Relay_In_12()
   {
      logic_uScriptCon_CompareString_A_12 = this.local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_12.In(logic_uScriptCon_CompareString_A_12, logic_uScriptCon_CompareString_B_12);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_12.Same;
      if (test_0 == true)
      {
         Relay_In_15();
      }
   }

   /// <summary>
   /// Assigns the clip to local_3, then hands over to playback in Relay_In_28.
   /// </summary>
   void Relay_In_13()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      // Slot handling, traced: the array starts with length 0, so the test 0 <= 0 resizes it to
      // length 1 and local_3 goes into slot 0. Later runs find length 1, skip the resize and
      // overwrite slot 0.
      if (logic_uScriptAct_AssignAnimationClip_Target_13.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_AssignAnimationClip_Target_13, index + 1);
      }
      logic_uScriptAct_AssignAnimationClip_Target_13[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13.In(logic_uScriptAct_AssignAnimationClip_Target_13, logic_uScriptAct_AssignAnimationClip_animationClipPath_13, logic_uScriptAct_AssignAnimationClip_ismat_13);
      bool test_0 = logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13.Out;
      if (test_0 == true)
      {
         Relay_In_28();
      }
   }

   /// <summary>
   /// Removes the Animation component from local_3 after the animation has been stopped, then moves
   /// on to the bloom settings.
   /// </summary>
   void Relay_In_14()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_DestroyComponent_Target_14.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_DestroyComponent_Target_14, index + 1);
      }
      logic_uScriptAct_DestroyComponent_Target_14[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14.In(logic_uScriptAct_DestroyComponent_Target_14, logic_uScriptAct_DestroyComponent_ComponentName_14, logic_uScriptAct_DestroyComponent_DelayTime_14);
      bool test_0 = logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14.Out;
      if (test_0 == true)
      {
         Relay_In_22();
      }
   }

   /// <summary>
   /// Shared teardown entry, reached from Stop and from Finished. It continues only while
   /// local_Stop is false, and Relay_True_18 sets it true at once. Whichever of the two arrives
   /// second therefore stops here, and the callback and destroy happen a single time.
   /// </summary>
   void Relay_In_15()
   {
      logic_uScriptCon_CompareBool_Bool_15 = local_Stop_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.In(logic_uScriptCon_CompareBool_Bool_15);
      bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.False;
      if (test_0 == true)
      {
         Relay_True_18();
      }
   }

   /// <summary>
   /// Saves the Play event's id into local_0 so later events cannot change the id used by the final
   /// callback.
   /// </summary>
   void Relay_In_16()
   {
      logic_uScriptAct_SetInt_Value_16 = local_19_System_Int32;
      logic_uScriptAct_SetInt_uScriptAct_SetInt_16.In(logic_uScriptAct_SetInt_Value_16, out logic_uScriptAct_SetInt_Target_16);
      local_0_System_Int32 = logic_uScriptAct_SetInt_Target_16;
   }

   /// <summary>
   /// Marks the teardown as started before any teardown step runs, so re-entry during the chain is
   /// also blocked.
   /// </summary>
   void Relay_True_18()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_18.True(out logic_uScriptAct_SetBool_Target_18);
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_18;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_18.Out;
      if (test_0 == true)
      {
         Relay_In_32();
      }
   }

   void Relay_False_18()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_18.False(out logic_uScriptAct_SetBool_Target_18);
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_18;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_18.Out;
      if (test_0 == true)
      {
         Relay_In_32();
      }
   }

   /// <summary>
   /// Writes intensity 0.57 to the BloomAndFlares on the object named Camera, then goes on to the
   /// threshold.
   /// </summary>
   void Relay_In_22()
   {
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22.In(logic_uScriptAct_SetFloat_Value_22, out logic_uScriptAct_SetFloat_Target_22);
      property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20 = logic_uScriptAct_SetFloat_Target_22;
      property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20_Set_Refresh();
      bool test_0 = logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22.Out;
      if (test_0 == true)
      {
         Relay_In_23();
      }
   }

   /// <summary>
   /// Writes threshold 0.8 the same way, then starts positioning the MainCamera-tagged object.
   /// </summary>
   void Relay_In_23()
   {
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23.In(logic_uScriptAct_SetFloat_Value_23, out logic_uScriptAct_SetFloat_Target_23);
      property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21 = logic_uScriptAct_SetFloat_Target_23;
      property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21_Set_Refresh();
      bool test_0 = logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23.Out;
      if (test_0 == true)
      {
         Relay_In_41();
      }
   }

   void Relay_OnOut_24()
   {
   }

   void Relay_OffOut_24()
   {
   }

   void Relay_ToggleOut_24()
   {
   }

   void Relay_TurnOn_24()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.TurnOn(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }

   void Relay_TurnOff_24()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.TurnOff(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }

   void Relay_Toggle_24()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.Toggle(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }

   /// <summary>
   /// Pause chain: time scale 0, then local_Pause becomes true so a later teardown knows to restore
   /// time.
   /// </summary>
   void Relay_In_25()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.In(logic_uScriptAct_SetGameTime_TimeScale_25, logic_uScriptAct_SetGameTime_FixedTimestep_25, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_25);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.Out;
      if (test_0 == true)
      {
         Relay_True_30();
      }
   }

   /// <summary>
   /// Resume chain: time scale 1, then local_Pause becomes false.
   /// </summary>
   void Relay_In_26()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.In(logic_uScriptAct_SetGameTime_TimeScale_26, logic_uScriptAct_SetGameTime_FixedTimestep_26, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_26);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.Out;
      if (test_0 == true)
      {
         Relay_False_31();
      }
   }

   /// <summary>
   /// Registers the Play event's callback id with the provider. On Out, it first copies that id
   /// into local_0 through Relay_In_16, so the saved id is in place before Relay_In_4 starts the
   /// camera search.
   /// </summary>
   void Relay_In_27()
   {
      logic_uScript_ScriptProviderRegisterHandler_callbackId_27 = this.local_19_System_Int32;
      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.In(logic_uScript_ScriptProviderRegisterHandler_callbackId_27);
      bool test_0 = logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.Out;
      if (test_0 == true)
      {
         Relay_In_16();
         Relay_In_4();
      }
   }

   /// <summary>
   /// Animation end joins the Stop route here. The local_Stop check in Relay_In_15 decides whether
   /// it still does anything.
   /// </summary>
   void Relay_Finished_28()
   {
      Relay_In_15();
   }

   /// <summary>
   /// Plays CameraObservationA_01 once on local_3, then turns on its Camera component. The end of
   /// this clip is reported later through Finished, not by this call.
   /// </summary>
   void Relay_In_28()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_PlayAnimationNameRecursively_Target_28.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_PlayAnimationNameRecursively_Target_28, index + 1);
      }
      logic_uScriptAct_PlayAnimationNameRecursively_Target_28[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.In(logic_uScriptAct_PlayAnimationNameRecursively_Target_28, logic_uScriptAct_PlayAnimationNameRecursively_Animation_28, logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_28, logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_28, logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_28);
      bool test_0 = logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Out;
      if (test_0 == true)
      {
         Relay_TurnOn_36();
      }
   }

   void Relay_True_30()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.True(out logic_uScriptAct_SetBool_Target_30);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_30;
   }

   void Relay_False_30()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.False(out logic_uScriptAct_SetBool_Target_30);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_30;
   }

   void Relay_True_31()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.True(out logic_uScriptAct_SetBool_Target_31);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_31;
   }

   void Relay_False_31()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.False(out logic_uScriptAct_SetBool_Target_31);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_31;
   }

   /// <summary>
   /// Both outputs are read before either branch runs, so changes made by the True branch to
   /// local_Pause cannot also switch on the False branch. Traced: after Pause then Stop,
   /// local_Pause is true, so the True branch re-enables the component, sets time scale to 1,
   /// clears the flag and reaches Relay_In_39. test_1 was read as false, so Relay_In_39 is not
   /// called a second time.
   /// </summary>
   void Relay_In_32()
   {
      logic_uScriptCon_CompareBool_Bool_32 = local_Pause_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.In(logic_uScriptCon_CompareBool_Bool_32);
      bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.True;
      bool test_1 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.False;
      if (test_0 == true)
      {
         Relay_TurnOn_34();
      }
      if (test_1 == true)
      {
         Relay_In_39();
      }
   }

   /// <summary>
   /// Sets time scale back to 1 during a paused teardown, then clears local_Pause through
   /// Relay_False_35.
   /// </summary>
   void Relay_In_33()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.In(logic_uScriptAct_SetGameTime_TimeScale_33, logic_uScriptAct_SetGameTime_FixedTimestep_33, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_33);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.Out;
      if (test_0 == true)
      {
         Relay_False_35();
      }
   }

   void Relay_OnOut_34()
   {
   }

   void Relay_OffOut_34()
   {
   }

   void Relay_ToggleOut_34()
   {
   }

   /// <summary>
   /// Re-enables Tutorial_Fly_02_Component on the master during a paused teardown, then restores
   /// time.
   /// </summary>
   void Relay_TurnOn_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.TurnOn(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if (test_0 == true)
      {
         Relay_In_33();
      }
   }

   void Relay_TurnOff_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.TurnOff(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if (test_0 == true)
      {
         Relay_In_33();
      }
   }

   void Relay_Toggle_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Toggle(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if (test_0 == true)
      {
         Relay_In_33();
      }
   }

   void Relay_True_35()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.True(out logic_uScriptAct_SetBool_Target_35);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_35;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_35.Out;
      if (test_0 == true)
      {
         Relay_In_39();
      }
   }

   /// <summary>
   /// Clears local_Pause, then continues into the animation stop that the unpaused branch reaches
   /// directly.
   /// </summary>
   void Relay_False_35()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.False(out logic_uScriptAct_SetBool_Target_35);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_35;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_35.Out;
      if (test_0 == true)
      {
         Relay_In_39();
      }
   }

   void Relay_OnOut_36()
   {
   }

   void Relay_OffOut_36()
   {
   }

   void Relay_ToggleOut_36()
   {
   }

   /// <summary>
   /// Final synchronous step of Play: enables the component named Camera on local_3. The sequence
   /// then waits for the clip's Finished event or a Stop.
   /// </summary>
   void Relay_TurnOn_36()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.TurnOn(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }

   void Relay_TurnOff_36()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.TurnOff(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }

   void Relay_Toggle_36()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.Toggle(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }

   void Relay_OnOut_37()
   {
   }

   void Relay_OffOut_37()
   {
   }

   void Relay_ToggleOut_37()
   {
   }

   /// <summary>
   /// Enables CameraModeSwitcher on local_3 after positioning, then starts the delay.
   /// </summary>
   void Relay_TurnOn_37()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.TurnOn(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.Out;
      if (test_0 == true)
      {
         Relay_In_38();
      }
   }

   void Relay_TurnOff_37()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.TurnOff(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.Out;
      if (test_0 == true)
      {
         Relay_In_38();
      }
   }

   void Relay_Toggle_37()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.Toggle(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.Out;
      if (test_0 == true)
      {
         Relay_In_38();
      }
   }

   /// <summary>
   /// Starts the 1.501-second delay and raises the polling flag so Update calls
   /// Relay_DrivenDelay_38 every frame. If the node already reports AfterDelay on this call, the
   /// callback runs at once.
   /// </summary>
   void Relay_In_38()
   {
      logic_uScriptAct_Delay_uScriptAct_Delay_38.In(logic_uScriptAct_Delay_Duration_38);
      logic_uScriptAct_Delay_DrivenDelay_38 = true;
      bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_38.AfterDelay;
      if (test_0 == true)
      {
         Relay_In_8();
      }
   }

   /// <summary>
   /// Stores whether the node still needs driving. Once DrivenDelay returns false, Update stops
   /// polling. The callback runs on a frame where the node is still driven and reports AfterDelay.
   /// </summary>
   void Relay_DrivenDelay_38()
   {
      logic_uScriptAct_Delay_DrivenDelay_38 = logic_uScriptAct_Delay_uScriptAct_Delay_38.DrivenDelay();
      if (logic_uScriptAct_Delay_DrivenDelay_38 && logic_uScriptAct_Delay_uScriptAct_Delay_38.AfterDelay)
      {
         Relay_In_8();
      }
   }

   /// <summary>
   /// First teardown step after the pause check. It stops the animation on local_3, then removes
   /// its Animation component through Relay_In_14.
   /// </summary>
   void Relay_In_39()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_StopAnimation_Target_39.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_StopAnimation_Target_39, index + 1);
      }
      logic_uScriptAct_StopAnimation_Target_39[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_39.In(logic_uScriptAct_StopAnimation_Target_39, logic_uScriptAct_StopAnimation_AnimationName_39);
      bool test_0 = logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_39.Out;
      if (test_0 == true)
      {
         Relay_In_14();
      }
   }

   void Relay_OnOut_40()
   {
   }

   void Relay_OffOut_40()
   {
   }

   void Relay_ToggleOut_40()
   {
   }

   void Relay_TurnOn_40()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_40.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_40, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_40[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.TurnOn(logic_uScriptAct_ToggleComponent_Target_40, logic_uScriptAct_ToggleComponent_ComponentName_40);
   }

   void Relay_TurnOff_40()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_40.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_40, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_40[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.TurnOff(logic_uScriptAct_ToggleComponent_Target_40, logic_uScriptAct_ToggleComponent_ComponentName_40);
   }

   void Relay_Toggle_40()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_40.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_40, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_40[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_40.Toggle(logic_uScriptAct_ToggleComponent_Target_40, logic_uScriptAct_ToggleComponent_ComponentName_40);
   }

   /// <summary>
   /// Starts positioning on local_3 after the bloom values are set, then enables
   /// CameraModeSwitcher.
   /// </summary>
   void Relay_In_41()
   {
      int index = 0;
      if ((UnityEngine.Object)this.local_3_UnityEngine_GameObject_previous != (UnityEngine.Object)local_3_UnityEngine_GameObject)
      {
         this.local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_SLerpPositioningOnStart_Target_41.Length <= index)
      {
         Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_SLerpPositioningOnStart_Target_41, index + 1);
      }
      logic_uScriptAct_SLerpPositioningOnStart_Target_41[index++] = local_3_UnityEngine_GameObject;
      logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_41.In(logic_uScriptAct_SLerpPositioningOnStart_Target_41, logic_uScriptAct_SLerpPositioningOnStart_Active_41);
      bool test_0 = logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_41.Out;
      if (test_0 == true)
      {
         Relay_TurnOn_37();
      }
   }

   /// <summary>
   /// Exposes the polling flag under the Driven attribute. It returns the same value that Update
   /// checks before calling Relay_DrivenDelay_38.
   /// </summary>
   [Driven]
   public bool DrivenDelay_38()
   {
      return logic_uScriptAct_Delay_DrivenDelay_38;
   }

}
