/*
 * Runs a one-shot build effect on the GameObject passed to SetParent, as a chain of action nodes
 * whose Relay_ methods call one another. Start hooks the parent's uScript_Global start event. When
 * that event fires, the chain collects the parent's children tagged BuildFX, creates a BuildGlow
 * object at the parent's world position and fills it with scaled copies of them, removes its
 * children tagged work, gives it a glow material and animation, and spawns the BuildB_FX prefab at
 * the parent. Timed delays then remove the glow and the effect, and once the effect is gone two
 * components on the parent are destroyed by name. Steps that span frames set Driven flags that
 * Update polls each frame, and results pass from step to step through the shared local_ fields.
 */
using System;
using UnityEngine;

[NodePath("Graphs")]

[FriendlyNameAttribute("", "")]
[Serializable]
public class BuildFX_B_Owner : uScriptLogic
{
	/// <summary>
	/// Set only by SetParent. SyncUnityHooks copies it into every owner_Connection_ field that is
	/// still null, and only Start calls SyncUnityHooks in this class, so SetParent must run before
	/// Start or every owner connection stays null.
	/// </summary>
	private GameObject parentGameObject;
	private uScript_GUI thisScriptsOnGuiListener;
	/// <summary>
	/// Each owner_Connection_ field is its own handle on the parent and is read by one step. 15 is
	/// used for component removal, 43 for the start event, 44 and 49 for the null checks at the
	/// start, 45 for the BuildFX search, 47 as the spawn point and 48 for the world position. 50/52
	/// and 57/58 feed the SetPosition and null-check pairs.
	/// </summary>
	GameObject owner_Connection_15 = default(GameObject);
	GameObject owner_Connection_43 = default(GameObject);
	GameObject owner_Connection_44 = default(GameObject);
	GameObject owner_Connection_45 = default(GameObject);
	GameObject owner_Connection_47 = default(GameObject);
	GameObject owner_Connection_48 = default(GameObject);
	GameObject owner_Connection_49 = default(GameObject);
	GameObject owner_Connection_50 = default(GameObject);
	GameObject owner_Connection_52 = default(GameObject);
	GameObject owner_Connection_57 = default(GameObject);
	GameObject owner_Connection_58 = default(GameObject);
	/// <summary>
	/// The spawned BuildB_FX instance. Relay_In_7 sets it from the spawn node's output, and the
	/// FinishedSpawning_7 handler sets it again. It is read by the effect steps 26, 21, 27, 6 and
	/// 5, and polled by Relay_In_31 to detect when the effect has gone.
	/// </summary>
	GameObject local_0_UnityEngine_GameObject = default(GameObject);
	/// <summary>
	/// Each _previous field shadows its local. Every step that reads a local first assigns the
	/// shadow when it differs, so after any read the two hold the same object.
	/// </summary>
	GameObject local_0_UnityEngine_GameObject_previous = default(GameObject);
	/// <summary>
	/// World position of the parent, written by Relay_In_17 and used by Relay_In_10 as the location
	/// of the new BuildGlow object.
	/// </summary>
	Vector3 local_18_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
	/// <summary>
	/// Current element of the BuildFX loop, written by Relay_In_14 and Relay_Driven_14. Relay_In_37
	/// reads its scale, and Relay_In_30 uses it as both prototype and spawn point for its copy.
	/// </summary>
	GameObject local_12_UnityEngine_GameObject = default(GameObject);
	GameObject local_12_UnityEngine_GameObject_previous = default(GameObject);
	/// <summary>
	/// Current element of the loop over the children tagged work; Relay_In_38 destroys it.
	/// </summary>
	GameObject local_40_UnityEngine_GameObject = default(GameObject);
	GameObject local_40_UnityEngine_GameObject_previous = default(GameObject);
	/// <summary>
	/// Global scale read from the current BuildFX element by Relay_In_37. Relay_In_36 applies
	/// whatever value this holds when the copy's FinishedSpawning event arrives.
	/// </summary>
	Vector3 local_35_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0 );
	/// <summary>
	/// Copy of a BuildFX element made by Relay_In_30. Relay_In_36 scales it and Relay_In_13
	/// attaches it under BuildGlow.
	/// </summary>
	GameObject local_Duplicate_UnityEngine_GameObject = default(GameObject);
	GameObject local_Duplicate_UnityEngine_GameObject_previous = default(GameObject);
	/// <summary>
	/// Children tagged work found under BuildGlow by Relay_In_41; this is the source list for loop
	/// 42.
	/// </summary>
	GameObject[] local_39_UnityEngine_GameObjectArray = new GameObject[]{};
	/// <summary>
	/// Node 1 plays the clip named GlowAnimation_1 on BuildGlow and its children at speed 1, with
	/// the default WrapMode, stopping other animations. Its target array starts empty and
	/// Relay_In_1 grows it to one slot.
	/// </summary>
	uScriptAct_PlayAnimationNameRecursively logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1 = new uScriptAct_PlayAnimationNameRecursively( );
	GameObject[] logic_uScriptAct_PlayAnimationNameRecursively_Target_1 = new GameObject[]{};
	string logic_uScriptAct_PlayAnimationNameRecursively_Animation_1 = "GlowAnimation_1";
	float logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1 = (float)1;
	WrapMode logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1 = default(WrapMode);
	bool logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1 = (bool)true;
	bool logic_uScriptAct_PlayAnimationNameRecursively_Out_1 = true;
	/// <summary>
	/// Node 2 loads the clip at Prefabs/ExtensionB/GlowAnimation_1 onto BuildGlow, with ismat set
	/// to true.
	/// </summary>
	uScriptAct_AssignAnimationClip logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2 = new uScriptAct_AssignAnimationClip( );
	GameObject[] logic_uScriptAct_AssignAnimationClip_Target_2 = new GameObject[]{};
	string logic_uScriptAct_AssignAnimationClip_animationClipPath_2 = "Prefabs/ExtensionB/GlowAnimation_1";
	bool logic_uScriptAct_AssignAnimationClip_ismat_2 = (bool)true;
	bool logic_uScriptAct_AssignAnimationClip_Out_2 = true;
	/// <summary>
	/// Node 3 applies the material at Prefabs/ExtensionB/BuildB_Glow to material channel 0 of
	/// BuildGlow.
	/// </summary>
	uScriptAct_AssignMaterialMeshRenderer logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3 = new uScriptAct_AssignMaterialMeshRenderer( );
	GameObject[] logic_uScriptAct_AssignMaterialMeshRenderer_Target_3 = new GameObject[]{};
	string logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3 = "Prefabs/ExtensionB/BuildB_Glow";
	int logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3 = (int)0;
	bool logic_uScriptAct_AssignMaterialMeshRenderer_Out_3 = true;
	/// <summary>
	/// Node 4 destroys BuildGlow with no delay once the 3.6-second wait in Relay_In_32 has passed.
	/// </summary>
	uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_4 = new uScriptAct_Destroy( );
	GameObject[] logic_uScriptAct_Destroy_Target_4 = new GameObject[]{};
	float logic_uScriptAct_Destroy_DelayTime_4 = (float)0;
	bool logic_uScriptAct_Destroy_Out_4 = true;
	/// <summary>
	/// Node 5 destroys the spawned effect 3.6 seconds after Relay_In_5 runs.
	/// </summary>
	uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_5 = new uScriptAct_Destroy( );
	GameObject[] logic_uScriptAct_Destroy_Target_5 = new GameObject[]{};
	float logic_uScriptAct_Destroy_DelayTime_5 = (float)3.6;
	bool logic_uScriptAct_Destroy_Out_5 = true;
	/// <summary>
	/// Node 6 plays every animation under the spawned effect once (WrapMode.Once) at speed 1,
	/// skipping the base object and leaving other animations running.
	/// </summary>
	uScriptAct_PlayAllAnimationsRecursively logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6 = new uScriptAct_PlayAllAnimationsRecursively( );
	GameObject[] logic_uScriptAct_PlayAllAnimationsRecursively_Target_6 = new GameObject[]{};
	bool logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_6 = (bool)true;
	float logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_6 = (float)1;
	WrapMode logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_6 = WrapMode.Once;
	bool logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_6 = (bool)false;
	bool logic_uScriptAct_PlayAllAnimationsRecursively_Out_6 = true;
	/// <summary>
	/// Node 7 spawns BuildB_FX from the Prefabs\ExtensionB resource folder with no offset.
	/// Relay_In_7 fills in the spawn point from owner_Connection_47 on each call, and the instance
	/// comes back through SpawnedGameObject.
	/// </summary>
	uScriptAct_SpawnPrefab logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7 = new uScriptAct_SpawnPrefab( );
	System.String logic_uScriptAct_SpawnPrefab_PrefabName_7 = "BuildB_FX";
	System.String logic_uScriptAct_SpawnPrefab_ResourcePath_7 = @"Prefabs\ExtensionB";
	GameObject logic_uScriptAct_SpawnPrefab_SpawnPoint_7 = default(GameObject);
	System.String logic_uScriptAct_SpawnPrefab_SpawnedName_7 = "";
	Vector3 logic_uScriptAct_SpawnPrefab_LocationOffset_7 = new Vector3( (float)0, (float)0, (float)0 );
	bool logic_uScriptAct_SpawnPrefab_Immediate_7 = (bool)true;
	GameObject logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7 = default(GameObject);
	int logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_7 = default(int);
	/// <summary>
	/// Children of the parent tagged BuildFX, stored by Relay_In_8. Loop 14 copies from this array
	/// into its own list every time it runs or is driven.
	/// </summary>
	GameObject[] local_ObjectsList_TagedBuildFX_UnityEngine_GameObjectArray = new GameObject[]{};
	/// <summary>
	/// Node 8 searches the parent's whole hierarchy (recursive is true) for the tag BuildFX. Its
	/// ChildrenFound output decides whether the chain goes on.
	/// </summary>
	uScriptAct_GetChildrenByTag logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8 = new uScriptAct_GetChildrenByTag( );
	GameObject logic_uScriptAct_GetChildrenByTag_Target_8 = default(GameObject);
	System.String logic_uScriptAct_GetChildrenByTag_Tag_8 = "BuildFX";
	uScriptAct_GetChildrenByTag.SearchType logic_uScriptAct_GetChildrenByTag_SearchMethod_8 = default(uScriptAct_GetChildrenByTag.SearchType);
	bool logic_uScriptAct_GetChildrenByTag_recursive_8 = (bool)true;
	bool logic_uScriptAct_GetChildrenByTag_Out_8 = true;
	bool logic_uScriptAct_GetChildrenByTag_ChildrenFound_8 = true;
	bool logic_uScriptAct_GetChildrenByTag_ChildrenNotFound_8 = true;
	GameObject logic_uScriptAct_GetChildrenByTag_FirstChild_8 = default(GameObject);
	GameObject[] logic_uScriptAct_GetChildrenByTag_Children_8 = new GameObject[]{};
	int logic_uScriptAct_GetChildrenByTag_ChildrenCount_8 = default(int);
	/// <summary>
	/// The BuildGlow object made by Relay_In_10. The copies are attached under it, the work
	/// children under it are removed, it receives the material and animation, and Relay_In_4
	/// destroys it at the end.
	/// </summary>
	GameObject local_CreatedBuildGlow_Obj_UnityEngine_GameObject = default(GameObject);
	GameObject local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous = default(GameObject);
	/// <summary>
	/// Node 10 creates a GameObject named BuildGlow. Relay_In_10 sets Location from local_18 before
	/// each call.
	/// </summary>
	uScriptAct_CreateGameObject logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10 = new uScriptAct_CreateGameObject( );
	System.String logic_uScriptAct_CreateGameObject_Name_10 = "BuildGlow";
	Vector3 logic_uScriptAct_CreateGameObject_Location_10 = new Vector3( );
	bool logic_uScriptAct_CreateGameObject_Out_10 = true;
	GameObject logic_uScriptAct_CreateGameObject_newGameObject_10 = default(GameObject);
	/// <summary>
	/// Node 13 attaches the copy to BuildGlow. Relative offset and rotation are both switched off,
	/// so their zero vectors are passed but not applied as offsets.
	/// </summary>
	uScriptAct_AttachToGameObject logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_13 = new uScriptAct_AttachToGameObject( );
	GameObject logic_uScriptAct_AttachToGameObject_Target_13 = default(GameObject);
	GameObject logic_uScriptAct_AttachToGameObject_Attachment_13 = default(GameObject);
	bool logic_uScriptAct_AttachToGameObject_UseRelativeOffset_13 = (bool)false;
	Vector3 logic_uScriptAct_AttachToGameObject_RelativeOffset_13 = new Vector3( (float)0, (float)0, (float)0 );
	bool logic_uScriptAct_AttachToGameObject_UseRelativeRotation_13 = (bool)false;
	Vector3 logic_uScriptAct_AttachToGameObject_RelativeRotation_13 = new Vector3( (float)0, (float)0, (float)0 );
	bool logic_uScriptAct_AttachToGameObject_Out_13 = true;
	/// <summary>
	/// Loop node 14 walks the BuildFX list. Its Driven flag stays false until Relay_In_14 starts
	/// the loop, and Update polls it afterwards.
	/// </summary>
	uScriptAct_ForEachListGameObjectAuto logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14 = new uScriptAct_ForEachListGameObjectAuto( );
	GameObject[] logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14 = new GameObject[]{};
	bool logic_uScriptAct_ForEachListGameObjectAuto_Immediate_14 = (bool)true;
	bool logic_uScriptAct_ForEachListGameObjectAuto_Done_14 = true;
	bool logic_uScriptAct_ForEachListGameObjectAuto_Iteration_14 = true;
	GameObject logic_uScriptAct_ForEachListGameObjectAuto_go_14 = default(GameObject);
	bool logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = false;
	/// <summary>
	/// Node 17 reads the parent's transform. GetLocal is false, so Position is the world position;
	/// the rotation and direction outputs are filled but not used after the call.
	/// </summary>
	uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17 = new uScriptAct_GetPositionAndRotation( );
	GameObject logic_uScriptAct_GetPositionAndRotation_Target_17 = default(GameObject);
	bool logic_uScriptAct_GetPositionAndRotation_Out_17 = true;
	bool logic_uScriptAct_GetPositionAndRotation_GetLocal_17 = (bool)false;
	Vector3 logic_uScriptAct_GetPositionAndRotation_Position_17 = new Vector3( );
	Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_17 = new Quaternion( );
	Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_17 = new Vector3( );
	Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_17 = new Vector3( );
	Vector3 logic_uScriptAct_GetPositionAndRotation_Up_17 = new Vector3( );
	Vector3 logic_uScriptAct_GetPositionAndRotation_Right_17 = new Vector3( );
	/// <summary>
	/// Delay node 19 waits 3 seconds; its DrivenDelay flag is what Update checks.
	/// </summary>
	uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_19 = new uScriptAct_Delay( );
	float logic_uScriptAct_Delay_Duration_19 = (float)3;
	bool logic_uScriptAct_Delay_Immediate_19 = (bool)true;
	bool logic_uScriptAct_Delay_AfterDelay_19 = true;
	bool logic_uScriptAct_Delay_DrivenDelay_19 = false;
	/// <summary>
	/// SetPosition node 20 receives the value array {60}, and owner_Connection_50 serves as both
	/// the object to set and the object to read from.
	/// </summary>
	SetPosition logic_SetPosition_SetPosition_20 = new SetPosition( );
	float[] logic_SetPosition_Value_20 = new float[]{(float)60};
	GameObject[] logic_SetPosition_Set_Position_20 = new GameObject[]{};
	bool logic_SetPosition_Out_20 = true;
	GameObject logic_SetPosition_Get_Position_20 = default(GameObject);
	/// <summary>
	/// SetPosition node 21 gets the same {60} value and uses the spawned effect in both roles.
	/// </summary>
	SetPosition logic_SetPosition_SetPosition_21 = new SetPosition( );
	float[] logic_SetPosition_Value_21 = new float[]{(float)60};
	GameObject[] logic_SetPosition_Set_Position_21 = new GameObject[]{};
	bool logic_SetPosition_Out_21 = true;
	GameObject logic_SetPosition_Get_Position_21 = default(GameObject);
	/// <summary>
	/// SetPosition node 22 gets the same {60} value and uses BuildGlow in both roles.
	/// </summary>
	SetPosition logic_SetPosition_SetPosition_22 = new SetPosition( );
	float[] logic_SetPosition_Value_22 = new float[]{(float)60};
	GameObject[] logic_SetPosition_Set_Position_22 = new GameObject[]{};
	bool logic_SetPosition_Out_22 = true;
	GameObject logic_SetPosition_Get_Position_22 = default(GameObject);
	/// <summary>
	/// Node 23 removes the component named BuildFX_B_Owner_Component from the parent with no delay.
	/// </summary>
	uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_23 = new uScriptAct_DestroyComponent( );
	GameObject[] logic_uScriptAct_DestroyComponent_Target_23 = new GameObject[]{};
	string[] logic_uScriptAct_DestroyComponent_ComponentName_23 = new string[]{"BuildFX_B_Owner_Component"};
	float logic_uScriptAct_DestroyComponent_DelayTime_23 = (float)0;
	bool logic_uScriptAct_DestroyComponent_Out_23 = true;
	/// <summary>
	/// Node 24 removes the uScript_Global component from the parent with no delay; this is the
	/// component whose start event SyncUnityHooks subscribed to.
	/// </summary>
	uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_24 = new uScriptAct_DestroyComponent( );
	GameObject[] logic_uScriptAct_DestroyComponent_Target_24 = new GameObject[]{};
	string[] logic_uScriptAct_DestroyComponent_ComponentName_24 = new string[]{"uScript_Global"};
	float logic_uScriptAct_DestroyComponent_DelayTime_24 = (float)0;
	bool logic_uScriptAct_DestroyComponent_Out_24 = true;
	/// <summary>
	/// Each IsNullDestroy node is given one object and an empty Destroy array, and the chain
	/// continues only when its Out flag is set after In.
	/// </summary>
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_25 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_25 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_25 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_25 = true;
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_26 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_26 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_26 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_26 = true;
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_27 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_27 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_27 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_27 = true;
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_28 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_28 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_28 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_28 = true;
	/// <summary>
	/// Node 30 copies an existing object rather than loading one: the resource path and name are
	/// empty and the offset is zero. Relay_In_30 supplies the prototype and spawn point.
	/// </summary>
	uScriptAct_DuplicateObject logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30 = new uScriptAct_DuplicateObject( );
	GameObject logic_uScriptAct_DuplicateObject_ObjectPrototype_30 = default(GameObject);
	System.String logic_uScriptAct_DuplicateObject_ResourcePath_30 = @"";
	GameObject logic_uScriptAct_DuplicateObject_SpawnPoint_30 = default(GameObject);
	System.String logic_uScriptAct_DuplicateObject_SpawnedName_30 = @"";
	Vector3 logic_uScriptAct_DuplicateObject_LocationOffset_30 = new Vector3( (float)0, (float)0, (float)0 );
	bool logic_uScriptAct_DuplicateObject_Immediate_30 = (bool)true;
	GameObject logic_uScriptAct_DuplicateObject_SpawnedGameObject_30 = default(GameObject);
	int logic_uScriptAct_DuplicateObject_SpawnedInstancedID_30 = default(int);
	/// <summary>
	/// Node 31 sets Null or Ok for the spawned effect, and Relay_In_31 branches on each separately.
	/// </summary>
	uScriptAct_IsNull logic_uScriptAct_IsNull_uScriptAct_IsNull_31 = new uScriptAct_IsNull( );
	GameObject logic_uScriptAct_IsNull_Target_31 = default(GameObject);
	bool logic_uScriptAct_IsNull_Out_31 = true;
	bool logic_uScriptAct_IsNull_Null_31 = true;
	bool logic_uScriptAct_IsNull_Ok_31 = true;
	/// <summary>
	/// Delay node 32 waits 3.6 seconds after the glow animation starts, then leads to BuildGlow
	/// being destroyed.
	/// </summary>
	uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_32 = new uScriptAct_Delay( );
	float logic_uScriptAct_Delay_Duration_32 = (float)3.6;
	bool logic_uScriptAct_Delay_Immediate_32 = (bool)true;
	bool logic_uScriptAct_Delay_AfterDelay_32 = true;
	bool logic_uScriptAct_Delay_DrivenDelay_32 = false;
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_33 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_33 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_33 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_33 = true;
	/// <summary>
	/// Delay node 34 waits 0.1 seconds; it sets the polling interval for re-checking whether the
	/// spawned effect still exists.
	/// </summary>
	uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_34 = new uScriptAct_Delay( );
	float logic_uScriptAct_Delay_Duration_34 = (float)0.1;
	bool logic_uScriptAct_Delay_Immediate_34 = (bool)true;
	bool logic_uScriptAct_Delay_AfterDelay_34 = true;
	bool logic_uScriptAct_Delay_DrivenDelay_34 = false;
	/// <summary>
	/// Node 36 sets the copy's scale to the Scale vector taken from local_35.
	/// </summary>
	uScriptAct_SetGameObjectScale logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36 = new uScriptAct_SetGameObjectScale( );
	GameObject[] logic_uScriptAct_SetGameObjectScale_Target_36 = new GameObject[]{};
	Vector3 logic_uScriptAct_SetGameObjectScale_Scale_36 = new Vector3( );
	bool logic_uScriptAct_SetGameObjectScale_Out_36 = true;
	/// <summary>
	/// Node 37 returns the target's global scale both as a vector and as separate X, Y and Z
	/// values; only the vector is used.
	/// </summary>
	uScriptAct_GetGameObjectGlobalScale logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_37 = new uScriptAct_GetGameObjectGlobalScale( );
	GameObject logic_uScriptAct_GetGameObjectGlobalScale_Target_37 = default(GameObject);
	bool logic_uScriptAct_GetGameObjectGlobalScale_Out_37 = true;
	Vector3 logic_uScriptAct_GetGameObjectGlobalScale_Scale_37 = new Vector3( );
	float logic_uScriptAct_GetGameObjectGlobalScale_X_37 = default(float);
	float logic_uScriptAct_GetGameObjectGlobalScale_Y_37 = default(float);
	float logic_uScriptAct_GetGameObjectGlobalScale_Z_37 = default(float);
	/// <summary>
	/// Node 38 destroys each work child with no delay.
	/// </summary>
	uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_38 = new uScriptAct_Destroy( );
	GameObject[] logic_uScriptAct_Destroy_Target_38 = new GameObject[]{};
	float logic_uScriptAct_Destroy_DelayTime_38 = (float)0;
	bool logic_uScriptAct_Destroy_Out_38 = true;
	/// <summary>
	/// Node 41 searches BuildGlow's whole hierarchy for the tag work. Both its ChildrenFound and
	/// ChildrenNotFound outputs lead on.
	/// </summary>
	uScriptAct_GetChildrenByTag logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_41 = new uScriptAct_GetChildrenByTag( );
	GameObject logic_uScriptAct_GetChildrenByTag_Target_41 = default(GameObject);
	System.String logic_uScriptAct_GetChildrenByTag_Tag_41 = "work";
	uScriptAct_GetChildrenByTag.SearchType logic_uScriptAct_GetChildrenByTag_SearchMethod_41 = default(uScriptAct_GetChildrenByTag.SearchType);
	bool logic_uScriptAct_GetChildrenByTag_recursive_41 = (bool)true;
	bool logic_uScriptAct_GetChildrenByTag_Out_41 = true;
	bool logic_uScriptAct_GetChildrenByTag_ChildrenFound_41 = true;
	bool logic_uScriptAct_GetChildrenByTag_ChildrenNotFound_41 = true;
	GameObject logic_uScriptAct_GetChildrenByTag_FirstChild_41 = default(GameObject);
	GameObject[] logic_uScriptAct_GetChildrenByTag_Children_41 = new GameObject[]{};
	int logic_uScriptAct_GetChildrenByTag_ChildrenCount_41 = default(int);
	/// <summary>
	/// Loop node 42 walks the work children, driven from Update in the same way as loop 14.
	/// </summary>
	uScriptAct_ForEachListGameObjectAuto logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42 = new uScriptAct_ForEachListGameObjectAuto( );
	GameObject[] logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42 = new GameObject[]{};
	bool logic_uScriptAct_ForEachListGameObjectAuto_Immediate_42 = (bool)true;
	bool logic_uScriptAct_ForEachListGameObjectAuto_Done_42 = true;
	bool logic_uScriptAct_ForEachListGameObjectAuto_Iteration_42 = true;
	GameObject logic_uScriptAct_ForEachListGameObjectAuto_go_42 = default(GameObject);
	bool logic_uScriptAct_ForEachListGameObjectAuto_Driven_42 = false;
	/// <summary>
	/// IsNullDestroy nodes 51 and 59 end their branches; nothing follows their Out flags.
	/// </summary>
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_51 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_51 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_51 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_51 = true;
	IsNullDestroy logic_IsNullDestroy_IsNullDestroy_59 = new IsNullDestroy( );
	GameObject logic_IsNullDestroy_GameObject_59 = default(GameObject);
	GameObject[] logic_IsNullDestroy_Destroy_59 = new GameObject[]{};
	bool logic_IsNullDestroy_Out_59 = true;
	/// <summary>
	/// SetPosition node 60 gets the {60} value, with owner_Connection_57 in both roles.
	/// </summary>
	SetPosition logic_SetPosition_SetPosition_60 = new SetPosition( );
	float[] logic_SetPosition_Value_60 = new float[]{(float)60};
	GameObject[] logic_SetPosition_Set_Position_60 = new GameObject[]{};
	bool logic_SetPosition_Out_60 = true;
	GameObject logic_SetPosition_Get_Position_60 = default(GameObject);
	/// <summary>
	/// Delay node 145 waits 1 second after the glow animation starts, then runs the SetPosition 60
	/// branch on the parent.
	/// </summary>
	uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_145 = new uScriptAct_Delay( );
	float logic_uScriptAct_Delay_Duration_145 = (float)1;
	bool logic_uScriptAct_Delay_Immediate_145 = (bool)true;
	bool logic_uScriptAct_Delay_AfterDelay_145 = true;
	bool logic_uScriptAct_Delay_DrivenDelay_145 = false;
	/// <summary>
	/// Prepares the nodes that have their own Unity callbacks and subscribes to the four completion
	/// events. This runs before Start, so the handlers are in place before any node can finish.
	/// </summary>
	public void Awake()
	{
		// Only the SetPosition and IsNullDestroy nodes receive Awake, Start and OnDestroy; the
		// other nodes need only SetParent and In.
		logic_SetPosition_SetPosition_20.Awake();
		logic_SetPosition_SetPosition_21.Awake();
		logic_SetPosition_SetPosition_22.Awake();
		logic_IsNullDestroy_IsNullDestroy_25.Awake();
		logic_IsNullDestroy_IsNullDestroy_26.Awake();
		logic_IsNullDestroy_IsNullDestroy_27.Awake();
		logic_IsNullDestroy_IsNullDestroy_28.Awake();
		logic_IsNullDestroy_IsNullDestroy_33.Awake();
		logic_IsNullDestroy_IsNullDestroy_51.Awake();
		logic_IsNullDestroy_IsNullDestroy_59.Awake();
		logic_SetPosition_SetPosition_60.Awake();
		// These subscriptions are how the chain continues after asynchronous steps: spawns 7 and
		// 30 report their result only through FinishedSpawning. OnDestroy removes the same four
		// handlers.
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished += new uScriptAct_PlayAnimationNameRecursively.uScriptEventHandler(uScriptAct_PlayAnimationNameRecursively_Finished_1);
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Finished += new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_6);
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.FinishedSpawning += new uScriptAct_SpawnPrefab.uScriptEventHandler(uScriptAct_SpawnPrefab_FinishedSpawning_7);
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30.FinishedSpawning += new uScriptAct_DuplicateObject.uScriptEventHandler(uScriptAct_DuplicateObject_FinishedSpawning_30);
	}
	/// <summary>
	/// Fills the owner connections and hooks the start event before forwarding Start to the same
	/// node set that Awake uses.
	/// </summary>
	public void Start()
	{
		// Must run first: until it runs every owner_Connection_ field is null, and no handler is
		// attached to uScriptStart.
		SyncUnityHooks();
		logic_SetPosition_SetPosition_20.Start();
		logic_SetPosition_SetPosition_21.Start();
		logic_SetPosition_SetPosition_22.Start();
		logic_IsNullDestroy_IsNullDestroy_25.Start();
		logic_IsNullDestroy_IsNullDestroy_26.Start();
		logic_IsNullDestroy_IsNullDestroy_27.Start();
		logic_IsNullDestroy_IsNullDestroy_28.Start();
		logic_IsNullDestroy_IsNullDestroy_33.Start();
		logic_IsNullDestroy_IsNullDestroy_51.Start();
		logic_IsNullDestroy_IsNullDestroy_59.Start();
		logic_SetPosition_SetPosition_60.Start();
	}
	/// <summary>
	/// Advances the chain once per frame: it ticks the nodes that have their own Update, then
	/// resumes every delay or loop whose Driven flag is still set.
	/// </summary>
	public void Update()
	{
		SyncEventListeners ();

		// Only nodes with per-frame work are ticked here, including both spawn nodes, which can
		// raise FinishedSpawning from these calls.
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Update();
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Update();
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.Update();
		logic_SetPosition_SetPosition_20.Update();
		logic_SetPosition_SetPosition_21.Update();
		logic_SetPosition_SetPosition_22.Update();
		logic_IsNullDestroy_IsNullDestroy_25.Update();
		logic_IsNullDestroy_IsNullDestroy_26.Update();
		logic_IsNullDestroy_IsNullDestroy_27.Update();
		logic_IsNullDestroy_IsNullDestroy_28.Update();
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30.Update();
		logic_IsNullDestroy_IsNullDestroy_33.Update();
		logic_IsNullDestroy_IsNullDestroy_51.Update();
		logic_IsNullDestroy_IsNullDestroy_59.Update();
		logic_SetPosition_SetPosition_60.Update();
		// Each Driven flag is set when its step starts and stays true until the node's Driven or
		// DrivenDelay call returns false. Each frame, these checks resume only those delays and
		// loops that are still pending.
		if ( logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 )
		{
			Relay_Driven_14();
		}
		if ( logic_uScriptAct_Delay_DrivenDelay_19 )
		{
			Relay_DrivenDelay_19();
		}
		if ( logic_uScriptAct_Delay_DrivenDelay_32 )
		{
			Relay_DrivenDelay_32();
		}
		if ( logic_uScriptAct_Delay_DrivenDelay_34 )
		{
			Relay_DrivenDelay_34();
		}
		if ( logic_uScriptAct_ForEachListGameObjectAuto_Driven_42 )
		{
			Relay_Driven_42();
		}
		if ( logic_uScriptAct_Delay_DrivenDelay_145 )
		{
			Relay_DrivenDelay_145();
		}
	}

	/// <summary>
	/// Resolves every owner connection to the parent and subscribes to the parent's start event,
	/// creating the uScript_Global component first if the parent lacks one.
	/// </summary>
	void SyncUnityHooks()
	{
		SyncEventListeners();
		// Brings every _previous shadow in line with its local. At Start all of these still hold
		// their default null.
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
			this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
		}
		if ( this.local_40_UnityEngine_GameObject_previous!=local_40_UnityEngine_GameObject ) {
			this.local_40_UnityEngine_GameObject_previous=local_40_UnityEngine_GameObject;
		}
		if ( this.local_Duplicate_UnityEngine_GameObject_previous!=local_Duplicate_UnityEngine_GameObject ) {
			this.local_Duplicate_UnityEngine_GameObject_previous=local_Duplicate_UnityEngine_GameObject;
		}
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		// Each connection is filled only while it is null, so calling this again leaves an
		// existing handle as it is.
		if ( null == owner_Connection_15 ) {
			owner_Connection_15=parentGameObject as GameObject;
		}
		// Connection 43 also carries the start-event subscription. The subscription happens only
		// on the call that fills it, which prevents the handler from being added twice.
		if ( null == owner_Connection_43 ) {
			owner_Connection_43=parentGameObject as GameObject;
			if ( null != owner_Connection_43 ) {
				// If the parent has no uScript_Global component, one is added so that the
				// uScriptStart event exists to subscribe to.
				uScript_Global uscript_global_Component = owner_Connection_43.GetComponent<uScript_Global>();
				if ( null == uscript_global_Component ) {
					uscript_global_Component = owner_Connection_43.AddComponent<uScript_Global>();
				}
				if ( null != uscript_global_Component ) {
					uscript_global_Component.uScriptStart += Instance_uScriptStart_16;
				}
			}
		}
		if ( null == owner_Connection_44 ) {
			owner_Connection_44=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_45 ) {
			owner_Connection_45=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_47 ) {
			owner_Connection_47=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_48 ) {
			owner_Connection_48=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_49 ) {
			owner_Connection_49=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_50 ) {
			owner_Connection_50=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_52 ) {
			owner_Connection_52=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_57 ) {
			owner_Connection_57=parentGameObject as GameObject;
		}
		if ( null == owner_Connection_58 ) {
			owner_Connection_58=parentGameObject as GameObject;
		}
	}
	/// <summary>
	/// Has an empty body, so the calls from Update and SyncUnityHooks do nothing.
	/// </summary>
	void SyncEventListeners()
	{
	}




	/// <summary>
	/// Detaches the start handler from whatever uScript_Global is on the parent at teardown. If
	/// that component has already been removed, for example by Relay_In_24, there is nothing to
	/// detach.
	/// </summary>
	void UnregisterEventListeners()
	{
		if ( null != owner_Connection_43 ) {
			uScript_Global uscript_global_Component = owner_Connection_43.GetComponent<uScript_Global>();
			if ( null != uscript_global_Component ) {
				uscript_global_Component.uScriptStart -= Instance_uScriptStart_16;
			}
		}
	}

	/// <summary>
	/// Records the parent and passes it to every node, including the nodes that have no Awake or
	/// Start of their own. It must be called before Start for SyncUnityHooks to see a parent.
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
		logic_uScriptAct_Delay_uScriptAct_Delay_19.SetParent(g);
		logic_SetPosition_SetPosition_20.SetParent(g);
		logic_SetPosition_SetPosition_21.SetParent(g);
		logic_SetPosition_SetPosition_22.SetParent(g);
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_23.SetParent(g);
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_24.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_25.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_26.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_27.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_28.SetParent(g);
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30.SetParent(g);
		logic_uScriptAct_IsNull_uScriptAct_IsNull_31.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_32.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_33.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_34.SetParent(g);
		logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.SetParent(g);
		logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_37.SetParent(g);
		logic_uScriptAct_Destroy_uScriptAct_Destroy_38.SetParent(g);
		logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_41.SetParent(g);
		logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_51.SetParent(g);
		logic_IsNullDestroy_IsNullDestroy_59.SetParent(g);
		logic_SetPosition_SetPosition_60.SetParent(g);
		logic_uScriptAct_Delay_uScriptAct_Delay_145.SetParent(g);	}

	/// <summary>
	/// Undoes Awake and SyncUnityHooks: it drops the start-event handler and the four completion
	/// handlers, then forwards OnDestroy to the nodes that have one.
	/// </summary>
	public void OnDestroy()
	{
		// Runs before the node teardown, so that the parent's uScript_Global stops calling into
		// this object.
		UnregisterEventListeners();
		// Removing a new delegate built from the same method and target detaches the one added in
		// Awake, because C# delegate equality compares the target and the method.
		logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished -= new uScriptAct_PlayAnimationNameRecursively.uScriptEventHandler(uScriptAct_PlayAnimationNameRecursively_Finished_1);
		logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Finished -= new uScriptAct_PlayAllAnimationsRecursively.uScriptEventHandler(uScriptAct_PlayAllAnimationsRecursively_Finished_6);
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.FinishedSpawning -= new uScriptAct_SpawnPrefab.uScriptEventHandler(uScriptAct_SpawnPrefab_FinishedSpawning_7);
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30.FinishedSpawning -= new uScriptAct_DuplicateObject.uScriptEventHandler(uScriptAct_DuplicateObject_FinishedSpawning_30);
		logic_SetPosition_SetPosition_20.OnDestroy();
		logic_SetPosition_SetPosition_21.OnDestroy();
		logic_SetPosition_SetPosition_22.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_25.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_26.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_27.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_28.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_33.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_51.OnDestroy();
		logic_IsNullDestroy_IsNullDestroy_59.OnDestroy();
		logic_SetPosition_SetPosition_60.OnDestroy();
	}


	/// <summary>
	/// Entry point of the whole sequence: the parent's uScript_Global raises uScriptStart, and the
	/// chain begins at the null check in Relay_In_25.
	/// </summary>
	void Instance_uScriptStart_16(object o, System.EventArgs e)
	{
		Relay_uScriptStart_16();
	}

	/// <summary>
	/// Forwards node 1's Finished event; Relay_Finished_1 has no body, so nothing follows from it.
	/// </summary>
	void uScriptAct_PlayAnimationNameRecursively_Finished_1(object o, System.EventArgs e)
	{
		Relay_Finished_1();
	}
	/// <summary>
	/// Forwards node 6's Finished event to Relay_Finished_6, which is also empty.
	/// </summary>
	void uScriptAct_PlayAllAnimationsRecursively_Finished_6(object o, System.EventArgs e)
	{
		Relay_Finished_6();
	}

	/// <summary>
	/// Takes the spawned instance from node 7's output field before continuing, so that Relay_In_26
	/// and the effect steps after it all read the new object.
	/// </summary>
	void uScriptAct_SpawnPrefab_FinishedSpawning_7(object o, System.EventArgs e)
	{
		local_0_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7;
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		Relay_FinishedSpawning_7();
	}

	/// <summary>
	/// Stores the finished copy in local_Duplicate first, because Relay_In_36 and Relay_In_13 read
	/// it from there.
	/// </summary>
	void uScriptAct_DuplicateObject_FinishedSpawning_30(object o, System.EventArgs e)
	{
		local_Duplicate_UnityEngine_GameObject = (GameObject) logic_uScriptAct_DuplicateObject_SpawnedGameObject_30;
		if ( this.local_Duplicate_UnityEngine_GameObject_previous!=local_Duplicate_UnityEngine_GameObject ) {
			this.local_Duplicate_UnityEngine_GameObject_previous=local_Duplicate_UnityEngine_GameObject;
		}
		Relay_FinishedSpawning_30();
	}

	/// <summary>
	/// Has an empty body; the glow chain continues from node 1's Out flag in Relay_In_1, not from
	/// this event.
	/// </summary>
	void Relay_Finished_1()
	{
	}

	/// <summary>
	/// Plays the glow clip on BuildGlow. If the node sets Out, two timers start: the 3.6-second
	/// removal and the 1-second SetPosition branch.
	/// </summary>
	void Relay_In_1()
	{
		{
			int index = 0;
			if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
				this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			}
			// Target arrays are reused across calls: on first use the array grows from empty to
			// one slot, and after that slot 0 is simply overwritten.
			if ( logic_uScriptAct_PlayAnimationNameRecursively_Target_1.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_PlayAnimationNameRecursively_Target_1, index+1);
			}
			logic_uScriptAct_PlayAnimationNameRecursively_Target_1[index++] = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.In(logic_uScriptAct_PlayAnimationNameRecursively_Target_1, logic_uScriptAct_PlayAnimationNameRecursively_Animation_1, logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1, logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1, logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1);
		}
		// Relay_In_32 is started before Relay_In_145, but each delay waits on its own clock, so
		// with timing from the same moment the 1-second branch fires before the 3.6-second one.
		if ( logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Out == true )
		{
			Relay_In_32();
			Relay_In_145();
		}
	}

	/// <summary>
	/// Loads the glow animation clip onto BuildGlow, then moves BuildGlow through the SetPosition
	/// step in Relay_In_22.
	/// </summary>
	void Relay_In_2()
	{
		{
			int index = 0;
			if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
				this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_AssignAnimationClip_Target_2.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_AssignAnimationClip_Target_2, index+1);
			}
			logic_uScriptAct_AssignAnimationClip_Target_2[index++] = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.In(logic_uScriptAct_AssignAnimationClip_Target_2, logic_uScriptAct_AssignAnimationClip_animationClipPath_2, logic_uScriptAct_AssignAnimationClip_ismat_2);
		}
		if ( logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.Out == true )
		{
			Relay_In_22();
		}
	}

	/// <summary>
	/// Starts the visible part of the effect on BuildGlow. It reaches here either after every work
	/// child has been removed or straight away when there were none.
	/// </summary>
	void Relay_In_3()
	{
		{
			int index = 0;
			if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
				this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_AssignMaterialMeshRenderer_Target_3.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, index+1);
			}
			logic_uScriptAct_AssignMaterialMeshRenderer_Target_3[index++] = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.In(logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3, logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3);
		}
		// Relay_In_2 runs to the end first, so the glow animation and its timers are started
		// before Relay_In_7 spawns BuildB_FX.
		if ( logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.Out == true )
		{
			Relay_In_2();
			Relay_In_7();
		}
	}

	/// <summary>
	/// Destroys BuildGlow immediately, then starts watching whether the spawned effect is gone.
	/// </summary>
	void Relay_In_4()
	{
		{
			int index = 0;
			if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
				this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_Destroy_Target_4.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_Destroy_Target_4, index+1);
			}
			logic_uScriptAct_Destroy_Target_4[index++] = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			logic_uScriptAct_Destroy_uScriptAct_Destroy_4.In(logic_uScriptAct_Destroy_Target_4, logic_uScriptAct_Destroy_DelayTime_4);
		}
		// On Out, Relay_In_31 begins the loop that checks every 0.1 seconds whether the spawned
		// effect still exists.
		if ( logic_uScriptAct_Destroy_uScriptAct_Destroy_4.Out == true )
		{
			Relay_In_31();
		}
	}

	/// <summary>
	/// Schedules the spawned effect for destruction 3.6 seconds later. This is the last step of the
	/// effect branch.
	/// </summary>
	void Relay_In_5()
	{
		{
			int index = 0;
			if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
				this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_Destroy_Target_5.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_Destroy_Target_5, index+1);
			}
			logic_uScriptAct_Destroy_Target_5[index++] = (GameObject)local_0_UnityEngine_GameObject;
			logic_uScriptAct_Destroy_uScriptAct_Destroy_5.In(logic_uScriptAct_Destroy_Target_5, logic_uScriptAct_Destroy_DelayTime_5);
		}
	}

	/// <summary>
	/// Has an empty body; the effect branch continues from node 6's Out flag in Relay_In_6.
	/// </summary>
	void Relay_Finished_6()
	{
	}

	/// <summary>
	/// Plays every animation under the spawned effect once, then schedules the effect's removal.
	/// </summary>
	void Relay_In_6()
	{
		{
			int index = 0;
			if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
				this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_PlayAllAnimationsRecursively_Target_6.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_PlayAllAnimationsRecursively_Target_6, index+1);
			}
			logic_uScriptAct_PlayAllAnimationsRecursively_Target_6[index++] = (GameObject)local_0_UnityEngine_GameObject;
			logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.In(logic_uScriptAct_PlayAllAnimationsRecursively_Target_6, logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_6, logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_6, logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_6, logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_6);
		}
		// Removal is queued as soon as playback starts. With the 3.6-second delay, an effect that
		// starts at t = 0 is destroyed at about t = 3.6.
		if ( logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_6.Out == true )
		{
			Relay_In_5();
		}
	}

	/// <summary>
	/// The spawn has completed and local_0 has been updated by the handler; the effect branch
	/// begins with a null check on it.
	/// </summary>
	void Relay_FinishedSpawning_7()
	{
		Relay_In_26();
	}

	/// <summary>
	/// Spawns BuildB_FX at the parent. The chain continues from the FinishedSpawning event rather
	/// than from this method.
	/// </summary>
	void Relay_In_7()
	{
		// The spawn point is read from owner_Connection_47 on every call, so it follows whatever
		// SyncUnityHooks resolved.
		logic_uScriptAct_SpawnPrefab_SpawnPoint_7 = (GameObject)owner_Connection_47;
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_7.In(logic_uScriptAct_SpawnPrefab_PrefabName_7, logic_uScriptAct_SpawnPrefab_ResourcePath_7, logic_uScriptAct_SpawnPrefab_SpawnPoint_7, logic_uScriptAct_SpawnPrefab_SpawnedName_7, logic_uScriptAct_SpawnPrefab_LocationOffset_7, out logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7, out logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_7);
		// The instance is stored here as well as in the event handler, so local_0 holds it even
		// before FinishedSpawning fires.
		local_0_UnityEngine_GameObject = (GameObject) logic_uScriptAct_SpawnPrefab_SpawnedGameObject_7;
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
	}

	/// <summary>
	/// Collects the parent's children tagged BuildFX and continues only if at least one was found.
	/// </summary>
	void Relay_In_8()
	{
		logic_uScriptAct_GetChildrenByTag_Target_8 = (GameObject)owner_Connection_45;
		logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8.In(logic_uScriptAct_GetChildrenByTag_Target_8, logic_uScriptAct_GetChildrenByTag_Tag_8, logic_uScriptAct_GetChildrenByTag_SearchMethod_8, logic_uScriptAct_GetChildrenByTag_recursive_8, out logic_uScriptAct_GetChildrenByTag_FirstChild_8, out logic_uScriptAct_GetChildrenByTag_Children_8, out logic_uScriptAct_GetChildrenByTag_ChildrenCount_8);
		// The found children are stored before the ChildrenFound check, so local_ObjectsList holds
		// the latest search result even when the chain stops here.
		local_ObjectsList_TagedBuildFX_UnityEngine_GameObjectArray = (GameObject[]) logic_uScriptAct_GetChildrenByTag_Children_8;
		// With no BuildFX children, ChildrenFound is not set and the sequence ends without
		// creating BuildGlow or spawning anything.
		if ( logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_8.ChildrenFound == true )
		{
			Relay_In_28();
		}
	}

	/// <summary>
	/// Creates BuildGlow at the parent's world position and, on Out, starts the loop that fills it
	/// with copies.
	/// </summary>
	void Relay_In_10()
	{
		// local_18 was written by Relay_In_17 just before this call, so BuildGlow appears where
		// the parent stood at that moment.
		logic_uScriptAct_CreateGameObject_Location_10 = local_18_UnityEngine_Vector3;
		logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10.In(logic_uScriptAct_CreateGameObject_Name_10, logic_uScriptAct_CreateGameObject_Location_10, out logic_uScriptAct_CreateGameObject_newGameObject_10 );
		local_CreatedBuildGlow_Obj_UnityEngine_GameObject = (GameObject) logic_uScriptAct_CreateGameObject_newGameObject_10;
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		// Loop 14 reads local_CreatedBuildGlow_Obj only through later steps, so BuildGlow must
		// exist before the loop starts.
		if ( logic_uScriptAct_CreateGameObject_uScriptAct_CreateGameObject_10.Out == true )
		{
			Relay_In_14();
		}
	}

	/// <summary>
	/// Makes the scaled copy a child of BuildGlow, without applying a relative offset or rotation.
	/// </summary>
	void Relay_In_13()
	{
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		// BuildGlow is the Target and the copy is the Attachment, so the copy is the object that
		// moves under BuildGlow.
		logic_uScriptAct_AttachToGameObject_Target_13 = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		if ( this.local_Duplicate_UnityEngine_GameObject_previous!=local_Duplicate_UnityEngine_GameObject ) {
			this.local_Duplicate_UnityEngine_GameObject_previous=local_Duplicate_UnityEngine_GameObject;
		}
		logic_uScriptAct_AttachToGameObject_Attachment_13 = (GameObject)local_Duplicate_UnityEngine_GameObject;
		logic_uScriptAct_AttachToGameObject_uScriptAct_AttachToGameObject_13.In(logic_uScriptAct_AttachToGameObject_Target_13, logic_uScriptAct_AttachToGameObject_Attachment_13, logic_uScriptAct_AttachToGameObject_UseRelativeOffset_13, logic_uScriptAct_AttachToGameObject_RelativeOffset_13, logic_uScriptAct_AttachToGameObject_UseRelativeRotation_13, logic_uScriptAct_AttachToGameObject_RelativeRotation_13);
	}

	/// <summary>
	/// Starts the loop over the BuildFX children. Each Iteration copies one child; Done moves on to
	/// clearing the work children under BuildGlow.
	/// </summary>
	void Relay_In_14()
	{
		{
			int index = 0;
			{
				// The node's list is resized to exactly the source length and then filled, so a
				// source of 3 elements gives a list of length 3, even if the list held 5 elements
				// before.
				System.Array scanArray_14 = (System.Array) local_ObjectsList_TagedBuildFX_UnityEngine_GameObjectArray;
				if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14.Length!=index + scanArray_14.Length) {
					Array.Resize(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index + scanArray_14.Length);
				}
				Array.Copy(scanArray_14, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index, scanArray_14.Length);
				index += scanArray_14.Length;
			}
			logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.In(logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, out logic_uScriptAct_ForEachListGameObjectAuto_go_14);
			// Set right after In, so Update calls Relay_Driven_14 from the next frame on until
			// Driven returns false.
			logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = true;
			local_12_UnityEngine_GameObject = (GameObject) logic_uScriptAct_ForEachListGameObjectAuto_go_14;
			if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
				this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
			}
		}
		// Done and Iteration are checked separately, so a single call can start both the next copy
		// and the work-child search if the node sets both.
		if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Done == true )
		{
			Relay_In_41();
		}
		if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Iteration == true )
		{
			Relay_In_37();
		}
	}

	/// <summary>
	/// Advances loop 14 by one step per frame. The list is re-copied from local_ObjectsList first,
	/// so the node always sees the current search result.
	/// </summary>
	void Relay_Driven_14()
	{
		{
			int index = 0;
			{
				System.Array scanArray_14 = (System.Array) local_ObjectsList_TagedBuildFX_UnityEngine_GameObjectArray;
				if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14.Length!=index + scanArray_14.Length) {
					Array.Resize(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index + scanArray_14.Length);
				}
				Array.Copy(scanArray_14, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_14, index, scanArray_14.Length);
				index += scanArray_14.Length;
			}
			// The return value becomes the new Driven flag; once it is false, Update stops calling
			// this method.
			logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 = logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Driven(out logic_uScriptAct_ForEachListGameObjectAuto_go_14);
			// Outputs are acted on only while the node still reports that it is driving, which
			// matches the body of Relay_In_14.
			if ( logic_uScriptAct_ForEachListGameObjectAuto_Driven_14 )
			{
				local_12_UnityEngine_GameObject = (GameObject) logic_uScriptAct_ForEachListGameObjectAuto_go_14;
				if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
					this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
				}
				if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Done == true )
				{
					Relay_In_41();
				}
				if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_14.Iteration == true )
				{
					Relay_In_37();
				}
			}
		}
	}

	/// <summary>
	/// Bridges the start event to the first step of the chain.
	/// </summary>
	void Relay_uScriptStart_16()
	{
		Relay_In_25();
	}

	/// <summary>
	/// Reads the parent's world position into local_18 and, on Out, creates BuildGlow there.
	/// </summary>
	void Relay_In_17()
	{
		logic_uScriptAct_GetPositionAndRotation_Target_17 = (GameObject)owner_Connection_48;
		logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17.In(logic_uScriptAct_GetPositionAndRotation_Target_17, logic_uScriptAct_GetPositionAndRotation_GetLocal_17, out logic_uScriptAct_GetPositionAndRotation_Position_17, out logic_uScriptAct_GetPositionAndRotation_Rotation_17, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_17, out logic_uScriptAct_GetPositionAndRotation_Forward_17, out logic_uScriptAct_GetPositionAndRotation_Up_17, out logic_uScriptAct_GetPositionAndRotation_Right_17 );
		// Only Position is carried forward; the rotation and direction outputs stay in their node
		// fields.
		local_18_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_GetPositionAndRotation_Position_17;
		if ( logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_17.Out == true )
		{
			Relay_In_10();
		}
	}

	/// <summary>
	/// Starts a 3-second delay and continues to Relay_In_20 when the node's Immediate output is
	/// set. DrivenDelay_19 lets Update resume it each frame.
	/// </summary>
	void Relay_In_19()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_19.In(logic_uScriptAct_Delay_Duration_19);
		logic_uScriptAct_Delay_DrivenDelay_19 = true;
		// This delay branches on Immediate, whereas delays 32, 34 and 145 branch on AfterDelay.
		if ( logic_uScriptAct_Delay_uScriptAct_Delay_19.Immediate == true )
		{
			Relay_In_20();
		}
	}

	/// <summary>
	/// Called by Update while DrivenDelay_19 is true. The node's return value decides whether
	/// polling continues.
	/// </summary>
	void Relay_DrivenDelay_19()
	{
		// Continuation requires both that the delay is still driving and that Immediate is set.
		logic_uScriptAct_Delay_DrivenDelay_19 = logic_uScriptAct_Delay_uScriptAct_Delay_19.DrivenDelay();
		if ( logic_uScriptAct_Delay_DrivenDelay_19 && logic_uScriptAct_Delay_uScriptAct_Delay_19.Immediate )
		{
			Relay_In_20();
		}
	}

	/// <summary>
	/// Applies the {60} value to the parent through owner_Connection_50 and, on Out, runs the null
	/// check in Relay_In_51.
	/// </summary>
	void Relay_In_20()
	{
		{
			int index = 0;
			if ( logic_SetPosition_Set_Position_20.Length<index+1 )
			{
				Array.Resize(ref logic_SetPosition_Set_Position_20, index+1);
			}
			logic_SetPosition_Set_Position_20[index++] = (GameObject)owner_Connection_50;
		}
		logic_SetPosition_Get_Position_20 = (GameObject)owner_Connection_50;
		logic_SetPosition_SetPosition_20.In(logic_SetPosition_Value_20, logic_SetPosition_Set_Position_20, logic_SetPosition_Get_Position_20);
		if ( logic_SetPosition_SetPosition_20.Out == true )
		{
			Relay_In_51();
		}
	}

	/// <summary>
	/// Applies the {60} value to the spawned effect, then checks the effect again before playing
	/// its animations.
	/// </summary>
	void Relay_In_21()
	{
		{
			int index = 0;
			if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
				this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
			}
			if ( logic_SetPosition_Set_Position_21.Length<index+1 )
			{
				Array.Resize(ref logic_SetPosition_Set_Position_21, index+1);
			}
			logic_SetPosition_Set_Position_21[index++] = (GameObject)local_0_UnityEngine_GameObject;
		}
		// The shadow check is repeated because local_0 is read twice, once as the target array
		// entry and once as the Get_Position object.
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		logic_SetPosition_Get_Position_21 = (GameObject)local_0_UnityEngine_GameObject;
		logic_SetPosition_SetPosition_21.In(logic_SetPosition_Value_21, logic_SetPosition_Set_Position_21, logic_SetPosition_Get_Position_21);
		if ( logic_SetPosition_SetPosition_21.Out == true )
		{
			Relay_In_27();
		}
	}

	/// <summary>
	/// Applies the {60} value to BuildGlow and, on Out, starts the glow animation in Relay_In_1.
	/// </summary>
	void Relay_In_22()
	{
		{
			int index = 0;
			if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
				this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
			}
			if ( logic_SetPosition_Set_Position_22.Length<index+1 )
			{
				Array.Resize(ref logic_SetPosition_Set_Position_22, index+1);
			}
			logic_SetPosition_Set_Position_22[index++] = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		logic_SetPosition_Get_Position_22 = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		logic_SetPosition_SetPosition_22.In(logic_SetPosition_Value_22, logic_SetPosition_Set_Position_22, logic_SetPosition_Get_Position_22);
		if ( logic_SetPosition_SetPosition_22.Out == true )
		{
			Relay_In_1();
		}
	}

	/// <summary>
	/// Removes the component named BuildFX_B_Owner_Component from the parent. It runs only after
	/// Relay_In_31 sees that the spawned effect is null.
	/// </summary>
	void Relay_In_23()
	{
		{
			int index = 0;
			if ( logic_uScriptAct_DestroyComponent_Target_23.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_DestroyComponent_Target_23, index+1);
			}
			logic_uScriptAct_DestroyComponent_Target_23[index++] = (GameObject)owner_Connection_15;
		}
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_23.In(logic_uScriptAct_DestroyComponent_Target_23, logic_uScriptAct_DestroyComponent_ComponentName_23, logic_uScriptAct_DestroyComponent_DelayTime_23);
	}

	/// <summary>
	/// Removes uScript_Global from the parent in the same step as Relay_In_23, which also removes
	/// the source of the start event.
	/// </summary>
	void Relay_In_24()
	{
		{
			int index = 0;
			if ( logic_uScriptAct_DestroyComponent_Target_24.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_DestroyComponent_Target_24, index+1);
			}
			logic_uScriptAct_DestroyComponent_Target_24[index++] = (GameObject)owner_Connection_15;
		}
		logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_24.In(logic_uScriptAct_DestroyComponent_Target_24, logic_uScriptAct_DestroyComponent_ComponentName_24, logic_uScriptAct_DestroyComponent_DelayTime_24);
	}

	/// <summary>
	/// First step after the start event: it runs the null check on the parent and, on Out, searches
	/// for BuildFX children.
	/// </summary>
	void Relay_In_25()
	{
		logic_IsNullDestroy_GameObject_25 = (GameObject)owner_Connection_44;
		logic_IsNullDestroy_IsNullDestroy_25.In(logic_IsNullDestroy_GameObject_25, logic_IsNullDestroy_Destroy_25);
		if ( logic_IsNullDestroy_IsNullDestroy_25.Out == true )
		{
			Relay_In_8();
		}
	}

	/// <summary>
	/// Checks the newly spawned effect. Only if Out is set does it move on to positioning and
	/// animating it.
	/// </summary>
	void Relay_In_26()
	{
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		logic_IsNullDestroy_GameObject_26 = (GameObject)local_0_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_26.In(logic_IsNullDestroy_GameObject_26, logic_IsNullDestroy_Destroy_26);
		if ( logic_IsNullDestroy_IsNullDestroy_26.Out == true )
		{
			Relay_In_21();
		}
	}

	/// <summary>
	/// Checks the effect a second time after SetPosition 21, before its animations are played.
	/// </summary>
	void Relay_In_27()
	{
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		logic_IsNullDestroy_GameObject_27 = (GameObject)local_0_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_27.In(logic_IsNullDestroy_GameObject_27, logic_IsNullDestroy_Destroy_27);
		if ( logic_IsNullDestroy_IsNullDestroy_27.Out == true )
		{
			Relay_In_6();
		}
	}

	/// <summary>
	/// Checks the parent through owner_Connection_49 and, on Out, reads its position to place
	/// BuildGlow.
	/// </summary>
	void Relay_In_28()
	{
		logic_IsNullDestroy_GameObject_28 = (GameObject)owner_Connection_49;
		logic_IsNullDestroy_IsNullDestroy_28.In(logic_IsNullDestroy_GameObject_28, logic_IsNullDestroy_Destroy_28);
		if ( logic_IsNullDestroy_IsNullDestroy_28.Out == true )
		{
			Relay_In_17();
		}
	}

	/// <summary>
	/// The copy is finished and stored in local_Duplicate, so its scale can now be set.
	/// </summary>
	void Relay_FinishedSpawning_30()
	{
		Relay_In_36();
	}

	/// <summary>
	/// Copies the current BuildFX element, placing the copy at that same element. The chain
	/// continues from FinishedSpawning_30.
	/// </summary>
	void Relay_In_30()
	{
		if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
			this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
		}
		logic_uScriptAct_DuplicateObject_ObjectPrototype_30 = (GameObject)local_12_UnityEngine_GameObject;
		if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
			this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
		}
		// local_12 is both prototype and spawn point, so each copy starts where its source element
		// is.
		logic_uScriptAct_DuplicateObject_SpawnPoint_30 = (GameObject)local_12_UnityEngine_GameObject;
		logic_uScriptAct_DuplicateObject_uScriptAct_DuplicateObject_30.In(logic_uScriptAct_DuplicateObject_ObjectPrototype_30, logic_uScriptAct_DuplicateObject_ResourcePath_30, logic_uScriptAct_DuplicateObject_SpawnPoint_30, logic_uScriptAct_DuplicateObject_SpawnedName_30, logic_uScriptAct_DuplicateObject_LocationOffset_30, out logic_uScriptAct_DuplicateObject_SpawnedGameObject_30, out logic_uScriptAct_DuplicateObject_SpawnedInstancedID_30);
		local_Duplicate_UnityEngine_GameObject = (GameObject) logic_uScriptAct_DuplicateObject_SpawnedGameObject_30;
		if ( this.local_Duplicate_UnityEngine_GameObject_previous!=local_Duplicate_UnityEngine_GameObject ) {
			this.local_Duplicate_UnityEngine_GameObject_previous=local_Duplicate_UnityEngine_GameObject;
		}
	}

	/// <summary>
	/// Polls whether the spawned effect still exists. Null ends the sequence by removing the
	/// parent's components; Ok waits 0.1 seconds and checks again.
	/// </summary>
	void Relay_In_31()
	{
		if ( this.local_0_UnityEngine_GameObject_previous!=local_0_UnityEngine_GameObject ) {
			this.local_0_UnityEngine_GameObject_previous=local_0_UnityEngine_GameObject;
		}
		logic_uScriptAct_IsNull_Target_31 = (GameObject)local_0_UnityEngine_GameObject;
		logic_uScriptAct_IsNull_uScriptAct_IsNull_31.In(logic_uScriptAct_IsNull_Target_31);
		// Example: if the effect started at t = 0, it is queued for removal at about 3.6 seconds,
		// and this check first runs about 3.6 seconds after the glow animation started. The
		// 0.1-second retries continue until the effect is gone.
		if ( logic_uScriptAct_IsNull_uScriptAct_IsNull_31.Null == true )
		{
			Relay_In_23();
			Relay_In_24();
		}
		// Null and Ok are tested separately, so the retry happens only while the effect is still
		// present.
		if ( logic_uScriptAct_IsNull_uScriptAct_IsNull_31.Ok == true )
		{
			Relay_In_34();
		}
	}

	/// <summary>
	/// Starts the 3.6-second wait before BuildGlow is removed. Update resumes it through
	/// Relay_DrivenDelay_32.
	/// </summary>
	void Relay_In_32()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_32.In(logic_uScriptAct_Delay_Duration_32);
		logic_uScriptAct_Delay_DrivenDelay_32 = true;
		// AfterDelay is checked immediately in case the node already reports it; otherwise it is
		// checked each frame in Relay_DrivenDelay_32.
		if ( logic_uScriptAct_Delay_uScriptAct_Delay_32.AfterDelay == true )
		{
			Relay_In_33();
		}
	}

	/// <summary>
	/// Called each frame while DrivenDelay_32 holds. It moves on to Relay_In_33 only when the delay
	/// is still driving and AfterDelay is set.
	/// </summary>
	void Relay_DrivenDelay_32()
	{
		logic_uScriptAct_Delay_DrivenDelay_32 = logic_uScriptAct_Delay_uScriptAct_Delay_32.DrivenDelay();
		if ( logic_uScriptAct_Delay_DrivenDelay_32 && logic_uScriptAct_Delay_uScriptAct_Delay_32.AfterDelay )
		{
			Relay_In_33();
		}
	}

	/// <summary>
	/// Runs the null check on BuildGlow and, on Out, destroys it in Relay_In_4.
	/// </summary>
	void Relay_In_33()
	{
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		logic_IsNullDestroy_GameObject_33 = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		logic_IsNullDestroy_IsNullDestroy_33.In(logic_IsNullDestroy_GameObject_33, logic_IsNullDestroy_Destroy_33);
		if ( logic_IsNullDestroy_IsNullDestroy_33.Out == true )
		{
			Relay_In_4();
		}
	}

	/// <summary>
	/// Waits 0.1 seconds before Relay_In_31 checks the spawned effect again; together the two form
	/// the polling loop.
	/// </summary>
	void Relay_In_34()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_34.In(logic_uScriptAct_Delay_Duration_34);
		logic_uScriptAct_Delay_DrivenDelay_34 = true;
		if ( logic_uScriptAct_Delay_uScriptAct_Delay_34.AfterDelay == true )
		{
			Relay_In_31();
		}
	}

	/// <summary>
	/// Resumes the 0.1-second wait each frame and re-enters Relay_In_31 once AfterDelay is set.
	/// </summary>
	void Relay_DrivenDelay_34()
	{
		logic_uScriptAct_Delay_DrivenDelay_34 = logic_uScriptAct_Delay_uScriptAct_Delay_34.DrivenDelay();
		if ( logic_uScriptAct_Delay_DrivenDelay_34 && logic_uScriptAct_Delay_uScriptAct_Delay_34.AfterDelay )
		{
			Relay_In_31();
		}
	}

	/// <summary>
	/// Gives the finished copy the scale read from its source element, then attaches it to
	/// BuildGlow.
	/// </summary>
	void Relay_In_36()
	{
		{
			int index = 0;
			if ( this.local_Duplicate_UnityEngine_GameObject_previous!=local_Duplicate_UnityEngine_GameObject ) {
				this.local_Duplicate_UnityEngine_GameObject_previous=local_Duplicate_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_SetGameObjectScale_Target_36.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_SetGameObjectScale_Target_36, index+1);
			}
			logic_uScriptAct_SetGameObjectScale_Target_36[index++] = (GameObject)local_Duplicate_UnityEngine_GameObject;
		}
		// Applies whatever local_35 holds now, which is the scale read by the latest Relay_In_37
		// call.
		logic_uScriptAct_SetGameObjectScale_Scale_36 = (Vector3)local_35_UnityEngine_Vector3;
		logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.In(logic_uScriptAct_SetGameObjectScale_Target_36, logic_uScriptAct_SetGameObjectScale_Scale_36);
		if ( logic_uScriptAct_SetGameObjectScale_uScriptAct_SetGameObjectScale_36.Out == true )
		{
			Relay_In_13();
		}
	}

	/// <summary>
	/// Reads the global scale of the current BuildFX element into local_35 and, on Out, copies that
	/// element.
	/// </summary>
	void Relay_In_37()
	{
		if ( this.local_12_UnityEngine_GameObject_previous!=local_12_UnityEngine_GameObject ) {
			this.local_12_UnityEngine_GameObject_previous=local_12_UnityEngine_GameObject;
		}
		logic_uScriptAct_GetGameObjectGlobalScale_Target_37 = (GameObject)local_12_UnityEngine_GameObject;
		logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_37.In(logic_uScriptAct_GetGameObjectGlobalScale_Target_37, out logic_uScriptAct_GetGameObjectGlobalScale_Scale_37, out logic_uScriptAct_GetGameObjectGlobalScale_X_37, out logic_uScriptAct_GetGameObjectGlobalScale_Y_37, out logic_uScriptAct_GetGameObjectGlobalScale_Z_37);
		// Stored before the copy is made, so Relay_In_36 can apply it once FinishedSpawning_30
		// arrives.
		local_35_UnityEngine_Vector3 = (Vector3) logic_uScriptAct_GetGameObjectGlobalScale_Scale_37;
		if ( logic_uScriptAct_GetGameObjectGlobalScale_uScriptAct_GetGameObjectGlobalScale_37.Out == true )
		{
			Relay_In_30();
		}
	}

	/// <summary>
	/// Destroys the current work child with no delay. This is the per-item body of loop 42.
	/// </summary>
	void Relay_In_38()
	{
		{
			int index = 0;
			if ( this.local_40_UnityEngine_GameObject_previous!=local_40_UnityEngine_GameObject ) {
				this.local_40_UnityEngine_GameObject_previous=local_40_UnityEngine_GameObject;
			}
			if ( logic_uScriptAct_Destroy_Target_38.Length<index+1 )
			{
				Array.Resize(ref logic_uScriptAct_Destroy_Target_38, index+1);
			}
			logic_uScriptAct_Destroy_Target_38[index++] = (GameObject)local_40_UnityEngine_GameObject;
			logic_uScriptAct_Destroy_uScriptAct_Destroy_38.In(logic_uScriptAct_Destroy_Target_38, logic_uScriptAct_Destroy_DelayTime_38);
		}
	}

	/// <summary>
	/// Searches BuildGlow for children tagged work after every BuildFX copy has been attached.
	/// </summary>
	void Relay_In_41()
	{
		if ( this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous!=local_CreatedBuildGlow_Obj_UnityEngine_GameObject ) {
			this.local_CreatedBuildGlow_Obj_UnityEngine_GameObject_previous=local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		}
		logic_uScriptAct_GetChildrenByTag_Target_41 = (GameObject)local_CreatedBuildGlow_Obj_UnityEngine_GameObject;
		logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_41.In(logic_uScriptAct_GetChildrenByTag_Target_41, logic_uScriptAct_GetChildrenByTag_Tag_41, logic_uScriptAct_GetChildrenByTag_SearchMethod_41, logic_uScriptAct_GetChildrenByTag_recursive_41, out logic_uScriptAct_GetChildrenByTag_FirstChild_41, out logic_uScriptAct_GetChildrenByTag_Children_41, out logic_uScriptAct_GetChildrenByTag_ChildrenCount_41);
		// Stored before branching, so loop 42 iterates over this result.
		local_39_UnityEngine_GameObjectArray = (GameObject[]) logic_uScriptAct_GetChildrenByTag_Children_41;
		if ( logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_41.ChildrenFound == true )
		{
			Relay_In_42();
		}
		// With no work children, the chain goes straight to the material step; otherwise loop 42's
		// Done reaches it after the removals.
		if ( logic_uScriptAct_GetChildrenByTag_uScriptAct_GetChildrenByTag_41.ChildrenNotFound == true )
		{
			Relay_In_3();
		}
	}

	/// <summary>
	/// Starts the loop over the work children: each Iteration destroys one child, and Done
	/// continues to the material step in Relay_In_3.
	/// </summary>
	void Relay_In_42()
	{
		{
			int index = 0;
			{
				System.Array scanArray_42 = (System.Array) local_39_UnityEngine_GameObjectArray;
				if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42.Length!=index + scanArray_42.Length) {
					Array.Resize(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42, index + scanArray_42.Length);
				}
				Array.Copy(scanArray_42, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42, index, scanArray_42.Length);
				index += scanArray_42.Length;
			}
			logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.In(logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42, out logic_uScriptAct_ForEachListGameObjectAuto_go_42);
			// From the next frame on, Update drives the rest of this loop through Relay_Driven_42.
			logic_uScriptAct_ForEachListGameObjectAuto_Driven_42 = true;
			local_40_UnityEngine_GameObject = (GameObject) logic_uScriptAct_ForEachListGameObjectAuto_go_42;
			if ( this.local_40_UnityEngine_GameObject_previous!=local_40_UnityEngine_GameObject ) {
				this.local_40_UnityEngine_GameObject_previous=local_40_UnityEngine_GameObject;
			}
		}
		if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.Done == true )
		{
			Relay_In_3();
		}
		if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.Iteration == true )
		{
			Relay_In_38();
		}
	}

	/// <summary>
	/// Advances loop 42 once per frame, re-copying local_39 into the node's list first, and stops
	/// when Driven returns false.
	/// </summary>
	void Relay_Driven_42()
	{
		{
			int index = 0;
			{
				System.Array scanArray_42 = (System.Array) local_39_UnityEngine_GameObjectArray;
				if (logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42.Length!=index + scanArray_42.Length) {
					Array.Resize(ref logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42, index + scanArray_42.Length);
				}
				Array.Copy(scanArray_42, 0, logic_uScriptAct_ForEachListGameObjectAuto_GameObjectList_42, index, scanArray_42.Length);
				index += scanArray_42.Length;
			}
			logic_uScriptAct_ForEachListGameObjectAuto_Driven_42 = logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.Driven(out logic_uScriptAct_ForEachListGameObjectAuto_go_42);
			if ( logic_uScriptAct_ForEachListGameObjectAuto_Driven_42 )
			{
				local_40_UnityEngine_GameObject = (GameObject) logic_uScriptAct_ForEachListGameObjectAuto_go_42;
				if ( this.local_40_UnityEngine_GameObject_previous!=local_40_UnityEngine_GameObject ) {
					this.local_40_UnityEngine_GameObject_previous=local_40_UnityEngine_GameObject;
				}
				if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.Done == true )
				{
					Relay_In_3();
				}
				if ( logic_uScriptAct_ForEachListGameObjectAuto_uScriptAct_ForEachListGameObjectAuto_42.Iteration == true )
				{
					Relay_In_38();
				}
			}
		}
	}

	/// <summary>
	/// Runs the null check on the parent through owner_Connection_52 at the end of the SetPosition
	/// 20 branch.
	/// </summary>
	void Relay_In_51()
	{
		logic_IsNullDestroy_GameObject_51 = (GameObject)owner_Connection_52;
		logic_IsNullDestroy_IsNullDestroy_51.In(logic_IsNullDestroy_GameObject_51, logic_IsNullDestroy_Destroy_51);
	}

	/// <summary>
	/// Runs the null check on the parent through owner_Connection_58 at the end of the 1-second
	/// branch.
	/// </summary>
	void Relay_In_59()
	{
		logic_IsNullDestroy_GameObject_59 = (GameObject)owner_Connection_58;
		logic_IsNullDestroy_IsNullDestroy_59.In(logic_IsNullDestroy_GameObject_59, logic_IsNullDestroy_Destroy_59);
	}

	/// <summary>
	/// Applies the {60} value to the parent through owner_Connection_57 one second after the glow
	/// animation starts, then runs the null check in Relay_In_59.
	/// </summary>
	void Relay_In_60()
	{
		{
			int index = 0;
			if ( logic_SetPosition_Set_Position_60.Length<index+1 )
			{
				Array.Resize(ref logic_SetPosition_Set_Position_60, index+1);
			}
			logic_SetPosition_Set_Position_60[index++] = (GameObject)owner_Connection_57;
		}
		logic_SetPosition_Get_Position_60 = (GameObject)owner_Connection_57;
		logic_SetPosition_SetPosition_60.In(logic_SetPosition_Value_60, logic_SetPosition_Set_Position_60, logic_SetPosition_Get_Position_60);
		if ( logic_SetPosition_SetPosition_60.Out == true )
		{
			Relay_In_59();
		}
	}

	/// <summary>
	/// Starts the 1-second delay that leads to Relay_In_60. Update resumes it through
	/// Relay_DrivenDelay_145.
	/// </summary>
	void Relay_In_145()
	{
		logic_uScriptAct_Delay_uScriptAct_Delay_145.In(logic_uScriptAct_Delay_Duration_145);
		logic_uScriptAct_Delay_DrivenDelay_145 = true;
		if ( logic_uScriptAct_Delay_uScriptAct_Delay_145.AfterDelay == true )
		{
			Relay_In_60();
		}
	}

	/// <summary>
	/// Called each frame while DrivenDelay_145 holds; it moves on to Relay_In_60 once AfterDelay is
	/// set.
	/// </summary>
	void Relay_DrivenDelay_145()
	{
		logic_uScriptAct_Delay_DrivenDelay_145 = logic_uScriptAct_Delay_uScriptAct_Delay_145.DrivenDelay();
		if ( logic_uScriptAct_Delay_DrivenDelay_145 && logic_uScriptAct_Delay_uScriptAct_Delay_145.AfterDelay )
		{
			Relay_In_60();
		}
	}

	/// <summary>
	/// The [Driven] accessors expose each pending flag, so callers outside the class can see which
	/// delays and loops are still waiting on Update.
	/// </summary>
	[Driven]
	public bool Driven_14()
	{
		return logic_uScriptAct_ForEachListGameObjectAuto_Driven_14;
	}
	[Driven]
	public bool DrivenDelay_19()
	{
		return logic_uScriptAct_Delay_DrivenDelay_19;
	}
	[Driven]
	public bool DrivenDelay_32()
	{
		return logic_uScriptAct_Delay_DrivenDelay_32;
	}
	[Driven]
	public bool DrivenDelay_34()
	{
		return logic_uScriptAct_Delay_DrivenDelay_34;
	}
	[Driven]
	public bool Driven_42()
	{
		return logic_uScriptAct_ForEachListGameObjectAuto_Driven_42;
	}
	[Driven]
	public bool DrivenDelay_145()
	{
		return logic_uScriptAct_Delay_DrivenDelay_145;
	}
}
