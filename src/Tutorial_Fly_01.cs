/*
 * Drives a one-shot camera fly-in when the script-provider events name "CameraObservation". A Play
 * event registers its callback id. It then finds the first object tagged "MainCamera" and starts
 * three lerps at once: position toward local_Camera_Position, Euler angles toward
 * local_Camera_Rotation, and field of view toward 53. Update pumps each running lerp and the
 * follow-up delay until they report done. When the position lerp finishes, a 3-unit delay runs,
 * then the stored callback fires and the "Tutorial_Fly_01_Component" is destroyed on the latest
 * master object. Pause and Resume switch that component off and on, and the first Stop fires the
 * callback and destroys it early.
 */
using System;
using UnityEngine;

[System.Serializable]
[NodePath("Graphs")]

[FriendlyName("Untitled","")]
public class Tutorial_Fly_01 : uScriptLogic
{
   /// <summary>
   /// Object handed to SetParent; the same object is also passed on to every logic node so they
   /// share one parent.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// Callback id kept for the completion callback in Relay_In_34. Only the Play path (Relay_In_40)
   /// writes it, so a Stop fires the id captured at Play, or 0 if no Play ever matched.
   /// </summary>
   private System.Int32 local_0_System_Int32 = (int)0;
   /// <summary>
   /// Script name from the most recent provider event; the four CompareString nodes test it against
   /// "CameraObservation" before any branch runs.
   /// </summary>
   private System.String local_2_System_String = "";
   /// <summary>
   /// Set to true the first time a matching Stop is handled (Relay_True_8). Relay_In_41 only
   /// proceeds while it is false, so a second Stop does nothing.
   /// </summary>
   private System.Boolean local_Stop_System_Boolean = (bool)false;
   /// <summary>
   /// Current interpolated position from the position lerp; Relay_In_10 writes it to the camera
   /// each step.
   /// </summary>
   private UnityEngine.Vector3 local_13_UnityEngine_Vector3 = new Vector3( (float)0 , (float)0 , (float)0 );
   /// <summary>
   /// Starting world Euler angles of the camera, captured once at Play and used as the start of the
   /// rotation lerp.
   /// </summary>
   private UnityEngine.Vector3 local_16_UnityEngine_Vector3 = new Vector3( (float)0 , (float)0 , (float)0 );
   private UnityEngine.Vector3 local_17_UnityEngine_Vector3 = new Vector3( (float)0 , (float)0 , (float)0 );
   /// <summary>
   /// Camera object found by the "MainCamera" tag; it is the target of both the position and the
   /// rotation writes. It may be a different object from the one named "Camera" whose field of view
   /// is animated.
   /// </summary>
   private UnityEngine.GameObject local_9_UnityEngine_GameObject = default(UnityEngine.GameObject);
   private UnityEngine.GameObject local_9_UnityEngine_GameObject_previous = null;
   /// <summary>
   /// Fixed world-space end point of the position lerp.
   /// </summary>
   private UnityEngine.Vector3 local_Camera_Position_UnityEngine_Vector3 = new Vector3( (float)1142.147 , (float)141.7122 , (float)1349.294 );
   /// <summary>
   /// Fixed end Euler angles of the rotation lerp; its Z is 0, and Z is never applied anyway (see
   /// Relay_In_22).
   /// </summary>
   private UnityEngine.Vector3 local_Camera_Rotation_UnityEngine_Vector3 = new Vector3( (float)29.22832 , (float)174.7076 , (float)0 );
   /// <summary>
   /// X component of the current lerped rotation, split out by Relay_In_23 and applied by
   /// Relay_In_22.
   /// </summary>
   private System.Single local_24_System_Single = (float)0;
   /// <summary>
   /// Y component of the current lerped rotation, applied as the camera's Y Euler angle.
   /// </summary>
   private System.Single local_25_System_Single = (float)0;
   /// <summary>
   /// Current value of the rotation lerp before it is split into X and Y.
   /// </summary>
   private UnityEngine.Vector3 local_20_UnityEngine_Vector3 = new Vector3( (float)0 , (float)0 , (float)0 );
   /// <summary>
   /// Current field-of-view value from the float lerp, written to the camera by Relay_In_28.
   /// </summary>
   private System.Single local_29_System_Single = (float)0;
   /// <summary>
   /// Callback id of the latest provider event. Play copies it into local_0 and registers it with
   /// the handler node.
   /// </summary>
   private System.Int32 local_39_System_Int32 = (int)0;
   //uScriptAct_Log start
   uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_1 = new uScriptAct_Log( );
   bool logic_uScriptAct_Log_Out_1 = true;
   System.Object logic_uScriptAct_Log_Prefix_1 = "";
   /// <summary>
   /// Message logged when a matching Play event starts the fly-in.
   /// </summary>
   System.Object[] logic_uScriptAct_Log_Target_1 = new System.Object[]{"Play"};
   System.Object logic_uScriptAct_Log_Postfix_1 = "";
   //uScriptAct_Log end
   //uScriptAct_Log start
   uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_3 = new uScriptAct_Log( );
   bool logic_uScriptAct_Log_Out_3 = true;
   System.Object logic_uScriptAct_Log_Prefix_3 = "";
   /// <summary>
   /// Message logged before the component is switched off on Pause.
   /// </summary>
   System.Object[] logic_uScriptAct_Log_Target_3 = new System.Object[]{"Pause"};
   System.Object logic_uScriptAct_Log_Postfix_3 = "";
   //uScriptAct_Log end
   //uScriptAct_Log start
   uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_4 = new uScriptAct_Log( );
   bool logic_uScriptAct_Log_Out_4 = true;
   System.Object logic_uScriptAct_Log_Prefix_4 = "";
   /// <summary>
   /// Message logged before the component is switched back on for Resume.
   /// </summary>
   System.Object[] logic_uScriptAct_Log_Target_4 = new System.Object[]{"Resume"};
   System.Object logic_uScriptAct_Log_Postfix_4 = "";
   //uScriptAct_Log end
   //uScriptAct_Log start
   uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_5 = new uScriptAct_Log( );
   bool logic_uScriptAct_Log_Out_5 = true;
   System.Object logic_uScriptAct_Log_Prefix_5 = "";
   /// <summary>
   /// Message logged when the first matching Stop fires the callback early.
   /// </summary>
   System.Object[] logic_uScriptAct_Log_Target_5 = new System.Object[]{"Stop"};
   System.Object logic_uScriptAct_Log_Postfix_5 = "";
   //uScriptAct_Log end
   //uScriptAct_SetBool start
   uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_8 = new uScriptAct_SetBool( );
   /// <summary>
   /// Out slot of the SetBool node; its value is copied straight into local_Stop after each call.
   /// </summary>
   System.Boolean logic_uScriptAct_SetBool_Target_8;
   bool logic_uScriptAct_SetBool_Out_8 = true;
   //uScriptAct_SetBool end
   //uScriptAct_SetGameObjectPosition start
   uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_10 = new uScriptAct_SetGameObjectPosition( );
   /// <summary>
   /// Starts empty. Relay_In_10 grows it to one slot on first use and refills slot 0 with the
   /// camera each call.
   /// </summary>
   UnityEngine.GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_10 = new UnityEngine.GameObject[] { };
   UnityEngine.Vector3 logic_uScriptAct_SetGameObjectPosition_Position_10 = new Vector3( );
   /// <summary>
   /// False means the lerped value is applied as an absolute position, not added to the current
   /// one.
   /// </summary>
   System.Boolean logic_uScriptAct_SetGameObjectPosition_AsOffset_10 = (bool)false;
   bool logic_uScriptAct_SetGameObjectPosition_Out_10 = true;
   //uScriptAct_SetGameObjectPosition end
   //uScript_LerpVector3 start
   uScript_LerpVector3 logic_uScript_LerpVector3_uScript_LerpVector3_11 = new uScript_LerpVector3( );
   UnityEngine.Vector3 logic_uScript_LerpVector3_startValue_11 = new Vector3( );
   UnityEngine.Vector3 logic_uScript_LerpVector3_endValue_11 = new Vector3( );
   /// <summary>
   /// Delta and accuracy are passed unchanged to the lerper's Begin; they are identical for the
   /// rotation lerp and the float lerp.
   /// </summary>
   System.Single logic_uScript_LerpVector3_delta_11 = (float)2;
   System.Single logic_uScript_LerpVector3_accuracy_11 = 0.2f;
   /// <summary>
   /// default(LoopType) with loopCount 0 and loopDelay 0 is the setting every lerp in this class
   /// uses.
   /// </summary>
   uScript_Lerper.LoopType logic_uScript_LerpVector3_loopType_11 = default(uScript_Lerper.LoopType);
   System.Single logic_uScript_LerpVector3_loopDelay_11 = (float)0;
   System.Int32 logic_uScript_LerpVector3_loopCount_11 = (int)0;
   UnityEngine.Vector3 logic_uScript_LerpVector3_currentValue_11 = new Vector3( );
   System.Boolean logic_uScript_LerpVector3_Interpolating_11 = (bool)true;
   System.Boolean logic_uScript_LerpVector3_Finished_11 = (bool)true;
   /// <summary>
   /// True while Update must keep calling Relay_Driven_11. Begin sets it and each Driven call
   /// replaces it with the node's return value.
   /// </summary>
   bool logic_uScript_LerpVector3_Driven_11 = false;
   //uScript_LerpVector3 end
   //uScriptAct_Delay start
   uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_12 = new uScriptAct_Delay( );
   /// <summary>
   /// Wait applied after the position lerp finishes, before the completion callback fires.
   /// </summary>
   System.Single logic_uScriptAct_Delay_Duration_12 = (float)3;
   System.Boolean logic_uScriptAct_Delay_Immediate_12 = (bool)true;
   System.Boolean logic_uScriptAct_Delay_AfterDelay_12 = (bool)true;
   /// <summary>
   /// Keeps Update calling Relay_DrivenDelay_12 until the delay node's DrivenDelay returns false.
   /// </summary>
   bool logic_uScriptAct_Delay_DrivenDelay_12 = false;
   //uScriptAct_Delay end
   //uScriptAct_GetPositionAndRotation start
   uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_14 = new uScriptAct_GetPositionAndRotation( );
   UnityEngine.GameObject logic_uScriptAct_GetPositionAndRotation_Target_14 = default(UnityEngine.GameObject);
   /// <summary>
   /// False means world position and rotation are read, matching the absolute writes made later.
   /// </summary>
   System.Boolean logic_uScriptAct_GetPositionAndRotation_GetLocal_14 = (bool)false;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Position_14;
   UnityEngine.Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_14;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_14;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_14;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Up_14;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Right_14;
   bool logic_uScriptAct_GetPositionAndRotation_Out_14 = true;
   //uScriptAct_GetPositionAndRotation end
   //uScriptAct_GetGameObjectsByTag start
   uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_15 = new uScriptAct_GetGameObjectsByTag( );
   /// <summary>
   /// Tag used to locate the camera to move; only the first match is used.
   /// </summary>
   System.String logic_uScriptAct_GetGameObjectsByTag_Tag_15 = "MainCamera";
   UnityEngine.GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_15;
   UnityEngine.GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_15;
   System.Int32 logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_15;
   bool logic_uScriptAct_GetGameObjectsByTag_Out_15 = true;
   /// <summary>
   /// Gate for Relay_In_14: when nothing carries the tag, the fly-in never starts and no callback
   /// fires from this path.
   /// </summary>
   bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_15 = true;
   bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_15 = true;
   //uScriptAct_GetGameObjectsByTag end
   //uScript_LerpVector3 start
   uScript_LerpVector3 logic_uScript_LerpVector3_uScript_LerpVector3_21 = new uScript_LerpVector3( );
   UnityEngine.Vector3 logic_uScript_LerpVector3_startValue_21 = new Vector3( );
   UnityEngine.Vector3 logic_uScript_LerpVector3_endValue_21 = new Vector3( );
   System.Single logic_uScript_LerpVector3_delta_21 = (float)2;
   System.Single logic_uScript_LerpVector3_accuracy_21 = 0.2f;
   uScript_Lerper.LoopType logic_uScript_LerpVector3_loopType_21 = default(uScript_Lerper.LoopType);
   System.Single logic_uScript_LerpVector3_loopDelay_21 = (float)0;
   System.Int32 logic_uScript_LerpVector3_loopCount_21 = (int)0;
   UnityEngine.Vector3 logic_uScript_LerpVector3_currentValue_21 = new Vector3( );
   System.Boolean logic_uScript_LerpVector3_Interpolating_21 = (bool)true;
   System.Boolean logic_uScript_LerpVector3_Finished_21 = (bool)true;
   bool logic_uScript_LerpVector3_Driven_21 = false;
   //uScript_LerpVector3 end
   //uScriptAct_SetGameObjectEulerAngles start
   uScriptAct_SetGameObjectEulerAngles logic_uScriptAct_SetGameObjectEulerAngles_uScriptAct_SetGameObjectEulerAngles_22 = new uScriptAct_SetGameObjectEulerAngles( );
   UnityEngine.GameObject[] logic_uScriptAct_SetGameObjectEulerAngles_Target_22 = new UnityEngine.GameObject[] { };
   /// <summary>
   /// The Z axis value stays 0 and is never reassigned. With PreserveZ false, every rotation write
   /// forces the camera's Z Euler angle to 0.
   /// </summary>
   System.Single logic_uScriptAct_SetGameObjectEulerAngles_X_Axis_22 = (float)0;
   System.Boolean logic_uScriptAct_SetGameObjectEulerAngles_PreserveX_Axis_22 = (bool)false;
   System.Single logic_uScriptAct_SetGameObjectEulerAngles_Y_Axis_22 = (float)0;
   System.Boolean logic_uScriptAct_SetGameObjectEulerAngles_PreserveY_Axis_22 = (bool)false;
   System.Single logic_uScriptAct_SetGameObjectEulerAngles_Z_Axis_22 = (float)0;
   System.Boolean logic_uScriptAct_SetGameObjectEulerAngles_PreserveZ_Axis_22 = (bool)false;
   bool logic_uScriptAct_SetGameObjectEulerAngles_Out_22 = true;
   //uScriptAct_SetGameObjectEulerAngles end
   //uScriptAct_GetComponentsVector3 start
   uScriptAct_GetComponentsVector3 logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_23 = new uScriptAct_GetComponentsVector3( );
   UnityEngine.Vector3 logic_uScriptAct_GetComponentsVector3_InputVector3_23 = new Vector3( );
   System.Single logic_uScriptAct_GetComponentsVector3_X_23;
   System.Single logic_uScriptAct_GetComponentsVector3_Y_23;
   System.Single logic_uScriptAct_GetComponentsVector3_Z_23;
   bool logic_uScriptAct_GetComponentsVector3_Out_23 = true;
   //uScriptAct_GetComponentsVector3 end
   //uScriptAct_DestroyComponent start
   uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_26 = new uScriptAct_DestroyComponent( );
   /// <summary>
   /// Slot 0 is filled with uScript_MasterComponent.LatestMaster in SyncUnityHooks if it is still
   /// null at Start.
   /// </summary>
   UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_26 = {default(UnityEngine.GameObject)};
   System.String[] logic_uScriptAct_DestroyComponent_ComponentName_26 = new System.String[]{
         "Tutorial_Fly_01_Component"};
   /// <summary>
   /// Zero delay: the component is destroyed as soon as the callback node reports Out.
   /// </summary>
   System.Single logic_uScriptAct_DestroyComponent_DelayTime_26 = (float)0;
   bool logic_uScriptAct_DestroyComponent_Out_26 = true;
   //uScriptAct_DestroyComponent end
   //uScript_LerpFloat start
   uScript_LerpFloat logic_uScript_LerpFloat_uScript_LerpFloat_27 = new uScript_LerpFloat( );
   System.Single logic_uScript_LerpFloat_startValue_27 = (float)0;
   /// <summary>
   /// Target field of view; the start value is read live from the camera when the lerp begins.
   /// </summary>
   System.Single logic_uScript_LerpFloat_endValue_27 = (float)53;
   System.Single logic_uScript_LerpFloat_delta_27 = (float)2;
   System.Single logic_uScript_LerpFloat_accuracy_27 = 0.2f;
   uScript_Lerper.LoopType logic_uScript_LerpFloat_loopType_27 = default(uScript_Lerper.LoopType);
   System.Single logic_uScript_LerpFloat_loopDelay_27 = (float)0;
   System.Int32 logic_uScript_LerpFloat_loopCount_27 = (int)0;
   System.Single logic_uScript_LerpFloat_currentValue_27 = (float)0;
   System.Boolean logic_uScript_LerpFloat_Interpolating_27 = (bool)true;
   System.Boolean logic_uScript_LerpFloat_Finished_27 = (bool)true;
   bool logic_uScript_LerpFloat_Driven_27 = false;
   //uScript_LerpFloat end
   //uScriptAct_SetFloat start
   uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_28 = new uScriptAct_SetFloat( );
   System.Single logic_uScriptAct_SetFloat_Value_28 = (float)0;
   /// <summary>
   /// Out slot of SetFloat; Relay_In_28 moves it into the fov property field before pushing it to
   /// the camera.
   /// </summary>
   System.Single logic_uScriptAct_SetFloat_Target_28;
   bool logic_uScriptAct_SetFloat_Out_28 = true;
   //uScriptAct_SetFloat end
   //uScript_Get_Property start
   System.Single property_fov_Detox_ScriptEditor_Parameter_fov_30;
   /// <summary>
   /// Resolved by name "Camera" in SyncUnityHooks; the refresh methods below call GetComponent on
   /// it without a null check, so it must be found before they run.
   /// </summary>
   UnityEngine.GameObject property_fov_Detox_ScriptEditor_Parameter_Instance_30;
   /// <summary>
   /// Reads the Camera component's fov from instance 30, or returns 0 when the object has no Camera
   /// component.
   /// </summary>
   private System.Single property_fov_Detox_ScriptEditor_Parameter_fov_30_Get_Refresh() 
   {
      UnityEngine.Camera tmp = (UnityEngine.Camera)property_fov_Detox_ScriptEditor_Parameter_Instance_30.GetComponent<UnityEngine.Camera>();
      if(tmp != null)
         return (System.Single)tmp.fov;
      
      return (System.Single)0;
   }
   
   /// <summary>
   /// Writes the pending fov value onto instance 30's Camera; without a Camera component the write
   /// is silently skipped.
   /// </summary>
   private void property_fov_Detox_ScriptEditor_Parameter_fov_30_Set_Refresh() 
   {
      UnityEngine.Camera tmp = (UnityEngine.Camera)property_fov_Detox_ScriptEditor_Parameter_Instance_30.GetComponent<UnityEngine.Camera>();
      if(tmp != null)
      {
         tmp.fov = (System.Single)property_fov_Detox_ScriptEditor_Parameter_fov_30;
      }
   }
   
   //uScript_Get_Property end
   //uScript_ScriptProviderCallback start
   uScript_ScriptProviderCallback logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_34 = new uScript_ScriptProviderCallback( );
   System.Int32 logic_uScript_ScriptProviderCallback_callbackId_34;
   /// <summary>
   /// True is passed so the callback node is told to clear the registered entry after firing it.
   /// </summary>
   System.Boolean logic_uScript_ScriptProviderCallback_clearAfterExecuting_34 = (bool)true;
   bool logic_uScript_ScriptProviderCallback_Out_34 = true;
   //uScript_ScriptProviderCallback end
   //uScriptCon_CompareString start
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_35 = new uScriptCon_CompareString( );
   System.String logic_uScriptCon_CompareString_A_35 = "";
   /// <summary>
   /// Every event branch requires this exact script name; any other name leaves that event ignored.
   /// </summary>
   System.String logic_uScriptCon_CompareString_B_35 = "CameraObservation";
   bool logic_uScriptCon_CompareString_Same_35 = true;
   bool logic_uScriptCon_CompareString_Different_35 = true;
   //uScriptCon_CompareString end
   //uScriptCon_CompareString start
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_36 = new uScriptCon_CompareString( );
   System.String logic_uScriptCon_CompareString_A_36 = "";
   System.String logic_uScriptCon_CompareString_B_36 = "CameraObservation";
   bool logic_uScriptCon_CompareString_Same_36 = true;
   bool logic_uScriptCon_CompareString_Different_36 = true;
   //uScriptCon_CompareString end
   //uScriptCon_CompareString start
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_37 = new uScriptCon_CompareString( );
   System.String logic_uScriptCon_CompareString_A_37 = "";
   System.String logic_uScriptCon_CompareString_B_37 = "CameraObservation";
   bool logic_uScriptCon_CompareString_Same_37 = true;
   bool logic_uScriptCon_CompareString_Different_37 = true;
   //uScriptCon_CompareString end
   //uScriptCon_CompareString start
   uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_38 = new uScriptCon_CompareString( );
   System.String logic_uScriptCon_CompareString_A_38 = "";
   System.String logic_uScriptCon_CompareString_B_38 = "CameraObservation";
   bool logic_uScriptCon_CompareString_Same_38 = true;
   bool logic_uScriptCon_CompareString_Different_38 = true;
   //uScriptCon_CompareString end
   //uScriptAct_SetInt start
   uScriptAct_SetInt logic_uScriptAct_SetInt_uScriptAct_SetInt_40 = new uScriptAct_SetInt( );
   System.Int32 logic_uScriptAct_SetInt_Value_40 = (int)0;
   /// <summary>
   /// Out slot of SetInt; copied into local_0 so the completion callback later uses the Play
   /// event's id.
   /// </summary>
   System.Int32 logic_uScriptAct_SetInt_Target_40;
   bool logic_uScriptAct_SetInt_Out_40 = true;
   //uScriptAct_SetInt end
   //uScriptCon_CompareBool start
   uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_41 = new uScriptCon_CompareBool( );
   System.Boolean logic_uScriptCon_CompareBool_Bool_41;
   System.Boolean logic_uScriptCon_CompareBool_True_41 = (bool)true;
   /// <summary>
   /// Relay_In_41 checks only the False output, i.e. Stop proceeds only while local_Stop is still
   /// false.
   /// </summary>
   System.Boolean logic_uScriptCon_CompareBool_False_41 = (bool)true;
   //uScriptCon_CompareBool end
   //uScript_ScriptProviderRegisterHandler start
   uScript_ScriptProviderRegisterHandler logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_42 = new uScript_ScriptProviderRegisterHandler( );
   /// <summary>
   /// Taken from local_39 at Play time, the same id stored in local_0.
   /// </summary>
   int logic_uScript_ScriptProviderRegisterHandler_callbackId_42;
   bool logic_uScript_ScriptProviderRegisterHandler_Out_42 = true;
   //uScript_ScriptProviderRegisterHandler end
   //uScriptAct_ToggleComponent start
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32 = new uScriptAct_ToggleComponent( );
   /// <summary>
   /// Filled with LatestMaster at Start; used by Pause to switch the component off.
   /// </summary>
   UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_32 = {default(UnityEngine.GameObject)};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_32 = new System.String[]{
         "Tutorial_Fly_01_Component"};
   bool logic_uScriptAct_ToggleComponent_Out_32 = true;
   //uScriptAct_ToggleComponent end
   //uScriptAct_ToggleComponent start
   uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33 = new uScriptAct_ToggleComponent( );
   /// <summary>
   /// Filled with LatestMaster at Start; used by Resume to switch the component back on.
   /// </summary>
   UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_33 = {default(UnityEngine.GameObject)};
   System.String[] logic_uScriptAct_ToggleComponent_ComponentName_33 = new System.String[]{
         "Tutorial_Fly_01_Component"};
   bool logic_uScriptAct_ToggleComponent_Out_33 = true;
   //uScriptAct_ToggleComponent end
   //event param start
   System.String event_UnityEngine_GameObject_ScriptName_6 = "";
   System.Int32 event_UnityEngine_GameObject_CallbackId_6;
   /// <summary>
   /// Master object whose provider events are subscribed. Null means not yet subscribed, which
   /// makes SyncEventListeners try again.
   /// </summary>
   UnityEngine.GameObject event_UnityEngine_GameObject_Instance_6 = null;
   //event param end
   //uScript_Set_Property start
   System.Single property_fov_Detox_ScriptEditor_Parameter_fov_31;
   /// <summary>
   /// Also resolved by name "Camera" at Start. Its getter supplies the float lerp's start value,
   /// and it needs the same non-null precondition as instance 30.
   /// </summary>
   UnityEngine.GameObject property_fov_Detox_ScriptEditor_Parameter_Instance_31;
   /// <summary>
   /// Returns the current fov of instance 31's Camera, or 0 without a Camera component. That 0
   /// would then become the lerp's start value.
   /// </summary>
   private System.Single property_fov_Detox_ScriptEditor_Parameter_fov_31_Get_Refresh() 
   {
      UnityEngine.Camera tmp = (UnityEngine.Camera)property_fov_Detox_ScriptEditor_Parameter_Instance_31.GetComponent<UnityEngine.Camera>();
      if(tmp != null)
         return (System.Single)tmp.fov;
      
      return (System.Single)0;
   }
   
   /// <summary>
   /// Counterpart setter for instance 31; it pushes the fov_31 field onto the camera when that
   /// object has a Camera component.
   /// </summary>
   private void property_fov_Detox_ScriptEditor_Parameter_fov_31_Set_Refresh() 
   {
      UnityEngine.Camera tmp = (UnityEngine.Camera)property_fov_Detox_ScriptEditor_Parameter_Instance_31.GetComponent<UnityEngine.Camera>();
      if(tmp != null)
      {
         tmp.fov = (System.Single)property_fov_Detox_ScriptEditor_Parameter_fov_31;
      }
   }
   
   //uScript_Set_Property end
   
   [Driven]public bool Driven_11()
   {
      return(logic_uScript_LerpVector3_Driven_11);
   }
   
   [Driven]public bool DrivenDelay_12()
   {
      return(logic_uScriptAct_Delay_DrivenDelay_12);
   }
   
   [Driven]public bool Driven_21()
   {
      return(logic_uScript_LerpVector3_Driven_21);
   }
   
   [Driven]public bool Driven_27()
   {
      return(logic_uScript_LerpFloat_Driven_27);
   }
   
   /// <summary>
   /// Forwards the parent to every logic node so each node acts relative to the same object, then
   /// keeps it locally.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      parentGameObject = g;
      logic_uScriptAct_Log_uScriptAct_Log_1.SetParent(g);
      logic_uScriptAct_Log_uScriptAct_Log_3.SetParent(g);
      logic_uScriptAct_Log_uScriptAct_Log_4.SetParent(g);
      logic_uScriptAct_Log_uScriptAct_Log_5.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_8.SetParent(g);
      logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_10.SetParent(g);
      logic_uScript_LerpVector3_uScript_LerpVector3_11.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_12.SetParent(g);
      logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_14.SetParent(g);
      logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_15.SetParent(g);
      logic_uScript_LerpVector3_uScript_LerpVector3_21.SetParent(g);
      logic_uScriptAct_SetGameObjectEulerAngles_uScriptAct_SetGameObjectEulerAngles_22.SetParent(g);
      logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_23.SetParent(g);
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_26.SetParent(g);
      logic_uScript_LerpFloat_uScript_LerpFloat_27.SetParent(g);
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_28.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.SetParent(g);
      logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_34.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_35.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_36.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_37.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_38.SetParent(g);
      logic_uScriptAct_SetInt_uScriptAct_SetInt_40.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_41.SetParent(g);
      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_42.SetParent(g);
   }
   /// <summary>
   /// Hooks the toggle nodes' outputs to relays that have no body, so switching the component on or
   /// off starts no further chain. OnDestroy removes the same handlers.
   /// </summary>
   public void Awake()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.OnOut += new System.EventHandler( uScriptAct_ToggleComponent_OnOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.OffOut += new System.EventHandler( uScriptAct_ToggleComponent_OffOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.ToggleOut += new System.EventHandler( uScriptAct_ToggleComponent_ToggleOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.OnOut += new System.EventHandler( uScriptAct_ToggleComponent_OnOut_33 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.OffOut += new System.EventHandler( uScriptAct_ToggleComponent_OffOut_33 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.ToggleOut += new System.EventHandler( uScriptAct_ToggleComponent_ToggleOut_33 );
   }
   /// <summary>
   /// Resolves targets before the first Update. Scene lookups happen here, not in Awake.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
   }
   /// <summary>
   /// Subscribes once a master exists, then advances each running lerp or delay by one step. A flag
   /// turns false when its node's driven call returns false, which stops the polling.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();
      
      if(logic_uScript_LerpVector3_Driven_11 == true)
      {
         Relay_Driven_11();
      }
      if(logic_uScriptAct_Delay_DrivenDelay_12 == true)
      {
         Relay_DrivenDelay_12();
      }
      if(logic_uScript_LerpVector3_Driven_21 == true)
      {
         Relay_Driven_21();
      }
      if(logic_uScript_LerpFloat_Driven_27 == true)
      {
         Relay_Driven_27();
      }
   }
   /// <summary>
   /// Detaches from the provider events and the toggle outputs. A new delegate removes the earlier
   /// one because delegates compare by target and method.
   /// </summary>
   public void OnDestroy()
   {
      UnregisterEventListeners();
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.OnOut -= new System.EventHandler( uScriptAct_ToggleComponent_OnOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.OffOut -= new System.EventHandler( uScriptAct_ToggleComponent_OffOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.ToggleOut -= new System.EventHandler( uScriptAct_ToggleComponent_ToggleOut_32 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.OnOut -= new System.EventHandler( uScriptAct_ToggleComponent_OnOut_33 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.OffOut -= new System.EventHandler( uScriptAct_ToggleComponent_OffOut_33 );
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.ToggleOut -= new System.EventHandler( uScriptAct_ToggleComponent_ToggleOut_33 );
   }
   /// <summary>
   /// Fills null targets only, so values assigned elsewhere beforehand are kept. DestroyComponent
   /// and ToggleComponent all point at LatestMaster as it stands at Start.
   /// </summary>
   void SyncUnityHooks()
   {
      SyncEventListeners();
      if(property_fov_Detox_ScriptEditor_Parameter_Instance_30 == null)
         property_fov_Detox_ScriptEditor_Parameter_Instance_30 = GameObject.Find("Camera");
      if(property_fov_Detox_ScriptEditor_Parameter_Instance_31 == null)
         property_fov_Detox_ScriptEditor_Parameter_Instance_31 = GameObject.Find("Camera");
      if(logic_uScriptAct_DestroyComponent_Target_26[0] == null)
         logic_uScriptAct_DestroyComponent_Target_26[0] = uScript_MasterComponent.LatestMaster;
      if(logic_uScriptAct_ToggleComponent_Target_32[0] == null)
         logic_uScriptAct_ToggleComponent_Target_32[0] = uScript_MasterComponent.LatestMaster;
      if(logic_uScriptAct_ToggleComponent_Target_33[0] == null)
         logic_uScriptAct_ToggleComponent_Target_33[0] = uScript_MasterComponent.LatestMaster;
      if (local_9_UnityEngine_GameObject_previous != local_9_UnityEngine_GameObject)
      {
         local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
      }
   }
   /// <summary>
   /// Runs at Start and every frame but subscribes only while the instance is null. If LatestMaster
   /// is null it retries next frame. If the master lacks a uScript_ScriptProviderEvents component,
   /// one is added first.
   /// </summary>
   void SyncEventListeners()
   {
      if (event_UnityEngine_GameObject_Instance_6 == null)
      {
         event_UnityEngine_GameObject_Instance_6 = uScript_MasterComponent.LatestMaster;
         if (event_UnityEngine_GameObject_Instance_6 != null)
         {
            uScript_ScriptProviderEvents scriptProviderEvents = event_UnityEngine_GameObject_Instance_6.GetComponent<uScript_ScriptProviderEvents>();
            if (scriptProviderEvents == null) {
                scriptProviderEvents = event_UnityEngine_GameObject_Instance_6.AddComponent<uScript_ScriptProviderEvents>();
            }
            if (scriptProviderEvents != null) {
                scriptProviderEvents.PlayEvent += new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_PlayEvent_6);
                scriptProviderEvents.PauseEvent += new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_PauseEvent_6);
                scriptProviderEvents.ResumeEvent += new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_ResumeEvent_6);
                scriptProviderEvents.StopEvent += new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_StopEvent_6);
            }
         }
      }
   }
   
   /// <summary>
   /// Skips everything if subscription never happened; otherwise removes the four handlers from the
   /// master's events component.
   /// </summary>
   void UnregisterEventListeners()
   {
      if (null != event_UnityEngine_GameObject_Instance_6) {
        uScript_ScriptProviderEvents scriptProviderEvents = event_UnityEngine_GameObject_Instance_6.GetComponent<uScript_ScriptProviderEvents>();
        if (scriptProviderEvents != null) {
            scriptProviderEvents.PlayEvent -= new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_PlayEvent_6);
            scriptProviderEvents.PauseEvent -= new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_PauseEvent_6);
            scriptProviderEvents.ResumeEvent -= new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_ResumeEvent_6);
            scriptProviderEvents.StopEvent -= new System.Action<object, uScript_ScriptProviderEvents.PlayScriptEventArgs>(Instance_StopEvent_6);
        }
      }
   }
   
   /// <summary>
   /// Each handler stores the event's script name and callback id before relaying, because the
   /// Relay methods read those fields, not the args.
   /// </summary>
   void Instance_PlayEvent_6(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_6 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_6 = e.CallbackId;
      Relay_PlayEvent_6();
   }
   
   void Instance_PauseEvent_6(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_6 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_6 = e.CallbackId;
      Relay_PauseEvent_6();
   }
   
   void Instance_ResumeEvent_6(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_6 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_6 = e.CallbackId;
      Relay_ResumeEvent_6();
   }
   
   void Instance_StopEvent_6(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_6 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_6 = e.CallbackId;
      Relay_StopEvent_6();
   }
   
   /// <summary>
   /// Targets of the toggle nodes' outputs; each forwards to a relay with an empty body.
   /// </summary>
   void uScriptAct_ToggleComponent_OnOut_32(object o, System.EventArgs e) { Relay_OnOut_32(); }
   void uScriptAct_ToggleComponent_OffOut_32(object o, System.EventArgs e) { Relay_OffOut_32(); }
   void uScriptAct_ToggleComponent_ToggleOut_32(object o, System.EventArgs e) { Relay_ToggleOut_32(); }
   void uScriptAct_ToggleComponent_OnOut_33(object o, System.EventArgs e) { Relay_OnOut_33(); }
   void uScriptAct_ToggleComponent_OffOut_33(object o, System.EventArgs e) { Relay_OffOut_33(); }
   void uScriptAct_ToggleComponent_ToggleOut_33(object o, System.EventArgs e) { Relay_ToggleOut_33(); }
   
   /// <summary>
   /// After logging "Play", looks up the camera to begin the fly-in.
   /// </summary>
   void Relay_In_1()
   {
      logic_uScriptAct_Log_uScriptAct_Log_1.In(logic_uScriptAct_Log_Prefix_1, logic_uScriptAct_Log_Target_1, logic_uScriptAct_Log_Postfix_1);
      //uScriptAct_Log start
      if ( logic_uScriptAct_Log_uScriptAct_Log_1.Out == true )
      {
         Relay_In_15();
      }
   }
   
   /// <summary>
   /// After logging, switches the component off on the master, which pauses the flight it drives.
   /// </summary>
   void Relay_In_3()
   {
      logic_uScriptAct_Log_uScriptAct_Log_3.In(logic_uScriptAct_Log_Prefix_3, logic_uScriptAct_Log_Target_3, logic_uScriptAct_Log_Postfix_3);
      //uScriptAct_Log start
      if ( logic_uScriptAct_Log_uScriptAct_Log_3.Out == true )
      {
         Relay_TurnOff_32();
      }
   }
   
   /// <summary>
   /// After logging, switches the component back on so the flight continues.
   /// </summary>
   void Relay_In_4()
   {
      logic_uScriptAct_Log_uScriptAct_Log_4.In(logic_uScriptAct_Log_Prefix_4, logic_uScriptAct_Log_Target_4, logic_uScriptAct_Log_Postfix_4);
      //uScriptAct_Log start
      if ( logic_uScriptAct_Log_uScriptAct_Log_4.Out == true )
      {
         Relay_TurnOn_33();
      }
   }
   
   /// <summary>
   /// After logging "Stop", fires the completion callback, which in turn destroys the component.
   /// </summary>
   void Relay_In_5()
   {
      logic_uScriptAct_Log_uScriptAct_Log_5.In(logic_uScriptAct_Log_Prefix_5, logic_uScriptAct_Log_Target_5, logic_uScriptAct_Log_Postfix_5);
      //uScriptAct_Log start
      if ( logic_uScriptAct_Log_uScriptAct_Log_5.Out == true )
      {
         Relay_In_34();
      }
   }
   
   /// <summary>
   /// Play path: copies the event data and continues only if the name matches "CameraObservation".
   /// </summary>
   void Relay_PlayEvent_6()
   {
      // Later relays read these locals, not the event fields, so they must be copied before
      // Relay_In_35 runs.
      local_2_System_String = event_UnityEngine_GameObject_ScriptName_6;
      local_39_System_Int32 = event_UnityEngine_GameObject_CallbackId_6;
      Relay_In_35();
   }
   
   /// <summary>
   /// Pause path; same copy, then name check in Relay_In_36.
   /// </summary>
   void Relay_PauseEvent_6()
   {
      local_2_System_String = event_UnityEngine_GameObject_ScriptName_6;
      local_39_System_Int32 = event_UnityEngine_GameObject_CallbackId_6;
      Relay_In_36();
   }
   
   /// <summary>
   /// Resume path; same copy, then name check in Relay_In_37.
   /// </summary>
   void Relay_ResumeEvent_6()
   {
      local_2_System_String = event_UnityEngine_GameObject_ScriptName_6;
      local_39_System_Int32 = event_UnityEngine_GameObject_CallbackId_6;
      Relay_In_37();
   }
   
   /// <summary>
   /// Stop path. The id copied here only reaches local_39, so the callback in Relay_In_34 still
   /// uses local_0 from Play.
   /// </summary>
   void Relay_StopEvent_6()
   {
      local_2_System_String = event_UnityEngine_GameObject_ScriptName_6;
      local_39_System_Int32 = event_UnityEngine_GameObject_CallbackId_6;
      Relay_In_38();
   }
   
   /// <summary>
   /// Marks Stop as handled so later Stops are ignored, then runs the stop log and callback.
   /// </summary>
   void Relay_True_8()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_8.True( out logic_uScriptAct_SetBool_Target_8 );
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_8;
      //uScriptAct_SetBool start
      if ( logic_uScriptAct_SetBool_uScriptAct_SetBool_8.Out == true )
      {
         Relay_In_5();
      }
   }
   
   /// <summary>
   /// Clears the flag, then follows the same log-and-callback chain as Relay_True_8.
   /// </summary>
   void Relay_False_8()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_8.False( out logic_uScriptAct_SetBool_Target_8 );
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_8;
      //uScriptAct_SetBool start
      if ( logic_uScriptAct_SetBool_uScriptAct_SetBool_8.Out == true )
      {
         Relay_In_5();
      }
   }
   
   /// <summary>
   /// Writes the current lerped position to the camera. Example: Target_10 starts with length 0; on
   /// the first call 0 &lt;= 0 resizes it to 1, and later calls just overwrite slot 0 with local_9.
   /// </summary>
   void Relay_In_10()
   {
      {
         int index = 0;
         if (local_9_UnityEngine_GameObject_previous != local_9_UnityEngine_GameObject)
         {
            local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
         }
         if(logic_uScriptAct_SetGameObjectPosition_Target_10.Length <= index){Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectPosition_Target_10, index + 1);}
         logic_uScriptAct_SetGameObjectPosition_Target_10[index++] = local_9_UnityEngine_GameObject;
      }
      // local_16 must already hold the latest lerp value; both Begin_11 and Driven_11 set it
      // before calling here.
      logic_uScriptAct_SetGameObjectPosition_Position_10 = local_16_UnityEngine_Vector3;
      logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_10.In(logic_uScriptAct_SetGameObjectPosition_Target_10, logic_uScriptAct_SetGameObjectPosition_Position_10, logic_uScriptAct_SetGameObjectPosition_AsOffset_10);
   }
   
   /// <summary>
   /// Starts the position lerp from the camera's captured world position to local_Camera_Position.
   /// It sets the driven flag so Update keeps stepping it, applies the first value at once, and
   /// starts the delay if the lerp already reports Finished.
   /// </summary>
   void Relay_Begin_11()
   {
      logic_uScript_LerpVector3_startValue_11 = local_13_UnityEngine_Vector3;
      logic_uScript_LerpVector3_endValue_11 = local_Camera_Position_UnityEngine_Vector3;
      logic_uScript_LerpVector3_uScript_LerpVector3_11.Begin( logic_uScript_LerpVector3_startValue_11 , logic_uScript_LerpVector3_endValue_11 , logic_uScript_LerpVector3_delta_11 , logic_uScript_LerpVector3_accuracy_11 , logic_uScript_LerpVector3_loopType_11 , logic_uScript_LerpVector3_loopDelay_11 , logic_uScript_LerpVector3_loopCount_11 , out logic_uScript_LerpVector3_currentValue_11 );
      logic_uScript_LerpVector3_Driven_11 = true;
      local_16_UnityEngine_Vector3 = logic_uScript_LerpVector3_currentValue_11;
      if ( logic_uScript_LerpVector3_uScript_LerpVector3_11.Interpolating == true )
      {
         Relay_In_10();
      }
      if ( logic_uScript_LerpVector3_uScript_LerpVector3_11.Finished == true )
      {
         Relay_In_12();
      }
   }
   
   /// <summary>
   /// Per-frame step of the position lerp. The start and end fields are reassigned, but Driven
   /// takes only the out value. While the node reports driven it applies the new position, and on
   /// Finished it starts the delay.
   /// </summary>
   void Relay_Driven_11()
   {
      logic_uScript_LerpVector3_startValue_11 = local_13_UnityEngine_Vector3;
      logic_uScript_LerpVector3_endValue_11 = local_Camera_Position_UnityEngine_Vector3;
      logic_uScript_LerpVector3_Driven_11 = logic_uScript_LerpVector3_uScript_LerpVector3_11.Driven(out logic_uScript_LerpVector3_currentValue_11);
      if (logic_uScript_LerpVector3_Driven_11)
      {
         local_16_UnityEngine_Vector3 = logic_uScript_LerpVector3_currentValue_11;
         if ( logic_uScript_LerpVector3_uScript_LerpVector3_11.Interpolating == true )
         {
            Relay_In_10();
         }
         if ( logic_uScript_LerpVector3_uScript_LerpVector3_11.Finished == true )
         {
            Relay_In_12();
         }
      }
   }
   
   /// <summary>
   /// Starts the 3-unit delay and sets its driven flag so Update polls it. If AfterDelay is already
   /// true on this call, the callback fires at once; the Immediate output is not checked.
   /// </summary>
   void Relay_In_12()
   {
      logic_uScriptAct_Delay_uScriptAct_Delay_12.In( logic_uScriptAct_Delay_Duration_12 );
      logic_uScriptAct_Delay_DrivenDelay_12 = true;
      //uScriptAct_Delay start
      if ( logic_uScriptAct_Delay_uScriptAct_Delay_12.AfterDelay == true )
      {
         Relay_In_34();
      }
   }
   
   /// <summary>
   /// Fires the callback only when the delay reports AfterDelay and DrivenDelay still returned true
   /// on this step; the returned value also becomes the new polling flag.
   /// </summary>
   void Relay_DrivenDelay_12()
   {
      logic_uScriptAct_Delay_DrivenDelay_12 = logic_uScriptAct_Delay_uScriptAct_Delay_12.DrivenDelay();
      if ( logic_uScriptAct_Delay_uScriptAct_Delay_12.AfterDelay == true && logic_uScriptAct_Delay_DrivenDelay_12 == true )
      {
         Relay_In_34();
      }
   }
   
   /// <summary>
   /// Captures the camera's world position and Euler angles as lerp start points. All three lerps
   /// begin in this same call, in order position, rotation, field of view, so local_13 and local_17
   /// must be set first.
   /// </summary>
   void Relay_In_14()
   {
      if (local_9_UnityEngine_GameObject_previous != local_9_UnityEngine_GameObject)
      {
         local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
      }
      logic_uScriptAct_GetPositionAndRotation_Target_14 = local_9_UnityEngine_GameObject;
      logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_14.In(logic_uScriptAct_GetPositionAndRotation_Target_14, logic_uScriptAct_GetPositionAndRotation_GetLocal_14, out logic_uScriptAct_GetPositionAndRotation_Position_14, out logic_uScriptAct_GetPositionAndRotation_Rotation_14, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_14, out logic_uScriptAct_GetPositionAndRotation_Forward_14, out logic_uScriptAct_GetPositionAndRotation_Up_14, out logic_uScriptAct_GetPositionAndRotation_Right_14);
      local_13_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_14;
      local_17_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_EulerAngles_14;
      //uScriptAct_GetPositionAndRotation start
      if ( logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_14.Out == true )
      {
         Relay_Begin_11();
         Relay_Begin_21();
         Relay_Begin_27();
      }
   }
   
   /// <summary>
   /// Resolves the camera by tag. local_9 takes the first match (or whatever the node returns when
   /// none), but the chain continues only when GameObjectsFound is true.
   /// </summary>
   void Relay_In_15()
   {
      logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_15.In(logic_uScriptAct_GetGameObjectsByTag_Tag_15, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_15, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_15, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_15);
      local_9_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_15;
      if (local_9_UnityEngine_GameObject_previous != local_9_UnityEngine_GameObject)
      {
         local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
      }
      //uScriptAct_GetGameObjectsByTag start
      if ( logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_15.GameObjectsFound == true )
      {
         Relay_In_14();
      }
   }
   
   /// <summary>
   /// Starts the rotation lerp from the captured Euler angles to local_Camera_Rotation. There is no
   /// Finished branch, so rotation completion never triggers the callback; only the position lerp
   /// does.
   /// </summary>
   void Relay_Begin_21()
   {
      logic_uScript_LerpVector3_startValue_21 = local_17_UnityEngine_Vector3;
      logic_uScript_LerpVector3_endValue_21 = local_Camera_Rotation_UnityEngine_Vector3;
      logic_uScript_LerpVector3_uScript_LerpVector3_21.Begin( logic_uScript_LerpVector3_startValue_21 , logic_uScript_LerpVector3_endValue_21 , logic_uScript_LerpVector3_delta_21 , logic_uScript_LerpVector3_accuracy_21 , logic_uScript_LerpVector3_loopType_21 , logic_uScript_LerpVector3_loopDelay_21 , logic_uScript_LerpVector3_loopCount_21 , out logic_uScript_LerpVector3_currentValue_21 );
      logic_uScript_LerpVector3_Driven_21 = true;
      local_20_UnityEngine_Vector3 = logic_uScript_LerpVector3_currentValue_21;
      if ( logic_uScript_LerpVector3_uScript_LerpVector3_21.Interpolating == true )
      {
         Relay_In_23();
      }
   }
   
   /// <summary>
   /// Per-frame step of the rotation lerp; each interpolated value is split and applied through
   /// Relay_In_23.
   /// </summary>
   void Relay_Driven_21()
   {
      logic_uScript_LerpVector3_startValue_21 = local_17_UnityEngine_Vector3;
      logic_uScript_LerpVector3_endValue_21 = local_Camera_Rotation_UnityEngine_Vector3;
      logic_uScript_LerpVector3_Driven_21 = logic_uScript_LerpVector3_uScript_LerpVector3_21.Driven(out logic_uScript_LerpVector3_currentValue_21);
      if (logic_uScript_LerpVector3_Driven_21)
      {
         local_20_UnityEngine_Vector3 = logic_uScript_LerpVector3_currentValue_21;
         if ( logic_uScript_LerpVector3_uScript_LerpVector3_21.Interpolating == true )
         {
            Relay_In_23();
         }
      }
   }
   
   /// <summary>
   /// Applies the lerped X and Y to the camera. Example: local_24 = 15 and local_25 = 90 give Euler
   /// (15, 90, 0), since Z_Axis stays 0 with no preserve flag set.
   /// </summary>
   void Relay_In_22()
   {
      {
         int index = 0;
         if (local_9_UnityEngine_GameObject_previous != local_9_UnityEngine_GameObject)
         {
            local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
         }
         if(logic_uScriptAct_SetGameObjectEulerAngles_Target_22.Length <= index){Array.Resize<GameObject>(ref logic_uScriptAct_SetGameObjectEulerAngles_Target_22, index + 1);}
         logic_uScriptAct_SetGameObjectEulerAngles_Target_22[index++] = local_9_UnityEngine_GameObject;
      }
      logic_uScriptAct_SetGameObjectEulerAngles_X_Axis_22 = local_24_System_Single;
      logic_uScriptAct_SetGameObjectEulerAngles_Y_Axis_22 = local_25_System_Single;
      logic_uScriptAct_SetGameObjectEulerAngles_uScriptAct_SetGameObjectEulerAngles_22.In(logic_uScriptAct_SetGameObjectEulerAngles_Target_22, logic_uScriptAct_SetGameObjectEulerAngles_X_Axis_22, logic_uScriptAct_SetGameObjectEulerAngles_PreserveX_Axis_22, logic_uScriptAct_SetGameObjectEulerAngles_Y_Axis_22, logic_uScriptAct_SetGameObjectEulerAngles_PreserveY_Axis_22, logic_uScriptAct_SetGameObjectEulerAngles_Z_Axis_22, logic_uScriptAct_SetGameObjectEulerAngles_PreserveZ_Axis_22);
   }
   
   /// <summary>
   /// Splits the lerped rotation into X and Y only; Z is read but dropped, then Relay_In_22 applies
   /// the two angles.
   /// </summary>
   void Relay_In_23()
   {
      logic_uScriptAct_GetComponentsVector3_InputVector3_23 = local_20_UnityEngine_Vector3;
      logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_23.In(logic_uScriptAct_GetComponentsVector3_InputVector3_23, out logic_uScriptAct_GetComponentsVector3_X_23, out logic_uScriptAct_GetComponentsVector3_Y_23, out logic_uScriptAct_GetComponentsVector3_Z_23);
      local_24_System_Single = logic_uScriptAct_GetComponentsVector3_X_23;
      local_25_System_Single = logic_uScriptAct_GetComponentsVector3_Y_23;
      //uScriptAct_GetComponentsVector3 start
      if ( logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_23.Out == true )
      {
         Relay_In_22();
      }
   }
   
   /// <summary>
   /// Removes "Tutorial_Fly_01_Component" from the master with zero delay, which ends this graph's
   /// work for good.
   /// </summary>
   void Relay_In_26()
   {
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_26.In(logic_uScriptAct_DestroyComponent_Target_26, logic_uScriptAct_DestroyComponent_ComponentName_26, logic_uScriptAct_DestroyComponent_DelayTime_26);
   }
   
   /// <summary>
   /// Starts the fov lerp from the camera's current fov (via instance 31) toward 53. Example: a
   /// current fov of 60 gives a lerp from 60 to 53, with each step written back through
   /// Relay_In_28.
   /// </summary>
   void Relay_Begin_27()
   {
      logic_uScript_LerpFloat_startValue_27 = property_fov_Detox_ScriptEditor_Parameter_fov_31_Get_Refresh();
      logic_uScript_LerpFloat_uScript_LerpFloat_27.Begin( logic_uScript_LerpFloat_startValue_27 , logic_uScript_LerpFloat_endValue_27 , logic_uScript_LerpFloat_delta_27 , logic_uScript_LerpFloat_accuracy_27 , logic_uScript_LerpFloat_loopType_27 , logic_uScript_LerpFloat_loopDelay_27 , logic_uScript_LerpFloat_loopCount_27 , out logic_uScript_LerpFloat_currentValue_27 );
      logic_uScript_LerpFloat_Driven_27 = true;
      local_29_System_Single = logic_uScript_LerpFloat_currentValue_27;
      if ( logic_uScript_LerpFloat_uScript_LerpFloat_27.Interpolating == true )
      {
         Relay_In_28();
      }
   }
   
   /// <summary>
   /// Per-frame step of the fov lerp. The start value is re-read from the camera, but Driven takes
   /// only the out value. Each new value is pushed to the camera while the lerp interpolates.
   /// </summary>
   void Relay_Driven_27()
   {
      logic_uScript_LerpFloat_startValue_27 = property_fov_Detox_ScriptEditor_Parameter_fov_31_Get_Refresh();
      logic_uScript_LerpFloat_Driven_27 = logic_uScript_LerpFloat_uScript_LerpFloat_27.Driven(out logic_uScript_LerpFloat_currentValue_27);
      if (logic_uScript_LerpFloat_Driven_27)
      {
         local_29_System_Single = logic_uScript_LerpFloat_currentValue_27;
         if ( logic_uScript_LerpFloat_uScript_LerpFloat_27.Interpolating == true )
         {
            Relay_In_28();
         }
      }
   }
   
   /// <summary>
   /// Copies the lerped fov into the fov_30 field, then writes it to instance 30's Camera; the
   /// order matters because the setter reads that field.
   /// </summary>
   void Relay_In_28()
   {
      logic_uScriptAct_SetFloat_Value_28 = local_29_System_Single;
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_28.In(logic_uScriptAct_SetFloat_Value_28, out logic_uScriptAct_SetFloat_Target_28);
      property_fov_Detox_ScriptEditor_Parameter_fov_30 = logic_uScriptAct_SetFloat_Target_28;
      property_fov_Detox_ScriptEditor_Parameter_fov_30_Set_Refresh();
   }
   
   /// <summary>
   /// The toggle outputs wired in Awake end here with no further action.
   /// </summary>
   void Relay_OnOut_32()
   {
   }
   
   void Relay_OffOut_32()
   {
   }
   
   void Relay_ToggleOut_32()
   {
   }
   
   /// <summary>
   /// Switches the named component on for the targets in slot 0 (LatestMaster from Start).
   /// </summary>
   void Relay_TurnOn_32()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.TurnOn(logic_uScriptAct_ToggleComponent_Target_32, logic_uScriptAct_ToggleComponent_ComponentName_32);
   }
   
   /// <summary>
   /// Used by Pause to switch the named component off on the master.
   /// </summary>
   void Relay_TurnOff_32()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.TurnOff(logic_uScriptAct_ToggleComponent_Target_32, logic_uScriptAct_ToggleComponent_ComponentName_32);
   }
   
   void Relay_Toggle_32()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_32.Toggle(logic_uScriptAct_ToggleComponent_Target_32, logic_uScriptAct_ToggleComponent_ComponentName_32);
   }
   
   void Relay_OnOut_33()
   {
   }
   
   void Relay_OffOut_33()
   {
   }
   
   void Relay_ToggleOut_33()
   {
   }
   
   /// <summary>
   /// Used by Resume to switch the named component back on.
   /// </summary>
   void Relay_TurnOn_33()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.TurnOn(logic_uScriptAct_ToggleComponent_Target_33, logic_uScriptAct_ToggleComponent_ComponentName_33);
   }
   
   void Relay_TurnOff_33()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.TurnOff(logic_uScriptAct_ToggleComponent_Target_33, logic_uScriptAct_ToggleComponent_ComponentName_33);
   }
   
   void Relay_Toggle_33()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_33.Toggle(logic_uScriptAct_ToggleComponent_Target_33, logic_uScriptAct_ToggleComponent_ComponentName_33);
   }
   
   /// <summary>
   /// Fires the provider callback registered at Play (local_0), reached both from the finished
   /// delay and from the first Stop. On Out it destroys the component.
   /// </summary>
   void Relay_In_34()
   {
      logic_uScript_ScriptProviderCallback_callbackId_34 = local_0_System_Int32;
      logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_34.In(logic_uScript_ScriptProviderCallback_callbackId_34, logic_uScript_ScriptProviderCallback_clearAfterExecuting_34);
      //uScript_ScriptProviderCallback start
      if ( logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_34.Out == true )
      {
         Relay_In_26();
      }
   }
   
   /// <summary>
   /// Play branch: when the name matches, stores the callback id first (Relay_In_40), then
   /// registers the handler and starts the flight (Relay_In_42). That order lets local_0 be set
   /// before anything can reach the callback.
   /// </summary>
   void Relay_In_35()
   {
      logic_uScriptCon_CompareString_A_35 = local_2_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_35.In(logic_uScriptCon_CompareString_A_35, logic_uScriptCon_CompareString_B_35);
      //uScriptCon_CompareString start
      if ( logic_uScriptCon_CompareString_uScriptCon_CompareString_35.Same == true )
      {
         Relay_In_40();
         Relay_In_42();
      }
   }
   
   /// <summary>
   /// Pause branch: acts only for the matching script name.
   /// </summary>
   void Relay_In_36()
   {
      logic_uScriptCon_CompareString_A_36 = local_2_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_36.In(logic_uScriptCon_CompareString_A_36, logic_uScriptCon_CompareString_B_36);
      //uScriptCon_CompareString start
      if ( logic_uScriptCon_CompareString_uScriptCon_CompareString_36.Same == true )
      {
         Relay_In_3();
      }
   }
   
   /// <summary>
   /// Resume branch: acts only for the matching script name.
   /// </summary>
   void Relay_In_37()
   {
      logic_uScriptCon_CompareString_A_37 = local_2_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_37.In(logic_uScriptCon_CompareString_A_37, logic_uScriptCon_CompareString_B_37);
      //uScriptCon_CompareString start
      if ( logic_uScriptCon_CompareString_uScriptCon_CompareString_37.Same == true )
      {
         Relay_In_4();
      }
   }
   
   /// <summary>
   /// Stop branch: acts only for the matching name, then goes through the once-only check in
   /// Relay_In_41.
   /// </summary>
   void Relay_In_38()
   {
      logic_uScriptCon_CompareString_A_38 = local_2_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_38.In(logic_uScriptCon_CompareString_A_38, logic_uScriptCon_CompareString_B_38);
      //uScriptCon_CompareString start
      if ( logic_uScriptCon_CompareString_uScriptCon_CompareString_38.Same == true )
      {
         Relay_In_41();
      }
   }
   
   /// <summary>
   /// Keeps the Play event's callback id in local_0 for the later completion callback.
   /// </summary>
   void Relay_In_40()
   {
      logic_uScriptAct_SetInt_Value_40 = local_39_System_Int32;
      logic_uScriptAct_SetInt_uScriptAct_SetInt_40.In(logic_uScriptAct_SetInt_Value_40, out logic_uScriptAct_SetInt_Target_40);
      local_0_System_Int32 = logic_uScriptAct_SetInt_Target_40;
   }
   
   /// <summary>
   /// Lets Stop proceed only on the first matching Stop; once local_Stop is true the False output
   /// stays off.
   /// </summary>
   void Relay_In_41()
   {
      logic_uScriptCon_CompareBool_Bool_41 = local_Stop_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_41.In(logic_uScriptCon_CompareBool_Bool_41);
      //uScriptCon_CompareBool start
      if ( logic_uScriptCon_CompareBool_uScriptCon_CompareBool_41.False == true )
      {
         Relay_True_8();
      }
   }
   
   /// <summary>
   /// Registers the Play event's callback id with the provider handler; on Out the "Play" log and
   /// camera lookup follow.
   /// </summary>
   void Relay_In_42()
   {
      logic_uScript_ScriptProviderRegisterHandler_callbackId_42 = local_39_System_Int32;
      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_42.In(logic_uScript_ScriptProviderRegisterHandler_callbackId_42);
      //uScript_ScriptProviderRegisterHandler start
      if ( logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_42.Out == true )
      {
         Relay_In_1();
      }
   }
}
