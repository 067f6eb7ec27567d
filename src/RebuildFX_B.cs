/*
 * Plays a build effect when the master object's `uScript_MyInputEvents` host raises
 * `BuildEffectStartedEvent`, by chaining action nodes through `Relay_*` methods. First branch:
 * fetch a library object under key "BuildFX", give it a material and an animation clip, play the
 * clip, and destroy the object when playback finishes. Second branch: run a 0.5 second delay,
 * polled each frame from `Update`, then fetch the same key into a separate local that `Relay_In_7`
 * destroys after a one second delay. That destroy is reached when the spawn node reports
 * `FinishedSpawning`, its object plays all animations, and that playback finishes. Event wiring
 * needs `Awake` first, then `Start` or `Update` to attach to the master, with `OnDestroy` undoing
 * both.
 */
using System;
using UnityEngine;


[Serializable]
[FriendlyNameAttribute("", "")]
[NodePath("Graphs")]
       
public class RebuildFX_B : uScriptLogic
{
    
    #region Variables
    private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
         
   /// <summary>
   /// Object produced by the spawn node; `Relay_In_9` hands it to the play-all-animations node.
   /// </summary>
   private UnityEngine.GameObject local_0_UnityEngine_GameObject = default(UnityEngine.GameObject);
   private UnityEngine.GameObject local_0_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
   /// <summary>
   /// Master object whose event host this graph listens to; while it is null, `SyncEventListeners`
   /// keeps searching for a master and has not subscribed yet.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_4 = default(UnityEngine.GameObject);
   /// <summary>
   /// Object found by `Relay_In_13` under "BuildFX"; the material, clip, play and destroy steps of
   /// the first branch all target it.
   /// </summary>
   private UnityEngine.GameObject local_8_UnityEngine_GameObject = default(UnityEngine.GameObject);
   private UnityEngine.GameObject local_8_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
   /// <summary>
   /// Plays the clip named "GlowAnimation_1" at speed 1 on the target, stopping other animations;
   /// its `Finished` event leads to the destroy in `Relay_In_5`.
   /// </summary>
   private uScriptAct_PlayAnimationNameRecursively logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1 = new uScriptAct_PlayAnimationNameRecursively( );
   /// <summary>
   /// Each `Target` array below starts empty and gets exactly one slot the first time its relay
   /// runs; later runs overwrite that slot.
   /// </summary>
   private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimationNameRecursively_Target_1 = new UnityEngine.GameObject[] {};
   private System.String logic_uScriptAct_PlayAnimationNameRecursively_Animation_1 = "GlowAnimation_1";
   private System.Single logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1 = (float) 1;
   private UnityEngine.WrapMode logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1 = UnityEngine.WrapMode.Default;
   private System.Boolean logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1 = (bool) true;
   private System.Boolean logic_uScriptAct_PlayAnimationNameRecursively_Out_1 = true;
   /// <summary>
   /// Loads the clip from this resource path onto the target before `Relay_In_1` plays it by name.
   /// </summary>
   private uScriptAct_AssignAnimationClip logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2 = new uScriptAct_AssignAnimationClip( );
   private UnityEngine.GameObject[] logic_uScriptAct_AssignAnimationClip_Target_2 = new UnityEngine.GameObject[] {};
   private System.String logic_uScriptAct_AssignAnimationClip_animationClipPath_2 = "Prefabs/ExtensionB/GlowAnimation_1";
   private System.Boolean logic_uScriptAct_AssignAnimationClip_ismat_2 = (bool) true;
   private System.Boolean logic_uScriptAct_AssignAnimationClip_Out_2 = true;
   /// <summary>
   /// Assigns the material at this path to material slot 0 of the target's mesh renderer.
   /// </summary>
   private uScriptAct_AssignMaterialMeshRenderer logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3 = new uScriptAct_AssignMaterialMeshRenderer( );
   private UnityEngine.GameObject[] logic_uScriptAct_AssignMaterialMeshRenderer_Target_3 = new UnityEngine.GameObject[] {};
   private System.String logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3 = "Prefabs/ExtensionB/BuildB_Glow";
   private System.Int32 logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3 = (int) 0;
   private System.Boolean logic_uScriptAct_AssignMaterialMeshRenderer_Out_3 = true;
   /// <summary>
   /// Destroys the first-branch object with no delay once its glow animation has finished.
   /// </summary>
   private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_5 = new uScriptAct_Destroy( );
   private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_5 = new UnityEngine.GameObject[] {};
   private System.Single logic_uScriptAct_Destroy_DelayTime_5 = (float) 0;
   private System.Boolean logic_uScriptAct_Destroy_Out_5 = true;
   /// <summary>
   /// Destroys the object in `local_10` one second after the request, and is only reached once the
   /// play-all node reports finished.
   /// </summary>
   private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_7 = new uScriptAct_Destroy( );
   private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_7 = new UnityEngine.GameObject[] {};
   private System.Single logic_uScriptAct_Destroy_DelayTime_7 = (float) 1;
   private System.Boolean logic_uScriptAct_Destroy_Out_7 = true;
   /// <summary>
   /// Plays every animation on the spawned object once, leaving other running animations alone.
   /// </summary>
   private uScriptAct_PlayAllAnimationsRecursively logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9 = new uScriptAct_PlayAllAnimationsRecursively( );
   private UnityEngine.GameObject[] logic_uScriptAct_PlayAllAnimationsRecursively_Target_9 = new UnityEngine.GameObject[] {};
   private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_9 = (bool) false;
   private System.Single logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_9 = (float) 1;
   private UnityEngine.WrapMode logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_9 = UnityEngine.WrapMode.Once;
   private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_9 = (bool) false;
   private System.Boolean logic_uScriptAct_PlayAllAnimationsRecursively_Out_9 = true;
   private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11 = new uScriptAct_SpawnPrefabAtLocation( );
   private System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_11 = "BuildB_FX";
   private System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_11 = "Prefabs\\ExtensionB";
   private UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_11 = new Vector3( (float)1236.09f, (float)28.5124f, (float)1273.315f );
   private UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_11 = new Quaternion( (float)0, (float)0, (float)0, (float)0 );
   private System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_11 = "";
   private System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_11 = (bool) true;
   /// <summary>
   /// Filled through an `out` argument of the spawn node; the `FinishedSpawning` handler copies it
   /// into `local_0`.
   /// </summary>
   private UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11 = default(UnityEngine.GameObject);
   private System.Int32 logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_11 = (int) 0;
   private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_12 = new uScriptAct_Delay( );
   /// <summary>
   /// Doubles as the per-frame polling switch: `Update` calls `Relay_DrivenDelay_12` only while
   /// this is true.
   /// </summary>
   private System.Boolean logic_uScriptAct_Delay_DrivenDelay_12 = (bool) false;
   private System.Single logic_uScriptAct_Delay_Duration_12 = (float) 0.5;
   private System.Boolean logic_uScriptAct_Delay_Immediate_12 = (bool) true;
   private System.Boolean logic_uScriptAct_Delay_AfterDelay_12 = (bool) true;
   /// <summary>
   /// Both library nodes use the same key but write to different locals: node 13 feeds `local_8`,
   /// node 14 feeds `local_10`.
   /// </summary>
   private uScriptAct_GetGameObjectsFromLibrary logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_13 = new uScriptAct_GetGameObjectsFromLibrary( );
   private System.String logic_uScriptAct_GetGameObjectsFromLibrary_Key_13 = "BuildFX";
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_Out_13 = true;
   private UnityEngine.GameObject logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_13 = default(UnityEngine.GameObject);
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_GameObjectsFound_13 = (bool) true;
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_GameObjectsNotFound_13 = (bool) true;
   private uScriptAct_GetGameObjectsFromLibrary logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_14 = new uScriptAct_GetGameObjectsFromLibrary( );
   private System.String logic_uScriptAct_GetGameObjectsFromLibrary_Key_14 = "BuildFX";
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_Out_14 = true;
   private UnityEngine.GameObject logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_14 = default(UnityEngine.GameObject);
   /// <summary>
   /// Object found by `Relay_In_14` after the delay; `Relay_In_7` destroys it.
   /// </summary>
   private UnityEngine.GameObject local_10_UnityEngine_GameObject = default(UnityEngine.GameObject);
   private UnityEngine.GameObject local_10_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_GameObjectsFound_14 = (bool) true;
   private System.Boolean logic_uScriptAct_GetGameObjectsFromLibrary_GameObjectsNotFound_14 = (bool) true;
   #endregion
   
    
    public RebuildFX_B()
        {
            
        }
    /// <summary>
    /// Runs from `Start`: tries to attach the event listeners, then brings each `_previous` field
    /// level with its current local.
    /// </summary>
    private void SyncUnityHooks()
        {
            SyncEventListeners();
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            if ((local_10_UnityEngine_GameObject_previous != this.local_10_UnityEngine_GameObject))
            {
                local_10_UnityEngine_GameObject_previous = this.local_10_UnityEngine_GameObject;
            }
        }
    /// <summary>
    /// Does anything only while no master is known, so handlers are added once per master, not once
    /// per frame. If `LatestMaster` is still null, it returns and `Update` retries next frame.
    /// </summary>
    private void SyncEventListeners()
        {
            if (null == event_UnityEngine_GameObject_Instance_4)
            {
                this.event_UnityEngine_GameObject_Instance_4 = uScript_MasterComponent.LatestMaster;
                if (null != event_UnityEngine_GameObject_Instance_4)
                {
                    uScript_MyInputEvents evtHost = event_UnityEngine_GameObject_Instance_4.GetComponent<uScript_MyInputEvents>();
                    // If the master has no event host yet, one is added so there is something to
                    // subscribe to.
                    if (null == evtHost)
                    {
                        evtHost = event_UnityEngine_GameObject_Instance_4.AddComponent<uScript_MyInputEvents>();
                    }
                    if (null != evtHost)
                    {
                        evtHost.ExtensionStartedEvent += Instance_ExtensionStartedEvent_4;
                        evtHost.BuildEffectStartedEvent += Instance_BuildEffectStartedEvent_4;
                    }
                }
            }
        }
    /// <summary>
    /// Looks the host up with `GetComponent` only; if the master or its host is gone, nothing is
    /// removed.
    /// </summary>
    private void UnregisterEventListeners()
        {
            if (null != event_UnityEngine_GameObject_Instance_4)
            {
                uScript_MyInputEvents evtHost = event_UnityEngine_GameObject_Instance_4.GetComponent<uScript_MyInputEvents>();
                if (null != evtHost)
                {
                    evtHost.ExtensionStartedEvent -= Instance_ExtensionStartedEvent_4;
                    evtHost.BuildEffectStartedEvent -= Instance_BuildEffectStartedEvent_4;
                }
            }
        }
    /// <summary>
    /// Passes the owning object on to every action node so each acts in the context of the same
    /// parent.
    /// </summary>
    public override void SetParent(GameObject g)
        {
            parentGameObject = g;
            logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.SetParent(g);
            logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.SetParent(g);
            logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.SetParent(g);
            logic_uScriptAct_Destroy_uScriptAct_Destroy_5.SetParent(g);
            logic_uScriptAct_Destroy_uScriptAct_Destroy_7.SetParent(g);
            logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9.SetParent(g);
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.SetParent(g);
            logic_uScriptAct_Delay_uScriptAct_Delay_12.SetParent(g);
            logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_13.SetParent(g);
            logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_14.SetParent(g);
        }
    /// <summary>
    /// Hooks the completion events of the three nodes that report back asynchronously; `OnDestroy`
    /// removes exactly these handlers.
    /// </summary>
    public void Awake()
        {
            logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished += uScriptAct_PlayAnimationNameRecursively_Finished_1;
            logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9.Finished += uScriptAct_PlayAllAnimationsRecursively_Finished_9;
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.FinishedSpawning += uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_11;
        }
    public void Start()
        {
            SyncUnityHooks();
        }
    /// <summary>
    /// Each frame: retry the master subscription, tick the three asynchronous nodes so they can
    /// raise their completion events, and poll the delay while it is pending.
    /// </summary>
    public void Update()
        {
            SyncEventListeners();
            logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Update();
            logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9.Update();
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.Update();
            if (logic_uScriptAct_Delay_DrivenDelay_12)
            {
                Relay_DrivenDelay_12();
            }
        }
    /// <summary>
    /// Detaches from the master's host and the node events so a destroyed graph receives no further
    /// callbacks.
    /// </summary>
    public void OnDestroy()
        {
            UnregisterEventListeners();
            logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.Finished -= uScriptAct_PlayAnimationNameRecursively_Finished_1;
            logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9.Finished -= uScriptAct_PlayAllAnimationsRecursively_Finished_9;
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.FinishedSpawning -= uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_11;
        }
    
    
    // Event Sender . Instance
    private void Instance_ExtensionStartedEvent_4(System.Object o, System.EventArgs e)
        {
            Relay_ExtensionStartedEvent_4();
        }
    
    // Event Sender . Instance
    private void Instance_BuildEffectStartedEvent_4(System.Object o, System.EventArgs e)
        {
            Relay_BuildEffectStartedEvent_4();
        }
    
    private void uScriptAct_PlayAnimationNameRecursively_Finished_1(System.Object o, System.EventArgs e)
        {
            Relay_Finished_1();
        }
    
    private void uScriptAct_PlayAllAnimationsRecursively_Finished_9(System.Object o, System.EventArgs e)
        {
            Relay_Finished_9();
        }
    
    /// <summary>
    /// Takes the object last written to `SpawnedGameObject_11` into `local_0` before relaying, so
    /// `Relay_In_9` animates the freshly spawned object.
    /// </summary>
    private void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_11(System.Object o, System.EventArgs e)
        {
            local_0_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11;
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
            Relay_FinishedSpawning_11();
        }
    
    
    
    private void Relay_Finished_1()
        {
            Relay_In_5();
        }
    
    /// <summary>
    /// Puts `local_8` into slot 0 of the target array and starts the named animation; the rest of
    /// the branch continues from the node's `Finished` event, not from here.
    /// </summary>
    private void Relay_In_1()
        {
            int counter = (int) 0;
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            // With `counter` 0, an empty array (length 0) is resized to length 1; every later call
            // finds length 1 and skips the resize.
            if (logic_uScriptAct_PlayAnimationNameRecursively_Target_1.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_PlayAnimationNameRecursively_Target_1, counter + 1);
            }
            logic_uScriptAct_PlayAnimationNameRecursively_Target_1[counter] = this.local_8_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_1.In(logic_uScriptAct_PlayAnimationNameRecursively_Target_1, logic_uScriptAct_PlayAnimationNameRecursively_Animation_1, logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_1, logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_1, logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_1);
        }
    
    /// <summary>
    /// Assigns the clip to `local_8`, then plays it only if the node reports `Out`, because playing
    /// by name needs the clip to be present.
    /// </summary>
    private void Relay_In_2()
        {
            int counter = (int) 0;
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_AssignAnimationClip_Target_2.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_AssignAnimationClip_Target_2, counter + 1);
            }
            logic_uScriptAct_AssignAnimationClip_Target_2[counter] = this.local_8_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.In(logic_uScriptAct_AssignAnimationClip_Target_2, logic_uScriptAct_AssignAnimationClip_animationClipPath_2, logic_uScriptAct_AssignAnimationClip_ismat_2);
            if (logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_2.Out) {
                Relay_In_1();
            }
        }
    
    /// <summary>
    /// Entry of the first branch after the lookup: material first, then on `Out` the clip, then
    /// playback.
    /// </summary>
    private void Relay_In_3()
        {
            int counter = (int) 0;
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_AssignMaterialMeshRenderer_Target_3.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, counter + 1);
            }
            logic_uScriptAct_AssignMaterialMeshRenderer_Target_3[counter] = this.local_8_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.In(logic_uScriptAct_AssignMaterialMeshRenderer_Target_3, logic_uScriptAct_AssignMaterialMeshRenderer_materialNamePath_3, logic_uScriptAct_AssignMaterialMeshRenderer_MatChannel_3);
            // The clip and playback steps run only when the material node sets `Out`; otherwise
            // the chain stops here.
            if (logic_uScriptAct_AssignMaterialMeshRenderer_uScriptAct_AssignMaterialMeshRenderer_3.Out) {
                Relay_In_2();
            }
        }
    
    private void Relay_ExtensionStartedEvent_4()
        {
        }
    
    /// <summary>
    /// Starts both branches in this order: the lookup and glow chain runs through its synchronous
    /// steps first, then the delay is started.
    /// </summary>
    private void Relay_BuildEffectStartedEvent_4()
        {
            Relay_In_13();
            Relay_In_12();
        }
    
    /// <summary>
    /// Destroys `local_8` with delay 0; it is reached only after the glow animation reports
    /// `Finished`.
    /// </summary>
    private void Relay_In_5()
        {
            int counter = (int) 0;
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_Destroy_Target_5.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_Destroy_Target_5, counter + 1);
            }
            logic_uScriptAct_Destroy_Target_5[counter] = this.local_8_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_Destroy_uScriptAct_Destroy_5.In(logic_uScriptAct_Destroy_Target_5, logic_uScriptAct_Destroy_DelayTime_5);
        }
    
    /// <summary>
    /// Destroys whatever `Relay_In_14` last stored in `local_10`; if the delay has not finished
    /// yet, that may still be null.
    /// </summary>
    private void Relay_In_7()
        {
            int counter = (int) 0;
            if ((local_10_UnityEngine_GameObject_previous != this.local_10_UnityEngine_GameObject))
            {
                local_10_UnityEngine_GameObject_previous = this.local_10_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_Destroy_Target_7.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_Destroy_Target_7, counter + 1);
            }
            logic_uScriptAct_Destroy_Target_7[counter] = this.local_10_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_Destroy_uScriptAct_Destroy_7.In(logic_uScriptAct_Destroy_Target_7, logic_uScriptAct_Destroy_DelayTime_7);
        }
    
    private void Relay_Finished_9()
        {
            Relay_In_7();
        }
    
    /// <summary>
    /// Plays all animations on `local_0`, the spawned object; its `Finished` event leads to
    /// `Relay_In_7`.
    /// </summary>
    private void Relay_In_9()
        {
            int counter = (int) 0;
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_PlayAllAnimationsRecursively_Target_9.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_PlayAllAnimationsRecursively_Target_9, counter + 1);
            }
            logic_uScriptAct_PlayAllAnimationsRecursively_Target_9[counter] = this.local_0_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_PlayAllAnimationsRecursively_uScriptAct_PlayAllAnimationsRecursively_9.In(logic_uScriptAct_PlayAllAnimationsRecursively_Target_9, logic_uScriptAct_PlayAllAnimationsRecursively_ignoreBase_9, logic_uScriptAct_PlayAllAnimationsRecursively_SpeedFactor_9, logic_uScriptAct_PlayAllAnimationsRecursively_AnimWrapMode_9, logic_uScriptAct_PlayAllAnimationsRecursively_StopOtherAnimations_9);
        }
    
    private void Relay_FinishedSpawning_11()
        {
            Relay_In_9();
        }
    
    private void Relay_In_11()
        {
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_11, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_11, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_11);
            local_0_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11;
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
        }
    
    /// <summary>
    /// Starts the 0.5 second delay and turns on per-frame polling. If the node already reports
    /// `AfterDelay` on this call, the lookup runs at once.
    /// </summary>
    private void Relay_In_12()
        {
            logic_uScriptAct_Delay_uScriptAct_Delay_12.In(logic_uScriptAct_Delay_Duration_12);
            logic_uScriptAct_Delay_DrivenDelay_12 = true;
            if (logic_uScriptAct_Delay_uScriptAct_Delay_12.AfterDelay) {
                Relay_In_14();
            }
        }
    
    /// <summary>
    /// Called from `Update` while polling is on. The node's `DrivenDelay()` result becomes the new
    /// flag, so a false return stops polling. The lookup runs only on a frame where that call
    /// returns true and `AfterDelay` is set.
    /// </summary>
    private void Relay_DrivenDelay_12()
        {
            logic_uScriptAct_Delay_DrivenDelay_12 = logic_uScriptAct_Delay_uScriptAct_Delay_12.DrivenDelay();
            if (logic_uScriptAct_Delay_DrivenDelay_12 && logic_uScriptAct_Delay_uScriptAct_Delay_12.AfterDelay) {
                Relay_In_14();
            }
        }
    
    /// <summary>
    /// Looks up "BuildFX" into `local_8` and continues to `Relay_In_3` only when `GameObjectsFound`
    /// is set. On a miss, no material, clip, play or destroy step runs.
    /// </summary>
    private void Relay_In_13()
        {
            logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_13.In(logic_uScriptAct_GetGameObjectsFromLibrary_Key_13, out logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_13);
            local_8_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_13;
            if ((local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject))
            {
                local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
            }
            if (logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_13.GameObjectsFound) {
                Relay_In_3();
            }
        }
    
    /// <summary>
    /// Looks up "BuildFX" into `local_10` without checking `GameObjectsFound`, so a miss leaves
    /// whatever the node wrote there.
    /// </summary>
    private void Relay_In_14()
        {
            logic_uScriptAct_GetGameObjectsFromLibrary_uScriptAct_GetGameObjectsFromLibrary_14.In(logic_uScriptAct_GetGameObjectsFromLibrary_Key_14, out logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_14);
            local_10_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectsFromLibrary_FoundedGameObject_14;
            if ((local_10_UnityEngine_GameObject_previous != this.local_10_UnityEngine_GameObject))
            {
                local_10_UnityEngine_GameObject_previous = this.local_10_UnityEngine_GameObject;
            }
        }

    /// <summary>
    /// Exposes the polling flag to the runtime as a driven query; it stays true from `Relay_In_12`
    /// until `DrivenDelay()` returns false.
    /// </summary>
    [Driven()]
    public bool DrivenDelay_12()
        {
            return logic_uScriptAct_Delay_DrivenDelay_12;
        }
    
}
