/*
 * Runs a one-shot rebuild effect on the object this graph belongs to, started by the owner's
 * uScript_Global start event. It finds the owner's descendants tagged BuildFX, creates a BuildGlow
 * object at the owner's world position, and for each tagged child makes a copy offset by -60 on Y,
 * copies the child's global scale to it and attaches it to BuildGlow. It then destroys
 * 'work'-tagged descendants of BuildGlow, applies a glow material, an animation clip and a
 * SetPosition step, plays the glow animation, and spawns the RebuildB_FX prefab at the owner.
 * Delays polled from Update later destroy BuildGlow and the prefab, and a polling null check on
 * the prefab removes RebuildFX_B_Owner_Component and uScript_Global from the owner. Every step is
 * a Relay_ method that fills one action's parameter fields, calls its In, and forwards control by
 * that action's output flags, so the fields below are the shared state passed between steps.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
[NodePath("Graphs")]
[FriendlyName("", "")]
[System.Serializable]
public class RebuildFX_B_Owner : uScriptLogic
{
/// <summary>
/// Set by SetParent and copied into owner_Connection_15 by SyncUnityHooks during Start; SetParent
/// must come first or the owner stays null.
/// </summary>
private UnityEngine.GameObject parentGameObject;
private uScript_GUI thisScriptsOnGuiListener;
/// <summary>
/// The spawned RebuildB_FX instance, written by Relay_In_7 and again by the FinishedSpawning
/// handler; Relay_In_23, Relay_In_6, Relay_In_28, Relay_In_5 and the Relay_In_30 poll all read it.
/// </summary>
private UnityEngine.GameObject local_0_UnityEngine_GameObject = default(UnityEngine.GameObject);
/// <summary>
/// Each _previous field is copied from its partner wherever the partner is read or written, so the
/// two stay equal after every step.
/// </summary>
private UnityEngine.GameObject local_0_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
/// <summary>
/// The BuildGlow object made in Relay_In_10. It is the parent for the copies, the root of the
/// 'work' search, and the target of the material, clip, SetPosition, animation and final destroy
/// steps.
/// </summary>
private UnityEngine.GameObject local_11_UnityEngine_GameObject = default(UnityEngine.GameObject);
private UnityEngine.GameObject local_11_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
/// <summary>
/// The BuildFX child that loop 14 is currently visiting; Relay_In_34 reads its scale and
/// Relay_In_32 copies it.
/// </summary>
private UnityEngine.GameObject local_12_UnityEngine_GameObject = default(UnityEngine.GameObject);
private UnityEngine.GameObject local_12_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
/// <summary>
/// The newest copy made by Relay_In_32. Relay_In_36 scales it and Relay_In_13 attaches it, so each
/// copy must be handled before the next iteration overwrites this field.
/// </summary>
private UnityEngine.GameObject local_Duplicate_UnityEngine_GameObject = default(UnityEngine.GameObject);
private UnityEngine.GameObject local_Duplicate_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
/// <summary>
/// The 'work'-tagged child that loop 39 is currently visiting; Relay_In_41 destroys it.
/// </summary>
private UnityEngine.GameObject local_40_UnityEngine_GameObject = default(UnityEngine.GameObject);
private UnityEngine.GameObject local_40_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
/// <summary>
/// All BuildFX-tagged descendants of the owner, found by Relay_In_8. Relay_In_14 and
/// Relay_Driven_14 copy it into the loop's list, so replacing this array while the loop runs
/// changes what the loop sees on the next frame.
/// </summary>
private UnityEngine.GameObject[] local_9_UnityEngine_GameObjectArray = new UnityEngine.GameObject[]{};
/// <summary>
/// The owner object. It is null until the first SyncUnityHooks, and every step aimed at the owner
/// (tag search, position, spawn point, component removal) reads it at call time.
/// </summary>
private UnityEngine.GameObject owner_Connection_15 = default(UnityEngine.GameObject);

//pointer to script instanced logic
private uScriptAct_PlayAnimationNameRecursively logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1 = new uScriptAct_PlayAnimationNameRecursively( );
private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimationNameRecursively_Target_1 = new UnityEngine.GameObject[] {};
/// <summary>
/// Name played on BuildGlow by Relay_In_1; the clip itself is assigned from the path in the
/// animationClipPath field by Relay_In_2 just before.
/// </summary>
private System.String logic_uScriptAct_PlayAnimationNameRecursively_Animation_1 = "GlowAnimation_2";
private System.Single logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1 = (float)1;
private UnityEngine.WrapMode logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1 = UnityEngine.WrapMode.Default;
/// <summary>
/// Passed as true, so playing the glow also stops other animations on BuildGlow; the prefab step
/// below passes false.
/// </summary>
private System.Boolean logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1 = (bool)true;
private System.Boolean logic_uScriptAct_PlayAnimationNameRecursively_Out_1 = true;
private uScriptAct_AssignAnimationClip logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2 = new uScriptAct_AssignAnimationClip( );
private UnityEngine.GameObject[] logic_uScriptAct_AssignAnimationClip_Target_2 = new UnityEngine.GameObject[] {};
private System.String logic_uScriptAct_AssignAnimationClip_animationClipPath_2 = "Prefabs/ExtensionB/GlowAnimation_2";
/// <summary>
/// Passed unchanged into AssignAnimationClip together with the clip path.
/// </summary>
private System.Boolean logic_uScriptAct_AssignAnimationClip_ismat_2 = (bool)true;
private System.Boolean logic_uScriptAct_AssignAnimationClip_Out_2 = true;
private uScriptAct_AssignMaterialMeshRenderer logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3 = new uScriptAct_AssignMaterialMeshRenderer( );
private UnityEngine.GameObject[] logic_uScriptAct_AssignMaterialMeshRenderer_Target_3 = new UnityEngine.GameObject[] {};
/// <summary>
/// Resource path of the material applied to BuildGlow in Relay_In_3, on material channel 0.
/// </summary>
private System.String logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3 = "Prefabs/ExtensionB/BuildB_Glow";
private System.Int32 logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3 = (int)0;
private System.Boolean logic_uScriptAct_AssignMaterialMeshRenderer_Out_3 = true;
private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_4 = new uScriptAct_Destroy( );
private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_4 = new UnityEngine.GameObject[] {};
private System.Single logic_uScriptAct_Destroy_DelayTime_4 = (float)0;
private System.Boolean logic_uScriptAct_Destroy_Out_4 = true;
private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_5 = new uScriptAct_Destroy( );
private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_5 = new UnityEngine.GameObject[] {};
private System.Single logic_uScriptAct_Destroy_DelayTime_5 = (float)0;
private System.Boolean logic_uScriptAct_Destroy_Out_5 = true;
private uScriptAct_PlayAllAnimationsRecursively logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6 = new uScriptAct_PlayAllAnimationsRecursively( );
private UnityEngine.GameObject[] logic_uScriptAct_PlayAllAnimationsRecursively_Target_6 = new UnityEngine.GameObject[] {};
/// <summary>
/// The prefab's animations are played with ignoreBase true, speed 1 and WrapMode.Once, without
/// stopping others.
/// </summary>
private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_6 = (bool)true;
private System.Single logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_6 = (float)1;
private UnityEngine.WrapMode logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_6 = UnityEngine.WrapMode.Once;
private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_6 = (bool)false;
private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_Out_6 = true;
private uScriptAct_SpawnPrefab logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7 = new uScriptAct_SpawnPrefab( );
/// <summary>
/// The prefab is named here and loaded from the resource folder in the next field; the spawn point
/// is filled with the owner just before each call.
/// </summary>
private System.String logic_uScriptAct_SpawnPrefab_PrefabName_7 = "RebuildB_FX";
private System.String logic_uScriptAct_SpawnPrefab_ResourcePath_7 = "Prefabs\\ExtensionB";
private UnityEngine.GameObject logic_uScriptAct_SpawnPrefab_SpawnPoint_7 = default(UnityEngine.GameObject);
private System.String logic_uScriptAct_SpawnPrefab_SpawnedName_7 = "";
/// <summary>
/// Zero offset, so the prefab is requested at the spawn point itself.
/// </summary>
private UnityEngine.Vector3 logic_uScriptAct_SpawnPrefab_LocationOffset_7 = new Vector3( (float)0, (float)0, (float)0 );
private System.Boolean logic_uScriptAct_SpawnPrefab_Immediate_7 = true;
private UnityEngine.GameObject logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7 = default(UnityEngine.GameObject);
private System.Int32 logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_7 = (int)0;
private uScriptAct_GetChildrenByTag logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8 = new uScriptAct_GetChildrenByTag( );
private UnityEngine.GameObject logic_uScriptAct_GetChildrenByTag_Target_8 = default(UnityEngine.GameObject);
/// <summary>
/// Tag searched recursively under the owner by Relay_In_8; if nothing matches, the whole effect
/// stops there.
/// </summary>
private System.String logic_uScriptAct_GetChildrenByTag_Tag_8 = "BuildFX";
private uScriptAct_GetChildrenByTag.SearchType logic_uScriptAct_GetChildrenByTag_SearchMethod_8 = default(uScriptAct_GetChildrenByTag.SearchType);
private System.Boolean logic_uScriptAct_GetChildrenByTag_recursive_8 = (bool)true;
private UnityEngine.GameObject logic_uScriptAct_GetChildrenByTag_FirstChild_8 = default(UnityEngine.GameObject);
private UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByTag_Children_8 = {};
private System.Int32 logic_uScriptAct_GetChildrenByTag_ChildrenCount_8 = (int)0;
private System.Boolean logic_uScriptAct_GetChildrenByTag_Out_8 = true;
private System.Boolean logic_uScriptAct_GetChildrenByTag_ChildrenFound_8 = true;
private System.Boolean logic_uScriptAct_GetChildrenByTag_ChildrenNotFound_8 = true;
private uScriptAct_CreateGameObject logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10 = new uScriptAct_CreateGameObject( );
/// <summary>
/// Name given to the created object; its location comes from local_18 when Relay_In_10 runs.
/// </summary>
private System.String logic_uScriptAct_CreateGameObject_Name_10 = "BuildGlow";
private UnityEngine.GameObject logic_uScriptAct_CreateGameObject_newGameObject_10 = default(UnityEngine.GameObject);
private UnityEngine.Vector3 logic_uScriptAct_CreateGameObject_Location_10 = default(UnityEngine.Vector3);
private System.Boolean logic_uScriptAct_CreateGameObject_Out_10 = true;
private uScriptAct_AttachToGameObject logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_13 = new uScriptAct_AttachToGameObject( );
private UnityEngine.GameObject logic_uScriptAct_AttachToGameObject_Target_13 = default(UnityEngine.GameObject);
private UnityEngine.GameObject logic_uScriptAct_AttachToGameObject_Attachment_13 = default(UnityEngine.GameObject);
/// <summary>
/// Both Use flags are false, so the offset and rotation vectors are passed but marked as not in
/// use.
/// </summary>
private System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeOffset_13 = (bool)false;
private UnityEngine.Vector3 logic_uScriptAct_AttachToGameObject_RelativeOffset_13 = new Vector3( (float)0, (float)0, (float)0 );
private System.Boolean logic_uScriptAct_AttachToGameObject_UseRelativeRotation_13 = (bool)false;
private UnityEngine.Vector3 logic_uScriptAct_AttachToGameObject_RelativeRotation_13 = new Vector3( (float)0, (float)0, (float)0 );
private System.Boolean logic_uScriptAct_AttachToGameObject_Out_13 = true;
private uScriptAct_ForEachListGameObjectAuto logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14 = new uScriptAct_ForEachListGameObjectAuto( );
private UnityEngine.GameObject[] logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14 = new UnityEngine.GameObject[] {};
/// <summary>
/// The loop action's Immediate flag is never passed to In or Driven in this class.
/// </summary>
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Immediate_14 = true;
private UnityEngine.GameObject logic_uScriptAct_ForEachListGameObjectAuto_go_14 = default(UnityEngine.GameObject);
/// <summary>
/// Set true by Relay_In_14 so Update calls Relay_Driven_14 every frame; each call replaces it with
/// the result of Driven(), and polling stops once that returns false.
/// </summary>
private bool logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = false;
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Done_14 = true;
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Iteration_14 = true;
private uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17 = new uScriptAct_GetPositionAndRotation( );
private UnityEngine.GameObject logic_uScriptAct_GetPositionAndRotation_Target_17 = default(UnityEngine.GameObject);
/// <summary>
/// False asks for world-space values, so local_18 receives the owner's world position.
/// </summary>
private System.Boolean logic_uScriptAct_GetPositionAndRotation_GetLocal_17 = (bool)false;
private UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Position_17 = new Vector3( (float)0, (float)0, (float)0 );
private UnityEngine.Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_17 = new Quaternion( );
private UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_17 = new Vector3( (float)0, (float)0, (float)0 );
private UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_17 = new Vector3( (float)0, (float)0, (float)0 );
private UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Up_17 = new Vector3( (float)0, (float)0, (float)0 );
private UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Right_17 = new Vector3( (float)0, (float)0, (float)0 );
private System.Boolean logic_uScriptAct_GetPositionAndRotation_Out_17 = true;
/// <summary>
/// Owner's world position from Relay_In_17, used as the location of BuildGlow.
/// </summary>
private UnityEngine.Vector3 local_18_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
private SetPosition logic_SetPosition_SetPosition_19 = new SetPosition();
/// <summary>
/// One-element value array passed to SetPosition with BuildGlow as both the Set and Get object. The
/// number 60 here has the same magnitude as the -60 Y offset used for the copies.
/// </summary>
private System.Single[] logic_SetPosition_Value_19 = new System.Single[] { (System.Single)(float)60 };
private UnityEngine.GameObject[] logic_SetPosition_Set_Position_19 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_SetPosition_Get_Position_19 = default(UnityEngine.GameObject);
private System.Boolean logic_SetPosition_Out_19 = true;
private uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_20 = new uScriptAct_DestroyComponent( );
private UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_20 = new UnityEngine.GameObject[] {};
/// <summary>
/// Component name removed from the owner once the prefab reference reads null.
/// </summary>
private System.String[] logic_uScriptAct_DestroyComponent_ComponentName_20 = new System.String[] { (System.String)"RebuildFX_B_Owner_Component" };
private System.Single logic_uScriptAct_DestroyComponent_DelayTime_20 = (float)0;
private System.Boolean logic_uScriptAct_DestroyComponent_Out_20 = true;
private uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_21 = new uScriptAct_DestroyComponent( );
private UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_21 = new UnityEngine.GameObject[] {};
/// <summary>
/// Removes the uScript_Global that SyncUnityHooks found or added and subscribed to.
/// </summary>
private System.String[] logic_uScriptAct_DestroyComponent_ComponentName_21 = new System.String[] { (System.String)"uScript_Global" };
private System.Single logic_uScriptAct_DestroyComponent_DelayTime_21 = (float)0;
private System.Boolean logic_uScriptAct_DestroyComponent_Out_21 = true;
private IsNullDestroy logic_IsNullDestroy_IsNullDestroy_22 = new IsNullDestroy();
/// <summary>
/// The Destroy arrays of all five IsNullDestroy calls start empty and are never filled here; each
/// call passes one object plus its empty array.
/// </summary>
private UnityEngine.GameObject[] logic_IsNullDestroy_Destroy_22 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_IsNullDestroy_GameObject_22 = default(UnityEngine.GameObject);
private System.Boolean logic_IsNullDestroy_Out_22 = true;
private IsNullDestroy logic_IsNullDestroy_IsNullDestroy_23 = new IsNullDestroy();
private UnityEngine.GameObject[] logic_IsNullDestroy_Destroy_23 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_IsNullDestroy_GameObject_23 = default(UnityEngine.GameObject);
private System.Boolean logic_IsNullDestroy_Out_23 = true;
private IsNullDestroy logic_IsNullDestroy_IsNullDestroy_24 = new IsNullDestroy();
private UnityEngine.GameObject[] logic_IsNullDestroy_Destroy_24 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_IsNullDestroy_GameObject_24 = default(UnityEngine.GameObject);
private System.Boolean logic_IsNullDestroy_Out_24 = true;
private IsNullDestroy logic_IsNullDestroy_IsNullDestroy_25 = new IsNullDestroy();
private UnityEngine.GameObject[] logic_IsNullDestroy_Destroy_25 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_IsNullDestroy_GameObject_25 = default(UnityEngine.GameObject);
private System.Boolean logic_IsNullDestroy_Out_25 = true;
private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_26 = new uScriptAct_Delay( );
/// <summary>
/// Wait after the glow animation starts before Relay_In_25 tears BuildGlow down and Relay_In_29
/// starts the null-check poll.
/// </summary>
private System.Single logic_uScriptAct_Delay_Duration_26 = (float)1.1;
private System.Boolean logic_uScriptAct_Delay_Immediate_26 = true;
private System.Boolean logic_uScriptAct_Delay_AfterDelay_26 = true;
/// <summary>
/// Each DrivenDelay flag is set true when its delay starts and is then refreshed by Update until
/// DrivenDelay() returns false.
/// </summary>
private bool logic_uScriptAct_Delay_DrivenDelay_26 = false;
private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_27 = new uScriptAct_Delay( );
/// <summary>
/// Wait after the prefab's animations start before the prefab is destroyed through Relay_In_28 and
/// Relay_In_5.
/// </summary>
private System.Single logic_uScriptAct_Delay_Duration_27 = (float)1.16;
private System.Boolean logic_uScriptAct_Delay_Immediate_27 = true;
private System.Boolean logic_uScriptAct_Delay_AfterDelay_27 = true;
private bool logic_uScriptAct_Delay_DrivenDelay_27 = false;
private IsNullDestroy logic_IsNullDestroy_IsNullDestroy_28 = new IsNullDestroy();
private UnityEngine.GameObject[] logic_IsNullDestroy_Destroy_28 = new UnityEngine.GameObject[]{};
private UnityEngine.GameObject logic_IsNullDestroy_GameObject_28 = default(UnityEngine.GameObject);
private System.Boolean logic_IsNullDestroy_Out_28 = true;
private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_29 = new uScriptAct_Delay( );
/// <summary>
/// Short wait before the first null check of the prefab.
/// </summary>
private System.Single logic_uScriptAct_Delay_Duration_29 = (float)0.1;
private System.Boolean logic_uScriptAct_Delay_Immediate_29 = true;
private System.Boolean logic_uScriptAct_Delay_AfterDelay_29 = true;
private bool logic_uScriptAct_Delay_DrivenDelay_29 = false;
private uScriptAct_IsNull logic_uScriptAct_IsNull_uScriptAct_IsNull_30 = new uScriptAct_IsNull( );
private UnityEngine.GameObject logic_uScriptAct_IsNull_Target_30 = default(UnityEngine.GameObject);
private System.Boolean logic_uScriptAct_IsNull_Out_30 = true;
private System.Boolean logic_uScriptAct_IsNull_Null_30 = true;
private System.Boolean logic_uScriptAct_IsNull_Ok_30 = true;
private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_31 = new uScriptAct_Delay( );
/// <summary>
/// Interval between repeated null checks. With 0.05, a prefab destroyed just after a check is
/// detected on the next check, about 0.05 later plus frame timing.
/// </summary>
private System.Single logic_uScriptAct_Delay_Duration_31 = (float)0.05;
private System.Boolean logic_uScriptAct_Delay_Immediate_31 = true;
private System.Boolean logic_uScriptAct_Delay_AfterDelay_31 = true;
private bool logic_uScriptAct_Delay_DrivenDelay_31 = false;
private uScriptAct_DuplicateObject logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32 = new uScriptAct_DuplicateObject( );
private UnityEngine.GameObject logic_uScriptAct_DuplicateObject_ObjectPrototype_32 = default(UnityEngine.GameObject);
private System.String logic_uScriptAct_DuplicateObject_ResourcePath_32 = "";
private UnityEngine.GameObject logic_uScriptAct_DuplicateObject_SpawnPoint_32 = default(UnityEngine.GameObject);
private System.String logic_uScriptAct_DuplicateObject_SpawnedName_32 = "";
/// <summary>
/// Offset applied to each copy relative to its spawn point, the original BuildFX child; only Y is
/// non-zero.
/// </summary>
private UnityEngine.Vector3 logic_uScriptAct_DuplicateObject_LocationOffset_32 = new Vector3( (float)0, (float)-60, (float)0 );
private System.Boolean logic_uScriptAct_DuplicateObject_Immediate_32 = true;
private UnityEngine.GameObject logic_uScriptAct_DuplicateObject_SpawnedGameObject_32 = default(UnityEngine.GameObject);
private System.Int32 logic_uScriptAct_DuplicateObject_SpawnedInstancedID_32 = (int)0;
private uScriptAct_GetGameObjectGlobalScale logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_34 = new uScriptAct_GetGameObjectGlobalScale( );
private UnityEngine.GameObject logic_uScriptAct_GetGameObjectGlobalScale_Target_34 = default(UnityEngine.GameObject);
private UnityEngine.Vector3 logic_uScriptAct_GetGameObjectGlobalScale_Scale_34 = new Vector3( (float)0, (float)0, (float)0 );
private System.Boolean logic_uScriptAct_GetGameObjectGlobalScale_Out_34 = true;
private System.Single logic_uScriptAct_GetGameObjectGlobalScale_X_34 = (float)0;
private System.Single logic_uScriptAct_GetGameObjectGlobalScale_Y_34 = (float)0;
private System.Single logic_uScriptAct_GetGameObjectGlobalScale_Z_34 = (float)0;
/// <summary>
/// Global scale of the current BuildFX child, read in Relay_In_34 and applied to its copy in
/// Relay_In_36.
/// </summary>
private UnityEngine.Vector3 local_35_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
private uScriptAct_SetGameObjectScale logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36 = new uScriptAct_SetGameObjectScale( );
private UnityEngine.GameObject[] logic_uScriptAct_SetGameObjectScale_Target_36 = new UnityEngine.GameObject[] {};
private UnityEngine.Vector3 logic_uScriptAct_SetGameObjectScale_Scale_36 = default(UnityEngine.Vector3);
private System.Boolean logic_uScriptAct_SetGameObjectScale_Out_36 = true;
private uScriptAct_GetChildrenByTag logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_37 = new uScriptAct_GetChildrenByTag( );
private UnityEngine.GameObject logic_uScriptAct_GetChildrenByTag_Target_37 = default(UnityEngine.GameObject);
/// <summary>
/// Tag searched recursively under BuildGlow; each match is destroyed before the glow material is
/// applied.
/// </summary>
private System.String logic_uScriptAct_GetChildrenByTag_Tag_37 = "work";
private uScriptAct_GetChildrenByTag.SearchType logic_uScriptAct_GetChildrenByTag_SearchMethod_37 = default(uScriptAct_GetChildrenByTag.SearchType);
private System.Boolean logic_uScriptAct_GetChildrenByTag_recursive_37 = (bool)true;
private UnityEngine.GameObject logic_uScriptAct_GetChildrenByTag_FirstChild_37 = default(UnityEngine.GameObject);
private UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByTag_Children_37 = {};
private System.Int32 logic_uScriptAct_GetChildrenByTag_ChildrenCount_37 = (int)0;
private System.Boolean logic_uScriptAct_GetChildrenByTag_Out_37 = true;
private System.Boolean logic_uScriptAct_GetChildrenByTag_ChildrenFound_37 = true;
private System.Boolean logic_uScriptAct_GetChildrenByTag_ChildrenNotFound_37 = true;
/// <summary>
/// The 'work'-tagged descendants found by Relay_In_37, which loop 39 walks.
/// </summary>
private UnityEngine.GameObject[] local_38_UnityEngineGameObject_Array = { };
private uScriptAct_ForEachListGameObjectAuto logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39 = new uScriptAct_ForEachListGameObjectAuto( );
private UnityEngine.GameObject[] logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39 = new UnityEngine.GameObject[] {};
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Immediate_39 = true;
private UnityEngine.GameObject logic_uScriptAct_ForEachListGameObjectAuto_go_39 = default(UnityEngine.GameObject);
private bool logic_uScriptAct_ForEachListGameObjectAuto_Driven_39 = false;
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Done_39 = true;
private System.Boolean logic_uScriptAct_ForEachListGameObjectAuto_Iteration_39 = true;
private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_41 = new uScriptAct_Destroy( );
private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_41 = new UnityEngine.GameObject[] {};
private System.Single logic_uScriptAct_Destroy_DelayTime_41 = (float)0;
private System.Boolean logic_uScriptAct_Destroy_Out_41 = true;

    /// <summary>
    /// Called once from Start. It keeps the _previous fields in step with their partners and binds
    /// the owner. Because the owner is bound only while owner_Connection_15 is null, a second call
    /// would not add a second subscription.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        //local_0_UnityEngine_GameObject
		if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
        //local_11_UnityEngine_GameObject
		if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
        //local_12_UnityEngine_GameObject
		if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
		{
			{
				local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
			}
		}
        //local_Duplicate_UnityEngine_GameObject
		if ((local_Duplicate_UnityEngine_GameObject_previous != local_Duplicate_UnityEngine_GameObject))
		{
			{
				local_Duplicate_UnityEngine_GameObject_previous = local_Duplicate_UnityEngine_GameObject;
			}
		}
        //local_40_UnityEngine_GameObject
		if ((local_40_UnityEngine_GameObject_previous != local_40_UnityEngine_GameObject))
		{
			{
				local_40_UnityEngine_GameObject_previous = local_40_UnityEngine_GameObject;
			}
		}
		// If parentGameObject is still null here, the owner stays null and no start handler is
		// attached. Nothing else calls Instance_uScriptStart_16, so the effect never begins.
		if (null == owner_Connection_15)
		{
			{
				owner_Connection_15 = parentGameObject;
				if (null != owner_Connection_15)
				{
					// Reuses an existing uScript_Global when there is one and otherwise adds one,
					// so the owner always gets a start event source.
					uScript_Global component = owner_Connection_15.GetComponent<uScript_Global>();
					if (null == component)
					{
						component = owner_Connection_15.AddComponent<uScript_Global>();
					}
					if (null != component)
					{
						// This subscription is the only entry into the effect chain; its start
						// event leads to Relay_In_22.
						component.uScriptStart += Instance_uScriptStart_16;
					}
				}
			}
		}
    }

			
	/// <summary>
	/// Empty, so its calls from SyncUnityHooks and Update do nothing.
	/// </summary>
	void SyncEventListeners()
	{
	}

	/// <summary>
	/// Detaches the start handler, provided the owner and its uScript_Global can still be found
	/// when this runs.
	/// </summary>
	void UnregisterEventListeners()
	{
		if (null != owner_Connection_15)
		{
			uScript_Global component = owner_Connection_15.GetComponent<uScript_Global>();
			if (null != component)
			{
				component.uScriptStart -= Instance_uScriptStart_16;
			}
		}
	}
	
	/// <summary>
	/// Stores the owner and passes it to every action instance. It must run before Start, because
	/// SyncUnityHooks reads parentGameObject only then.
	/// </summary>
	public override void SetParent(GameObject g)
	{
        parentGameObject = g;
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.SetParent(g);
		logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.SetParent(g);
		logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.SetParent(g);
		logic_uScriptAct_Destroy_uScriptAct_Destroy_4.SetParent(g);
		logic_uScriptAct_Destroy_uScriptAct_Destroy_5.SetParent(g);
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.SetParent(g);
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.SetParent(g);
		logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8.SetParent(g);
		logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10.SetParent(g);
		logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_13.SetParent(g);
		logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.SetParent(g);
		logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17.SetParent(g);
logic_SetPosition_SetPosition_19.SetParent(g);
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_20.SetParent(g);
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_21.SetParent(g);
logic_IsNullDestroy_IsNullDestroy_22.SetParent(g);
logic_IsNullDestroy_IsNullDestroy_23.SetParent(g);
logic_IsNullDestroy_IsNullDestroy_24.SetParent(g);
logic_IsNullDestroy_IsNullDestroy_25.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_26.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_27.SetParent(g);
logic_IsNullDestroy_IsNullDestroy_28.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_29.SetParent(g);
		logic_uScriptAct_IsNull_uScriptAct_IsNull_30.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_31.SetParent(g);
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32.SetParent(g);
		logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_34.SetParent(g);
		logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.SetParent(g);
		logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_37.SetParent(g);
		logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.SetParent(g);
		logic_uScriptAct_Destroy_uScriptAct_Destroy_41.SetParent(g);
	}
	/// <summary>
	/// Subscribes to the completion events. The prefab and copy steps continue only through the
	/// FinishedSpawning handlers attached here, so removing them would stop those branches.
	/// </summary>
	public void Awake()
	{
			logic_SetPosition_SetPosition_19.Awake();
			logic_IsNullDestroy_IsNullDestroy_22.Awake();
			logic_IsNullDestroy_IsNullDestroy_23.Awake();
			logic_IsNullDestroy_IsNullDestroy_24.Awake();
			logic_IsNullDestroy_IsNullDestroy_25.Awake();
			logic_IsNullDestroy_IsNullDestroy_28.Awake();
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished += uScriptAct_PlayAnimationNameRecursively_Finished_1;
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Finished += uScriptAct_PlayAllAnimationsRecursively_Finished_6;
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.FinishedSpawning += uScriptAct_SpawnPrefab_FinishedSpawning_7;
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32.FinishedSpawning += uScriptAct_DuplicateObject_FinishedSpawning_32;
	}
	/// <summary>
	/// SyncUnityHooks runs before the helper Start calls, so the owner and its start event are
	/// bound first.
	/// </summary>
	public void Start()
	{
        //startup syncing for Unity event 'Hooks'
        SyncUnityHooks();
			logic_SetPosition_SetPosition_19.Start();
			logic_IsNullDestroy_IsNullDestroy_22.Start();
			logic_IsNullDestroy_IsNullDestroy_23.Start();
			logic_IsNullDestroy_IsNullDestroy_24.Start();
			logic_IsNullDestroy_IsNullDestroy_25.Start();
			logic_IsNullDestroy_IsNullDestroy_28.Start();
	}
	
	
	/// <summary>
	/// Ticks actions that have per-frame work, then polls each loop and delay whose driven flag is
	/// set. A relay reached this way can start another delay or loop that is then polled from the
	/// next frame.
	/// </summary>
	public void Update()
	{
        SyncEventListeners();

		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Update();
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Update();
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.Update();
			logic_SetPosition_SetPosition_19.Update();
			logic_IsNullDestroy_IsNullDestroy_22.Update();
			logic_IsNullDestroy_IsNullDestroy_23.Update();
			logic_IsNullDestroy_IsNullDestroy_24.Update();
			logic_IsNullDestroy_IsNullDestroy_25.Update();
			logic_IsNullDestroy_IsNullDestroy_28.Update();
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32.Update();

		
		// While loop 14 is active, its list is re-copied from local_9 and advanced here each
		// frame.
		if (logic_uScriptAct_ForEachListGameObjectAuto_Driven_14)
		{
			Relay_Driven_14();
		}

		// Each active delay is checked once per frame; its AfterDelay branch runs from here when
		// it has not already fired inside its In call.
		if (logic_uScriptAct_Delay_DrivenDelay_26)
		{
			Relay_DrivenDelay_26();
		}
		if (logic_uScriptAct_Delay_DrivenDelay_27)
		{
			Relay_DrivenDelay_27();
		}
		if (logic_uScriptAct_Delay_DrivenDelay_29)
		{
			Relay_DrivenDelay_29();
		}
		if (logic_uScriptAct_Delay_DrivenDelay_31)
		{
			Relay_DrivenDelay_31();
		}

		// Polls the 'work' cleanup loop in the same way as loop 14.
		if (logic_uScriptAct_ForEachListGameObjectAuto_Driven_39)
		{
			Relay_Driven_39();
		}
	}
	
	/// <summary>
	/// Reverses Awake and SyncUnityHooks: the start handler and the four completion handlers are
	/// removed so they cannot fire after destruction.
	/// </summary>
	public void OnDestroy()
	{
        UnregisterEventListeners();
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished -= uScriptAct_PlayAnimationNameRecursively_Finished_1;
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Finished -= uScriptAct_PlayAllAnimationsRecursively_Finished_6;
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.FinishedSpawning -= uScriptAct_SpawnPrefab_FinishedSpawning_7;
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32.FinishedSpawning -= uScriptAct_DuplicateObject_FinishedSpawning_32;
			logic_SetPosition_SetPosition_19.OnDestroy();
			logic_IsNullDestroy_IsNullDestroy_22.OnDestroy();
			logic_IsNullDestroy_IsNullDestroy_23.OnDestroy();
			logic_IsNullDestroy_IsNullDestroy_24.OnDestroy();
			logic_IsNullDestroy_IsNullDestroy_25.OnDestroy();
			logic_IsNullDestroy_IsNullDestroy_28.OnDestroy();
	}

	/// <summary>
	/// Adapts the uScript_Global start event to the relay that begins the chain.
	/// </summary>
	void Instance_uScriptStart_16(object o, System.EventArgs e)
	{
		Relay_uScriptStart_16();
	}

	/// <summary>
	/// Relay_Finished_1 is empty, so the end of the glow animation starts nothing; the chain
	/// continues from the action's Out inside Relay_In_1.
	/// </summary>
	void uScriptAct_PlayAnimationNameRecursively_Finished_1(object o, System.EventArgs e)
	{
		Relay_Finished_1();
	}

	/// <summary>
	/// Relay_Finished_6 is empty as well; the prefab's teardown is timed by the 1.16 delay after
	/// Out.
	/// </summary>
	void uScriptAct_PlayAllAnimationsRecursively_Finished_6(object o, System.EventArgs e)
	{
		Relay_Finished_6();
	}

	/// <summary>
	/// Copies the spawned instance into local_0 before relaying, so Relay_In_23 and later steps see
	/// the object this spawn produced.
	/// </summary>
	void uScriptAct_SpawnPrefab_FinishedSpawning_7(object o, System.EventArgs e)
	{
			local_0_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7;
if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
		Relay_FinishedSpawning_7();
	}
	/// <summary>
	/// Stores the finished copy in local_Duplicate before Relay_In_36 scales it and Relay_In_13
	/// attaches it.
	/// </summary>
	void uScriptAct_DuplicateObject_FinishedSpawning_32(object o, System.EventArgs e)
	{
			local_Duplicate_UnityEngine_GameObject = logic_uScriptAct_DuplicateObject_SpawnedGameObject_32;
if ((local_Duplicate_UnityEngine_GameObject_previous != local_Duplicate_UnityEngine_GameObject))
		{
			{
				local_Duplicate_UnityEngine_GameObject_previous = local_Duplicate_UnityEngine_GameObject;
			}
		}
		Relay_FinishedSpawning_32();
	}

	#region Functions

	
	void Relay_Finished_1()
	{
	}

	/// <summary>
	/// Plays the named glow clip on BuildGlow. The Target array is used as a single slot at index
	/// 0.
	/// </summary>
	void Relay_In_1()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_11_UnityEngine_GameObject
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
			{
				{
					local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
				}
			}
			
			// Example: on the first call the array has length 0, so 0 <= 0 and it is resized to 1.
			// Later calls find length 1 and overwrite slot 0, so the array never grows past one
			// element.
			if (logic_uScriptAct_PlayAnimationNameRecursively_Target_1.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_PlayAnimationNameRecursively_Target_1, index + 1);
			}
			logic_uScriptAct_PlayAnimationNameRecursively_Target_1[index++] = local_11_UnityEngine_GameObject;
		
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.In(logic_uScriptAct_PlayAnimationNameRecursively_Target_1, logic_uScriptAct_PlayAnimationNameRecursively_Animation_1, logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1, logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1, logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1);
		//if out true pass execution to next connection
		if(logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Out == true)
		{
			// Starts the 1.1 delay that leads to BuildGlow's destruction and the null-check poll.
			Relay_In_26();
		}
	}
	
	/// <summary>
	/// Assigns the glow clip from its resource path to BuildGlow; on Out, Relay_In_19 runs and then
	/// the clip is played by name.
	/// </summary>
	void Relay_In_2()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_11_UnityEngine_GameObject
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
			{
				{
					local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_AssignAnimationClip_Target_2.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_AssignAnimationClip_Target_2, index + 1);
			}
			logic_uScriptAct_AssignAnimationClip_Target_2[index++] = local_11_UnityEngine_GameObject;
		
		logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.In(logic_uScriptAct_AssignAnimationClip_Target_2, logic_uScriptAct_AssignAnimationClip_animationClipPath_2, logic_uScriptAct_AssignAnimationClip_ismat_2);
		//if out true pass execution to next connection
		if(logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.Out == true)
		{
			Relay_In_19();
		}
	}
	
	/// <summary>
	/// Reached after the 'work' cleanup finishes or when no 'work' child exists; applies the glow
	/// material to BuildGlow.
	/// </summary>
	void Relay_In_3()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_11_UnityEngine_GameObject
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
			{
				{
					local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_AssignMaterialMeshRenderer_Target_3.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, index + 1);
			}
			logic_uScriptAct_AssignMaterialMeshRenderer_Target_3[index++] = local_11_UnityEngine_GameObject;
		
		logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.In(logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3, logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3);
		//if out true pass execution to next connection
		if(logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.Out == true)
		{
			// Order matters: the clip, SetPosition, play and 1.1 delay chain runs before the
			// prefab is spawned by Relay_In_7.
			Relay_In_2();
			Relay_In_7();
		}
	}
	
	/// <summary>
	/// Destroys BuildGlow with zero delay; it is reached only through the 1.1 delay and the
	/// IsNullDestroy gate in Relay_In_25.
	/// </summary>
	void Relay_In_4()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_11_UnityEngine_GameObject
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
			{
				{
					local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_Destroy_Target_4.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_Destroy_Target_4, index + 1);
			}
			logic_uScriptAct_Destroy_Target_4[index++] = local_11_UnityEngine_GameObject;
		
		logic_uScriptAct_Destroy_uScriptAct_Destroy_4.In(logic_uScriptAct_Destroy_Target_4, logic_uScriptAct_Destroy_DelayTime_4);
	}
	
	/// <summary>
	/// Destroys the prefab instance; after this the Relay_In_30 poll can take its Null branch.
	/// </summary>
	void Relay_In_5()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_0_UnityEngine_GameObject
			if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
			{
				{
					local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_Destroy_Target_5.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_Destroy_Target_5, index + 1);
			}
			logic_uScriptAct_Destroy_Target_5[index++] = local_0_UnityEngine_GameObject;
		
		logic_uScriptAct_Destroy_uScriptAct_Destroy_5.In(logic_uScriptAct_Destroy_Target_5, logic_uScriptAct_Destroy_DelayTime_5);
	}
	
	void Relay_Finished_6()
	{
	}

	/// <summary>
	/// Plays the prefab's animations; on Out, Relay_In_27 starts the 1.16 delay before its removal.
	/// </summary>
	void Relay_In_6()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_0_UnityEngine_GameObject
			if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
			{
				{
					local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_PlayAllAnimationsRecursively_Target_6.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_PlayAllAnimationsRecursively_Target_6, index + 1);
			}
			logic_uScriptAct_PlayAllAnimationsRecursively_Target_6[index++] = local_0_UnityEngine_GameObject;
		
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.In(logic_uScriptAct_PlayAllAnimationsRecursively_Target_6, logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_6, logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_6, logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_6, logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_6);
		//if out true pass execution to next connection
		if(logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Out == true)
		{
			Relay_In_27();
		}
	}
	
	/// <summary>
	/// Continues the prefab branch only after spawning reports completion.
	/// </summary>
	void Relay_FinishedSpawning_7()
	{
		Relay_In_23();
	}
	
	/// <summary>
	/// The spawn point is read from owner_Connection_15 at call time, so the prefab appears at the
	/// owner's current position.
	/// </summary>
	void Relay_In_7()
	{
		//populate Target variables
		logic_uScriptAct_SpawnPrefab_SpawnPoint_7 = owner_Connection_15;
logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.In(logic_uScriptAct_SpawnPrefab_PrefabName_7, logic_uScriptAct_SpawnPrefab_ResourcePath_7, logic_uScriptAct_SpawnPrefab_SpawnPoint_7, logic_uScriptAct_SpawnPrefab_SpawnedName_7, logic_uScriptAct_SpawnPrefab_LocationOffset_7, out logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7, out logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_7);
		// local_0 is written here from the out parameter, and the FinishedSpawning handler writes
		// it again before Relay_In_23.
		local_0_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7;
if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
	}
	
	/// <summary>
	/// Gathers the owner's BuildFX descendants into local_9. When none are found the chain ends
	/// here, so no glow, prefab or component removal follows.
	/// </summary>
	void Relay_In_8()
	{
		//populate Target variables
		logic_uScriptAct_GetChildrenByTag_Target_8 = owner_Connection_15;
logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8.In(logic_uScriptAct_GetChildrenByTag_Target_8, logic_uScriptAct_GetChildrenByTag_Tag_8, logic_uScriptAct_GetChildrenByTag_SearchMethod_8, logic_uScriptAct_GetChildrenByTag_recursive_8, out logic_uScriptAct_GetChildrenByTag_FirstChild_8, out logic_uScriptAct_GetChildrenByTag_Children_8, out logic_uScriptAct_GetChildrenByTag_ChildrenCount_8);
		local_9_UnityEngine_GameObjectArray = logic_uScriptAct_GetChildrenByTag_Children_8;
//if out true pass execution to next connection
		if(logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8.ChildrenFound == true)
		{
			Relay_In_24();
		}
	}
	
	/// <summary>
	/// Creates BuildGlow at the owner's world position from Relay_In_17 and starts loop 14 over the
	/// BuildFX children.
	/// </summary>
	void Relay_In_10()
	{
		//populate Location variables
			logic_uScriptAct_CreateGameObject_Location_10 = local_18_UnityEngine_Vector3;
		//finished populating the Location variables

		//call the action's public In method
		logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10.In(logic_uScriptAct_CreateGameObject_Name_10, logic_uScriptAct_CreateGameObject_Location_10, out logic_uScriptAct_CreateGameObject_newGameObject_10);
		//parse out the variables
			local_11_UnityEngine_GameObject = logic_uScriptAct_CreateGameObject_newGameObject_10;
if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
		//if out true pass execution to next connection
				if(logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10.Out == true)
				{
					Relay_In_14();
				}
	}
	
	/// <summary>
	/// Attaches the newest copy to BuildGlow; both Use flags are false, so no relative offset or
	/// rotation is requested.
	/// </summary>
	void Relay_In_13()
	{
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
		logic_uScriptAct_AttachToGameObject_Target_13 = local_11_UnityEngine_GameObject;
		if ((local_Duplicate_UnityEngine_GameObject_previous != local_Duplicate_UnityEngine_GameObject))
		{
			{
				local_Duplicate_UnityEngine_GameObject_previous = local_Duplicate_UnityEngine_GameObject;
			}
		}
		logic_uScriptAct_AttachToGameObject_Attachment_13 = local_Duplicate_UnityEngine_GameObject;
logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_13.In(logic_uScriptAct_AttachToGameObject_Target_13, logic_uScriptAct_AttachToGameObject_Attachment_13, logic_uScriptAct_AttachToGameObject_UseRelativeOffset_13, logic_uScriptAct_AttachToGameObject_RelativeOffset_13, logic_uScriptAct_AttachToGameObject_UseRelativeRotation_13, logic_uScriptAct_AttachToGameObject_RelativeRotation_13);
	}
	
	/// <summary>
	/// Starts the loop over the BuildFX children. Example: with 3 children and an empty list, the
	/// list is resized to 3 and all 3 references are copied in before In.
	/// </summary>
	void Relay_In_14()
	{
		int index = 0;
         //fill Game_Object_List parameter fields
        System.Array fillArray;
        fillArray = local_9_UnityEngine_GameObjectArray;
        // Resizing to exactly the source length, rather than only growing, keeps the list from
        // holding stale entries when the source shrinks.
        if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14.Length != index + fillArray.Length)
        {
            System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index + fillArray.Length);
        }
        System.Array.Copy(fillArray, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index, fillArray.Length);
        index += fillArray.Length;
		
		//call the action's public In method
		logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.In(logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, out logic_uScriptAct_ForEachListGameObjectAuto_go_14);
		// Set after In whatever the result, so Update calls Relay_Driven_14 at least once;
		// Driven() then decides whether polling goes on.
		logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = true;
		//parse out the variables
			local_12_UnityEngine_GameObject = logic_uScriptAct_ForEachListGameObjectAuto_go_14;
if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
		{
			{
				local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
			}
		}
		//if out true pass execution to next connection
				if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Done == true)
				{
					Relay_In_37();
				}
		//if out true pass execution to next connection
				if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Iteration == true)
				{
					Relay_In_34();
				}
	}

	/// <summary>
	/// Same list refill as Relay_In_14, then advances the loop through Driven(). The Done and
	/// Iteration branches run only while Driven() returns true.
	/// </summary>
	void Relay_Driven_14()
	{
		int index = 0;
        //fill Game_Object_List parameter fields
        System.Array fillArray;
        fillArray = local_9_UnityEngine_GameObjectArray;
        if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14.Length != index + fillArray.Length)
        {
            System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index + fillArray.Length);
        }
        System.Array.Copy(fillArray, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index, fillArray.Length);
        index += fillArray.Length;
		
		logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Driven(out logic_uScriptAct_ForEachListGameObjectAuto_go_14);
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_ForEachListGameObjectAuto_Driven_14)
		{
			//parse out the variables
			local_12_UnityEngine_GameObject = logic_uScriptAct_ForEachListGameObjectAuto_go_14;
			if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
			{
				{
					local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
				}
			}
			//if out true pass execution to next connection
			if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Done == true)
			{
				Relay_In_37();
			}
			//if out true pass execution to next connection
			if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Iteration == true)
			{
				Relay_In_34();
			}
		}
	}

	/// <summary>
	/// Entry into the chain from the owner's start event.
	/// </summary>
	void Relay_uScriptStart_16()
	{
		Relay_In_22();
	}

	/// <summary>
	/// Reads the owner's world position into local_18, then creates BuildGlow there.
	/// </summary>
	void Relay_In_17()
	{
		//populate Target variables
		logic_uScriptAct_GetPositionAndRotation_Target_17 = owner_Connection_15;
logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17.In(logic_uScriptAct_GetPositionAndRotation_Target_17, logic_uScriptAct_GetPositionAndRotation_GetLocal_17, out logic_uScriptAct_GetPositionAndRotation_Position_17, out logic_uScriptAct_GetPositionAndRotation_Rotation_17, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_17, out logic_uScriptAct_GetPositionAndRotation_Forward_17, out logic_uScriptAct_GetPositionAndRotation_Up_17, out logic_uScriptAct_GetPositionAndRotation_Right_17);
		local_18_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_17;
//if out true pass execution to next connection
		if(logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17.Out == true)
		{
			Relay_In_10();
		}
	}
	
	/// <summary>
	/// Gives SetPosition BuildGlow in both its Set slot (one-element array, resized as in
	/// Relay_In_1) and its Get slot, with the value array {60}; on Out the glow is played.
	/// </summary>
	void Relay_In_19()
	{
		int index = 0;
		//fill Set_Position parameter fields
		if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
        if (logic_SetPosition_Set_Position_19.Length <= index)
        {
            System.Array.Resize<UnityEngine.GameObject>(ref logic_SetPosition_Set_Position_19, index + 1);
        }
        logic_SetPosition_Set_Position_19[index++] = local_11_UnityEngine_GameObject;

		if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
		logic_SetPosition_Get_Position_19 = local_11_UnityEngine_GameObject;
		
		//call the action's public In method
		logic_SetPosition_SetPosition_19.In(logic_SetPosition_Value_19, logic_SetPosition_Set_Position_19, logic_SetPosition_Get_Position_19);
		//if out true pass execution to next connection
		if(logic_SetPosition_SetPosition_19.Out == true)
		{
			Relay_In_1();
		}
	}
	
	/// <summary>
	/// Removes RebuildFX_B_Owner_Component from the owner with zero delay; reached only when the
	/// prefab reference reads null.
	/// </summary>
	void Relay_In_20()
	{
		int index = 0;
		
		//fill Target parameter fields
			if (logic_uScriptAct_DestroyComponent_Target_20.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_DestroyComponent_Target_20, index + 1);
			}
			logic_uScriptAct_DestroyComponent_Target_20[index++] = owner_Connection_15;
		
	logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_20.In(logic_uScriptAct_DestroyComponent_Target_20, logic_uScriptAct_DestroyComponent_ComponentName_20, logic_uScriptAct_DestroyComponent_DelayTime_20);
	}
	
	/// <summary>
	/// Removes uScript_Global from the owner, which is the component whose start event began this
	/// chain.
	/// </summary>
	void Relay_In_21()
	{
		int index = 0;
		
		//fill Target parameter fields
			if (logic_uScriptAct_DestroyComponent_Target_21.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_DestroyComponent_Target_21, index + 1);
			}
			logic_uScriptAct_DestroyComponent_Target_21[index++] = owner_Connection_15;
		
	logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_21.In(logic_uScriptAct_DestroyComponent_Target_21, logic_uScriptAct_DestroyComponent_ComponentName_21, logic_uScriptAct_DestroyComponent_DelayTime_21);
	}
	
	/// <summary>
	/// First gate: IsNullDestroy is given the owner and an empty Destroy array, and the BuildFX
	/// search runs only if its Out is true.
	/// </summary>
	void Relay_In_22()
	{
        //populate IsNullDestroy variables
		logic_IsNullDestroy_GameObject_22 = owner_Connection_15;
		logic_IsNullDestroy_IsNullDestroy_22.In(logic_IsNullDestroy_GameObject_22, logic_IsNullDestroy_Destroy_22);
		//if out true pass execution to next connection
		if(logic_IsNullDestroy_IsNullDestroy_22.Out == true)
		{
			Relay_In_8();
		}
	}
	
	/// <summary>
	/// Gate on the spawned prefab before its animations are played.
	/// </summary>
	void Relay_In_23()
	{
		if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
		logic_IsNullDestroy_GameObject_23 = local_0_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_23.In(logic_IsNullDestroy_GameObject_23, logic_IsNullDestroy_Destroy_23);
		//if out true pass execution to next connection
		if(logic_IsNullDestroy_IsNullDestroy_23.Out == true)
		{
			Relay_In_6();
		}
	}
	
	/// <summary>
	/// Second gate on the owner, after the BuildFX children are found and before its position is
	/// read.
	/// </summary>
	void Relay_In_24()
	{
        //populate IsNullDestroy variables
		logic_IsNullDestroy_GameObject_24 = owner_Connection_15;
		logic_IsNullDestroy_IsNullDestroy_24.In(logic_IsNullDestroy_GameObject_24, logic_IsNullDestroy_Destroy_24);
		//if out true pass execution to next connection
		if(logic_IsNullDestroy_IsNullDestroy_24.Out == true)
		{
			Relay_In_17();
		}
	}
	
	/// <summary>
	/// Gate on BuildGlow before it is destroyed.
	/// </summary>
	void Relay_In_25()
	{
		if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
		logic_IsNullDestroy_GameObject_25 = local_11_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_25.In(logic_IsNullDestroy_GameObject_25, logic_IsNullDestroy_Destroy_25);
		//if out true pass execution to next connection
		if(logic_IsNullDestroy_IsNullDestroy_25.Out == true)
		{
			Relay_In_4();
		}
	}
	
	/// <summary>
	/// Starts the 1.1 delay and marks it for polling. If AfterDelay is already true after In, the
	/// teardown and poll start here; otherwise Relay_DrivenDelay_26 starts them from Update.
	/// </summary>
	void Relay_In_26()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_26.In(logic_uScriptAct_Delay_Duration_26);
		logic_uScriptAct_Delay_DrivenDelay_26 = true;
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_Delay_uScriptAct_Delay_26.AfterDelay)
		{
			//if out true pass execution to next connection
			if(logic_uScriptAct_Delay_AfterDelay_26 == true)
			{
				// BuildGlow teardown is requested first, then the 0.1 delay before the prefab null
				// checks begins.
				Relay_In_25();
				Relay_In_29();
			}
		}
	}
	
	/// <summary>
	/// Called from Update while the flag is set. DrivenDelay() both advances the delay and keeps or
	/// ends the polling; the branch runs only when it is still driven and AfterDelay is true.
	/// </summary>
	void Relay_DrivenDelay_26()
	{
		logic_uScriptAct_Delay_DrivenDelay_26 = logic_uScriptAct_Delay_uScriptAct_Delay_26.DrivenDelay();
		if (logic_uScriptAct_Delay_DrivenDelay_26 && logic_uScriptAct_Delay_uScriptAct_Delay_26.AfterDelay)
		{
			//if out true pass execution to next connection
			if (logic_uScriptAct_Delay_AfterDelay_26 == true)
			{
				Relay_In_25();
				Relay_In_29();
			}
		}
	}
	
	/// <summary>
	/// Starts the 1.16 delay after the prefab's animations begin, then leads to the gated destroy
	/// of the prefab.
	/// </summary>
	void Relay_In_27()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_27.In(logic_uScriptAct_Delay_Duration_27);
		logic_uScriptAct_Delay_DrivenDelay_27 = true;
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_Delay_uScriptAct_Delay_27.AfterDelay)
		{
			//if out true pass execution to next connection
			if(logic_uScriptAct_Delay_AfterDelay_27 == true)
			{
				Relay_In_28();
			}
		}
	}
	
	/// <summary>
	/// Same polling pattern as Relay_DrivenDelay_26 for the prefab teardown delay.
	/// </summary>
	void Relay_DrivenDelay_27()
	{
		logic_uScriptAct_Delay_DrivenDelay_27 = logic_uScriptAct_Delay_uScriptAct_Delay_27.DrivenDelay();
		if (logic_uScriptAct_Delay_DrivenDelay_27 && logic_uScriptAct_Delay_uScriptAct_Delay_27.AfterDelay)
		{
			//if out true pass execution to next connection
			if (logic_uScriptAct_Delay_AfterDelay_27 == true)
			{
				Relay_In_28();
			}
		}
	}
	
	/// <summary>
	/// Gate on the prefab before Relay_In_5 destroys it.
	/// </summary>
	void Relay_In_28()
	{
		if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
		logic_IsNullDestroy_GameObject_28 = local_0_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_28.In(logic_IsNullDestroy_GameObject_28, logic_IsNullDestroy_Destroy_28);
		//if out true pass execution to next connection
		if(logic_IsNullDestroy_IsNullDestroy_28.Out == true)
		{
			Relay_In_5();
		}
	}
	
	/// <summary>
	/// Starts the 0.1 delay before the first null check of the prefab.
	/// </summary>
	void Relay_In_29()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_29.In(logic_uScriptAct_Delay_Duration_29);
		logic_uScriptAct_Delay_DrivenDelay_29 = true;
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_Delay_uScriptAct_Delay_29.AfterDelay)
		{
			//if out true pass execution to next connection
			if(logic_uScriptAct_Delay_AfterDelay_29 == true)
			{
				Relay_In_30();
			}
		}
	}
	
	/// <summary>
	/// Polls the 0.1 delay and enters the null check when it elapses.
	/// </summary>
	void Relay_DrivenDelay_29()
	{
		logic_uScriptAct_Delay_DrivenDelay_29 = logic_uScriptAct_Delay_uScriptAct_Delay_29.DrivenDelay();
		if (logic_uScriptAct_Delay_DrivenDelay_29 && logic_uScriptAct_Delay_uScriptAct_Delay_29.AfterDelay)
		{
			//if out true pass execution to next connection
			if (logic_uScriptAct_Delay_AfterDelay_29 == true)
			{
				Relay_In_30();
			}
		}
	}
	
	/// <summary>
	/// Loop that waits for the prefab to disappear. Null removes the two owner components; Ok waits
	/// 0.05 through Relay_In_31 and comes back here. Example: if Relay_In_5 destroys the prefab
	/// after the 1.16 delay, the checks before then take the Ok branch and the first check after it
	/// takes Null.
	/// </summary>
	void Relay_In_30()
	{
		if ((local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject))
		{
			{
				local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
			}
		}
		logic_uScriptAct_IsNull_Target_30 = local_0_UnityEngine_GameObject;
		logic_uScriptAct_IsNull_uScriptAct_IsNull_30.In(logic_uScriptAct_IsNull_Target_30);
		//if Null true pass execution to next connection
		if(logic_uScriptAct_IsNull_uScriptAct_IsNull_30.Null == true)
		{
			// The graph's own component is removed first, then uScript_Global, both on the owner.
			Relay_In_20();
			Relay_In_21();
		}
		//if Ok true pass execution to next connection
		if(logic_uScriptAct_IsNull_uScriptAct_IsNull_30.Ok == true)
		{
			Relay_In_31();
		}
	}
	
	/// <summary>
	/// Re-arms the 0.05 wait. Since In resets this action each time, the poll can repeat any number
	/// of times until the Null branch is taken.
	/// </summary>
	void Relay_In_31()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_31.In(logic_uScriptAct_Delay_Duration_31);
		logic_uScriptAct_Delay_DrivenDelay_31 = true;
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_Delay_uScriptAct_Delay_31.AfterDelay)
		{
			//if out true pass execution to next connection
			if(logic_uScriptAct_Delay_AfterDelay_31 == true)
			{
				Relay_In_30();
			}
		}
	}
	
	/// <summary>
	/// Polls the 0.05 wait from Update and runs the next null check when it elapses.
	/// </summary>
	void Relay_DrivenDelay_31()
	{
		logic_uScriptAct_Delay_DrivenDelay_31 = logic_uScriptAct_Delay_uScriptAct_Delay_31.DrivenDelay();
		if (logic_uScriptAct_Delay_DrivenDelay_31 && logic_uScriptAct_Delay_uScriptAct_Delay_31.AfterDelay)
		{
			//if out true pass execution to next connection
			if (logic_uScriptAct_Delay_AfterDelay_31 == true)
			{
				Relay_In_30();
			}
		}
	}
	
	/// <summary>
	/// The copy is scaled and attached only after spawning reports completion, not straight after
	/// In.
	/// </summary>
	void Relay_FinishedSpawning_32()
	{
		Relay_In_36();
	}
	
	/// <summary>
	/// Copies the current BuildFX child, using it as both prototype and spawn point, with the -60 Y
	/// offset and no resource path.
	/// </summary>
	void Relay_In_32()
	{
		//populate Spawn_Point variables
			if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
			{
				{
					local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
				}
			}
			logic_uScriptAct_DuplicateObject_ObjectPrototype_32 = local_12_UnityEngine_GameObject;
			
		if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
		{
			{
				local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
			}
		}
		logic_uScriptAct_DuplicateObject_SpawnPoint_32 = local_12_UnityEngine_GameObject;
		
		//call the action's public In method
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_32.In(logic_uScriptAct_DuplicateObject_ObjectPrototype_32, logic_uScriptAct_DuplicateObject_ResourcePath_32, logic_uScriptAct_DuplicateObject_SpawnPoint_32, logic_uScriptAct_DuplicateObject_SpawnedName_32, logic_uScriptAct_DuplicateObject_LocationOffset_32, out logic_uScriptAct_DuplicateObject_SpawnedGameObject_32, out logic_uScriptAct_DuplicateObject_SpawnedInstancedID_32);
		//parse out the variables
			local_Duplicate_UnityEngine_GameObject = logic_uScriptAct_DuplicateObject_SpawnedGameObject_32;
if ((local_Duplicate_UnityEngine_GameObject_previous != local_Duplicate_UnityEngine_GameObject))
		{
			{
				local_Duplicate_UnityEngine_GameObject_previous = local_Duplicate_UnityEngine_GameObject;
			}
		}
	}
	
	/// <summary>
	/// Reads the current child's global scale into local_35 before the copy is made, so the copy
	/// gets the scale of the child it was made from.
	/// </summary>
	void Relay_In_34()
	{
			if ((local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject))
		{
			{
				local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
			}
		}
		logic_uScriptAct_GetGameObjectGlobalScale_Target_34 = local_12_UnityEngine_GameObject;
logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_34.In(logic_uScriptAct_GetGameObjectGlobalScale_Target_34, out logic_uScriptAct_GetGameObjectGlobalScale_Scale_34, out logic_uScriptAct_GetGameObjectGlobalScale_X_34, out logic_uScriptAct_GetGameObjectGlobalScale_Y_34, out logic_uScriptAct_GetGameObjectGlobalScale_Z_34);
		local_35_UnityEngine_Vector3 = logic_uScriptAct_GetGameObjectGlobalScale_Scale_34;
//if out true pass execution to next connection
		if(logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_34.Out == true)
		{
			Relay_In_32();
		}
	}
	
	/// <summary>
	/// Applies the saved scale to the newest copy through a single-slot target array, then attaches
	/// the copy to BuildGlow.
	/// </summary>
	void Relay_In_36()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_Duplicate_UnityEngine_GameObject
			if ((local_Duplicate_UnityEngine_GameObject_previous != local_Duplicate_UnityEngine_GameObject))
			{
				{
					local_Duplicate_UnityEngine_GameObject_previous = local_Duplicate_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_SetGameObjectScale_Target_36.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_SetGameObjectScale_Target_36, index + 1);
			}
			logic_uScriptAct_SetGameObjectScale_Target_36[index++] = local_Duplicate_UnityEngine_GameObject;
		
		//populate Scale variables
			logic_uScriptAct_SetGameObjectScale_Scale_36 = local_35_UnityEngine_Vector3;
		//finished populating the Scale variables

		//call the action's public In method
		logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.In(logic_uScriptAct_SetGameObjectScale_Target_36, logic_uScriptAct_SetGameObjectScale_Scale_36);
		//if out true pass execution to next connection
		if(logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.Out == true)
		{
			Relay_In_13();
		}
	}
	
	/// <summary>
	/// Runs after loop 14 reports Done. It looks for 'work'-tagged descendants of BuildGlow and
	/// saves both result flags before branching.
	/// </summary>
	void Relay_In_37()
	{
		//populate Target variables
			if ((local_11_UnityEngine_GameObject_previous != local_11_UnityEngine_GameObject))
		{
			{
				local_11_UnityEngine_GameObject_previous = local_11_UnityEngine_GameObject;
			}
		}
logic_uScriptAct_GetChildrenByTag_Target_37 = local_11_UnityEngine_GameObject;
logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_37.In(logic_uScriptAct_GetChildrenByTag_Target_37, logic_uScriptAct_GetChildrenByTag_Tag_37, logic_uScriptAct_GetChildrenByTag_SearchMethod_37, logic_uScriptAct_GetChildrenByTag_recursive_37, out logic_uScriptAct_GetChildrenByTag_FirstChild_37, out logic_uScriptAct_GetChildrenByTag_Children_37, out logic_uScriptAct_GetChildrenByTag_ChildrenCount_37);
		local_38_UnityEngineGameObject_Array = logic_uScriptAct_GetChildrenByTag_Children_37;
		bool childrenFound = logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_37.ChildrenFound;
		bool childrenNotFound = logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_37.ChildrenNotFound;
//if out true pass execution to next connection
		if(childrenFound == true)
		{
			Relay_In_39();
		}

		//if Children Not Found true pass execution to next connection
		if(childrenNotFound == true)
		{
			Relay_In_3();
		}
	}
	
	/// <summary>
	/// Starts the cleanup loop over the 'work' children, refilling the list from local_38 the same
	/// way Relay_In_14 does.
	/// </summary>
	void Relay_In_39()
	{
		int index = 0;
         //fill Game_Object_List parameter fields
        System.Array fillArray;
        fillArray = local_38_UnityEngineGameObject_Array;
        if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39.Length != index + fillArray.Length)
        {
            System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39, index + fillArray.Length);
        }
        System.Array.Copy(fillArray, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39, index, fillArray.Length);
        index += fillArray.Length;
		
		//call the action's public In method
		logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.In(logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39, out logic_uScriptAct_ForEachListGameObjectAuto_go_39);
		logic_uScriptAct_ForEachListGameObjectAuto_Driven_39 = true;
		//parse out the variables
			local_40_UnityEngine_GameObject = logic_uScriptAct_ForEachListGameObjectAuto_go_39;
if ((local_40_UnityEngine_GameObject_previous != local_40_UnityEngine_GameObject))
		{
			{
				local_40_UnityEngine_GameObject_previous = local_40_UnityEngine_GameObject;
			}
		}
		//if out true pass execution to next connection
				if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.Done == true)
				{
					Relay_In_3();
				}
		//if out true pass execution to next connection
				if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.Iteration == true)
				{
					Relay_In_41();
				}
	}

	/// <summary>
	/// Polls the cleanup loop from Update with the same refill and Driven() handshake as
	/// Relay_Driven_14.
	/// </summary>
	void Relay_Driven_39()
	{
		int index = 0;
        //fill Game_Object_List parameter fields
        System.Array fillArray;
        fillArray = local_38_UnityEngineGameObject_Array;
        if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39.Length != index + fillArray.Length)
        {
            System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39, index + fillArray.Length);
        }
        System.Array.Copy(fillArray, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_39, index, fillArray.Length);
        index += fillArray.Length;
		
		logic_uScriptAct_ForEachListGameObjectAuto_Driven_39 = logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.Driven(out logic_uScriptAct_ForEachListGameObjectAuto_go_39);
		//if the flow has started this is true, else this is false
		if (logic_uScriptAct_ForEachListGameObjectAuto_Driven_39)
		{
			//parse out the variables
			local_40_UnityEngine_GameObject = logic_uScriptAct_ForEachListGameObjectAuto_go_39;
			if ((local_40_UnityEngine_GameObject_previous != local_40_UnityEngine_GameObject))
			{
				{
					local_40_UnityEngine_GameObject_previous = local_40_UnityEngine_GameObject;
				}
			}
			//if out true pass execution to next connection
			if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.Done == true)
			{
				Relay_In_3();
			}
			//if out true pass execution to next connection
			if(logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_39.Iteration == true)
			{
				Relay_In_41();
			}
		}
	}
	
	/// <summary>
	/// Destroys the current 'work' child with zero delay through a single-slot target array.
	/// </summary>
	void Relay_In_41()
	{
		int index = 0;
		
		//fill Target parameter fields
		//array local_40_UnityEngine_GameObject
			if ((local_40_UnityEngine_GameObject_previous != local_40_UnityEngine_GameObject))
			{
				{
					local_40_UnityEngine_GameObject_previous = local_40_UnityEngine_GameObject;
				}
			}
			
			if (logic_uScriptAct_Destroy_Target_41.Length <= index)
			{
				System.Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_Destroy_Target_41, index + 1);
			}
			logic_uScriptAct_Destroy_Target_41[index++] = local_40_UnityEngine_GameObject;
		
		logic_uScriptAct_Destroy_uScriptAct_Destroy_41.In(logic_uScriptAct_Destroy_Target_41, logic_uScriptAct_Destroy_DelayTime_41);
	}

	/// <summary>
	/// Each [Driven] accessor returns the matching polling flag, true while that loop or delay is
	/// still being advanced from Update.
	/// </summary>
	[Driven]
	public bool Driven_14()
	{
		return logic_uScriptAct_ForEachListGameObjectAuto_Driven_14;
	}

	[Driven]
	public bool DrivenDelay_26()
	{
		return logic_uScriptAct_Delay_DrivenDelay_26;
	}

	[Driven]
	public bool DrivenDelay_27()
	{
		return logic_uScriptAct_Delay_DrivenDelay_27;
	}

	[Driven]
	public bool DrivenDelay_29()
	{
		return logic_uScriptAct_Delay_DrivenDelay_29;
	}

	[Driven]
	public bool DrivenDelay_31()
	{
		return logic_uScriptAct_Delay_DrivenDelay_31;
	}

	[Driven]
	public bool Driven_39()
	{
		return logic_uScriptAct_ForEachListGameObjectAuto_Driven_39;
	}
	#endregion
}
