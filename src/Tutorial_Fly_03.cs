using System;
using UnityEngine;

[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
[System.Serializable]
public class Tutorial_Fly_03 : uScriptLogic
{
   /// <summary>
   /// Reads bloomIntensity from the BloomAndFlares component on the object in the Instance_20 field
   /// and returns 0 (default float) when that object has no such component. Together with the
   /// Set_Refresh below it forms a property accessor over that component.
   /// </summary>
   private float local_bloomIntensity_Detox_ScriptEditor_Parameter_20_Get_Refresh()
   {
       // The component is looked up on every call rather than cached, so a BloomAndFlares added to
       // or removed from the object later is picked up.
       BloomAndFlares instance = property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20.GetComponent<BloomAndFlares>();
       if (null != instance)
       {
          return instance.bloomIntensity;
       }
       // A missing component gives 0 rather than an error, so a caller cannot tell a real 0 from
       // an absent component.
       return default(float);
   }
   /// <summary>
   /// Pushes the value held in the bloomIntensity_20 field into the BloomAndFlares component. The
   /// method takes no argument and reads only that field, so callers must assign the field first,
   /// as Relay_In_22 does.
   /// </summary>
   private void local_bloomIntensity_Detox_ScriptEditor_Parameter_20_Set_Refresh()
   {
       BloomAndFlares instance = property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20.GetComponent<BloomAndFlares>();
       // Without the component the write is skipped without error, and only the field keeps the
       // new value.
       if (null != instance)
       {
          instance.bloomIntensity = property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20;
       }
   }
   /// <summary>
   /// Uses the same accessor pattern as bloomIntensity, here for bloomThreshhold on the object in
   /// the Instance_21 field. It also returns 0 when the component is absent.
   /// </summary>
   private float local_bloomThreshhold_Detox_ScriptEditor_Parameter_21_Get_Refresh()
   {
       BloomAndFlares instance = property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21.GetComponent<BloomAndFlares>();
       if (null != instance)
       {
          return instance.bloomThreshhold;
       }
       return default(float);
   }
   /// <summary>
   /// Writes the bloomThreshhold_21 field into the component. Relay_In_23 sets that field just
   /// before calling this.
   /// </summary>
   private void local_bloomThreshhold_Detox_ScriptEditor_Parameter_21_Set_Refresh()
   {
       BloomAndFlares instance = property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21.GetComponent<BloomAndFlares>();
       if (null != instance)
       {
          instance.bloomThreshhold = property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21;
       }
   }
   /// <summary>
   /// Called from Start. It subscribes to the provider events, then fills still-null target fields
   /// with default objects so the later relays have something to act on. Fields that are already
   /// set are left alone.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();
      // Both bloom accessors resolve to the same GameObject, found by the name "Camera".
      // GameObject.Find returns null when no active object has that name, and the field then stays
      // null.
      if (null==property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20)
      { 
         property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20 = GameObject.Find("Camera");
      }
      if (null==property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21)
      { 
         property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21 = GameObject.Find("Camera");
      }
      // The target arrays of nodes 5, 6, 7 and 34 are created with one null slot, and slot 0 is
      // filled here with the current master. As a result, the Pause, Resume, paused-teardown and
      // final destroy steps all address the master, not the camera object.
      if (null==logic_uScriptAct_DestroyComponent_Target_5[0])
      {
         logic_uScriptAct_DestroyComponent_Target_5[0] = uScript_MasterComponent.LatestMaster;
      }
      if (null==logic_uScriptAct_ToggleComponent_Target_6[0])
      {
         logic_uScriptAct_ToggleComponent_Target_6[0] = uScript_MasterComponent.LatestMaster;
      }
      if (null==logic_uScriptAct_ToggleComponent_Target_7[0])
      {
         logic_uScriptAct_ToggleComponent_Target_7[0] = uScript_MasterComponent.LatestMaster;
      }
      if (null==logic_uScriptAct_ToggleComponent_Target_34[0])
      {
         logic_uScriptAct_ToggleComponent_Target_34[0] = uScript_MasterComponent.LatestMaster;
      }
      // Keeps the _previous mirror equal to local_3. The same compare-and-copy appears before each
      // use of local_3 in the relays.
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
   }
   /// <summary>
   /// Runs from Start and again every Update, but subscribes only while
   /// event_UnityEngine_GameObject_Instance_2 is null. The first frame on which LatestMaster is
   /// non-null binds the four handlers, and later calls skip. Unity's overloaded null check also
   /// treats a destroyed object as null, so a destroyed master is replaced by the current
   /// LatestMaster on the next frame.
   /// </summary>
   private void SyncEventListeners()
   {
      if (null == event_UnityEngine_GameObject_Instance_2)
      {
         // If LatestMaster is still null the field stays null and the next Update tries again.
         event_UnityEngine_GameObject_Instance_2 = uScript_MasterComponent.LatestMaster;
         if (null != event_UnityEngine_GameObject_Instance_2)
         {
            uScript_ScriptProviderEvents component = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_ScriptProviderEvents>();
            // AddComponent covers a master that lacks the events component, so the four handlers
            // always have a component to attach to.
            if (null == component)
            {
               component = event_UnityEngine_GameObject_Instance_2.AddComponent<uScript_ScriptProviderEvents>();
            }
            if (null != component)
            {
               // The handlers are added once for each master bound here. OnDestroy removes the
               // same four through UnregisterEventListeners.
               component.PlayEvent += Instance_PlayEvent_2;
               component.PauseEvent += Instance_PauseEvent_2;
               component.ResumeEvent += Instance_ResumeEvent_2;
               component.StopEvent += Instance_StopEvent_2;
            }
         }
      }
   }
   /// <summary>
   /// Mirror of SyncEventListeners, called from OnDestroy. It detaches the four handlers from the
   /// events component on the bound master so that component stops calling into this instance. If
   /// the master or its component is already gone, nothing is removed.
   /// </summary>
   private void UnregisterEventListeners()
   {
      if (null != event_UnityEngine_GameObject_Instance_2)
      {
         uScript_ScriptProviderEvents component = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_ScriptProviderEvents>();
         if (null != component)
         {
            component.PlayEvent -= Instance_PlayEvent_2;
            component.PauseEvent -= Instance_PauseEvent_2;
            component.ResumeEvent -= Instance_ResumeEvent_2;
            component.StopEvent -= Instance_StopEvent_2;
         }
      }
   }
   /// <summary>
   /// Stores the parent object and forwards it to every node instance the class owns, so all nodes
   /// share the same parent.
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
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.SetParent(g);
      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.SetParent(g);
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.SetParent(g);
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_38.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_40.SetParent(g);
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.SetParent(g);
      logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_42.SetParent(g);
   }
   /// <summary>
   /// Connects the output events of the toggle nodes and the Finished event of the animation node
   /// to relay adapters. The toggle adapters lead to relays with empty bodies, so after a toggle,
   /// control continues through the Out check in the relay that called the node.
   /// </summary>
   public void Awake()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OnOut += uScriptAct_ToggleComponent_OnOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OffOut += uScriptAct_ToggleComponent_OffOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OnOut += uScriptAct_ToggleComponent_OnOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OffOut += uScriptAct_ToggleComponent_OffOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OnOut += uScriptAct_ToggleComponent_OnOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OffOut += uScriptAct_ToggleComponent_OffOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_24;
      // Finished is the asynchronous way back into the graph: Relay_Finished_28 sends it into the
      // teardown through Relay_In_15. This class calls node 28's Update every frame.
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
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.OnOut += uScriptAct_ToggleComponent_OnOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.OffOut += uScriptAct_ToggleComponent_OffOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.OnOut += uScriptAct_ToggleComponent_OnOut_41;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.OffOut += uScriptAct_ToggleComponent_OffOut_41;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.ToggleOut += uScriptAct_ToggleComponent_ToggleOut_41;
   }
   /// <summary>
   /// Unity runs Start after Awake, so the node events are already wired when the master and
   /// "Camera" lookups happen.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
   }
   /// <summary>
   /// Per-frame work: retry the provider subscription, tick the animation node, and poll the delay
   /// only while its driven flag is set.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();

      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Update();
      // Relay_In_40 sets this flag and Relay_DrivenDelay_40 refreshes it, so polling begins with
      // the delay and ends once DrivenDelay() returns false.
      if ( logic_uScriptAct_Delay_DrivenDelay_40 )
      {
         Relay_DrivenDelay_40();
      }
   }
   /// <summary>
   /// Detaches from the provider first, then removes exactly the handlers that Awake added. This
   /// list must stay in step with the one in Awake.
   /// </summary>
   public void OnDestroy()
   {
      UnregisterEventListeners();
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OnOut -= uScriptAct_ToggleComponent_OnOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.OffOut -= uScriptAct_ToggleComponent_OffOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_6;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OnOut -= uScriptAct_ToggleComponent_OnOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.OffOut -= uScriptAct_ToggleComponent_OffOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_7;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OnOut -= uScriptAct_ToggleComponent_OnOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.OffOut -= uScriptAct_ToggleComponent_OffOut_24;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_24;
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
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.OnOut -= uScriptAct_ToggleComponent_OnOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.OffOut -= uScriptAct_ToggleComponent_OffOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_39;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.OnOut -= uScriptAct_ToggleComponent_OnOut_41;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.OffOut -= uScriptAct_ToggleComponent_OffOut_41;
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.ToggleOut -= uScriptAct_ToggleComponent_ToggleOut_41;
   }
   /// <summary>
   /// Each provider handler copies the event's ScriptName and CallbackId into the event fields
   /// before relaying, so the relay and every step after it see this event's values. The next event
   /// of any kind overwrites them.
   /// </summary>
   private void Instance_PlayEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_PlayEvent_2();
   }
   private void Instance_PauseEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_PauseEvent_2();
   }
   private void Instance_ResumeEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_ResumeEvent_2();
   }
   private void Instance_StopEvent_2(object o, uScript_ScriptProviderEvents.PlayScriptEventArgs e)
   {
      event_UnityEngine_GameObject_ScriptName_2 = e.ScriptName;
      event_UnityEngine_GameObject_CallbackId_2 = e.CallbackId;
      Relay_StopEvent_2();
   }
   /// <summary>
   /// Adapters from node C# events to relay methods, one per node output. They discard the sender
   /// and the EventArgs.
   /// </summary>
   private void uScriptAct_ToggleComponent_OnOut_6(object o, EventArgs e)
   {
      Relay_OnOut_6();
   }
   private void uScriptAct_ToggleComponent_OffOut_6(object o, EventArgs e)
   {
      Relay_OffOut_6();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_6(object o, EventArgs e)
   {
      Relay_ToggleOut_6();
   }
   private void uScriptAct_ToggleComponent_OnOut_7(object o, EventArgs e)
   {
      Relay_OnOut_7();
   }
   private void uScriptAct_ToggleComponent_OffOut_7(object o, EventArgs e)
   {
      Relay_OffOut_7();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_7(object o, EventArgs e)
   {
      Relay_ToggleOut_7();
   }
   private void uScriptAct_ToggleComponent_OnOut_24(object o, EventArgs e)
   {
      Relay_OnOut_24();
   }
   private void uScriptAct_ToggleComponent_OffOut_24(object o, EventArgs e)
   {
      Relay_OffOut_24();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_24(object o, EventArgs e)
   {
      Relay_ToggleOut_24();
   }
   /// <summary>
   /// Animation completion joins the Stop path at Relay_In_15, so whichever of the two arrives
   /// first runs the teardown.
   /// </summary>
   private void uScriptAct_PlayAnimationNameRecursively_Finished_28(object o, EventArgs e)
   {
      Relay_Finished_28();
   }
   private void uScriptAct_ToggleComponent_OnOut_34(object o, EventArgs e)
   {
      Relay_OnOut_34();
   }
   private void uScriptAct_ToggleComponent_OffOut_34(object o, EventArgs e)
   {
      Relay_OffOut_34();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_34(object o, EventArgs e)
   {
      Relay_ToggleOut_34();
   }
   private void uScriptAct_ToggleComponent_OnOut_36(object o, EventArgs e)
   {
      Relay_OnOut_36();
   }
   private void uScriptAct_ToggleComponent_OffOut_36(object o, EventArgs e)
   {
      Relay_OffOut_36();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_36(object o, EventArgs e)
   {
      Relay_ToggleOut_36();
   }
   private void uScriptAct_ToggleComponent_OnOut_37(object o, EventArgs e)
   {
      Relay_OnOut_37();
   }
   private void uScriptAct_ToggleComponent_OffOut_37(object o, EventArgs e)
   {
      Relay_OffOut_37();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_37(object o, EventArgs e)
   {
      Relay_ToggleOut_37();
   }
   private void uScriptAct_ToggleComponent_OnOut_39(object o, EventArgs e)
   {
      Relay_OnOut_39();
   }
   private void uScriptAct_ToggleComponent_OffOut_39(object o, EventArgs e)
   {
      Relay_OffOut_39();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_39(object o, EventArgs e)
   {
      Relay_ToggleOut_39();
   }
   private void uScriptAct_ToggleComponent_OnOut_41(object o, EventArgs e)
   {
      Relay_OnOut_41();
   }
   private void uScriptAct_ToggleComponent_OffOut_41(object o, EventArgs e)
   {
      Relay_OffOut_41();
   }
   private void uScriptAct_ToggleComponent_ToggleOut_41(object o, EventArgs e)
   {
      Relay_ToggleOut_41();
   }
   /// <summary>
   /// Play path: copies the script name and callback id into the graph locals and tests the name in
   /// Relay_In_9. The other three event relays make the same copy but test the name in their own
   /// compare nodes, 10 to 12.
   /// </summary>
   private void Relay_PlayEvent_2()
   {
      local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_9();
   }
   /// <summary>
   /// Pause path, gated by compare node 10, leading to Relay_TurnOff_6.
   /// </summary>
   private void Relay_PauseEvent_2()
   {
      local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_10();
   }
   /// <summary>
   /// Resume path, gated by compare node 11, leading to Relay_TurnOn_7.
   /// </summary>
   private void Relay_ResumeEvent_2()
   {
      local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_11();
   }
   /// <summary>
   /// Stop path, gated by compare node 12. It reaches the same Stop-flag check that an animation
   /// finish reaches.
   /// </summary>
   private void Relay_StopEvent_2()
   {
      local_1_System_String = event_UnityEngine_GameObject_ScriptName_2;
      local_19_System_Int32 = event_UnityEngine_GameObject_CallbackId_2;
      Relay_In_12();
   }
   /// <summary>
   /// Looks up objects tagged "MainCamera" and stores the first one in local_3. Every later
   /// camera-side step reads that object: clip assignment, playback, the Camera toggle, the
   /// animation stop, removal of the Animation component, positioning and the mode switcher.
   /// </summary>
   private void Relay_In_4()
   {
      logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4.In(logic_uScriptAct_GetGameObjectsByTag_Tag_4, out logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4, out logic_uScriptAct_GetGameObjectsByTag_GameObjects_4, out logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_4);

      // local_3 is assigned only here, so it keeps the last lookup result until the next Play
      // event.
      local_3_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      // Relay_In_13 runs only when the node's Out is set after the lookup.
      bool test_4 = logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4.Out;

      if ( test_4 )
      {
      Relay_In_13();
      }
   }
   /// <summary>
   /// Final step of the graph. It passes the master (the slot filled in SyncUnityHooks), the name
   /// "Tutorial_Fly_03_Component" and a delay of 0 to the destroy node, and no relay follows.
   /// </summary>
   private void Relay_In_5()
   {
      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_5.In(logic_uScriptAct_DestroyComponent_Target_5, logic_uScriptAct_DestroyComponent_ComponentName_5, logic_uScriptAct_DestroyComponent_DelayTime_5);
   }
   /// <summary>
   /// Empty body: node 6's output events lead nowhere. The Out check inside the TurnOn, TurnOff and
   /// Toggle relays drives the next step instead.
   /// </summary>
   private void Relay_OnOut_6()
   {
   }
   private void Relay_OffOut_6()
   {
   }
   private void Relay_ToggleOut_6()
   {
   }
   /// <summary>
   /// Toggle relays 6, 7 and 34 share one pattern: call the node on the master-filled target with
   /// the component name, then continue only if Out is set. All three operations of node 6 lead to
   /// Relay_In_25.
   /// </summary>
   private void Relay_TurnOn_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.TurnOn(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if ( test_0 )
         {
      Relay_In_25();
         }
   }
   /// <summary>
   /// Reached on a matching Pause. It turns the component off on the master, then Relay_In_25
   /// passes TimeScale 0 and marks Pause true.
   /// </summary>
   private void Relay_TurnOff_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.TurnOff(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if ( test_0 )
         {
      Relay_In_25();
         }
   }
   private void Relay_Toggle_6()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Toggle(logic_uScriptAct_ToggleComponent_Target_6, logic_uScriptAct_ToggleComponent_ComponentName_6);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6.Out;
      if ( test_0 )
         {
      Relay_In_25();
         }
   }
   private void Relay_OnOut_7()
   {
   }
   private void Relay_OffOut_7()
   {
   }
   private void Relay_ToggleOut_7()
   {
   }
   /// <summary>
   /// Reached on a matching Resume. It turns the component back on, then Relay_In_26 passes
   /// TimeScale 1 and clears Pause.
   /// </summary>
   private void Relay_TurnOn_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.TurnOn(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if ( test_0 )
         {
      Relay_In_26();
         }
   }
   private void Relay_TurnOff_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.TurnOff(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if ( test_0 )
         {
      Relay_In_26();
         }
   }
   private void Relay_Toggle_7()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Toggle(logic_uScriptAct_ToggleComponent_Target_7, logic_uScriptAct_ToggleComponent_ComponentName_7);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7.Out;
      if ( test_0 )
         {
      Relay_In_26();
         }
   }
   /// <summary>
   /// Fires the provider callback with local_0, the id saved during Play, not with local_19. Pause,
   /// Resume or Stop events arriving in between overwrite local_19 but do not change which callback
   /// runs. Example: Play with CallbackId 7 stores 7 in local_0; a Stop with id 9 sets local_19 to
   /// 9, and the callback still receives 7.
   /// </summary>
   private void Relay_In_8()
   {
      logic_uScript_ScriptProviderCallback_callbackId_8 = local_0_System_Int32;

      // clearAfterExecuting is passed as true. On Out the graph moves to its final destroy step in
      // Relay_In_5.
      logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8.In(logic_uScript_ScriptProviderCallback_callbackId_8, logic_uScript_ScriptProviderCallback_clearAfterExecuting_8);
      bool test_0 = logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8.Out;
      if ( test_0 )
         {
      Relay_In_5();
         }
   }
   /// <summary>
   /// Copies the shared script name into input A and compares it with "CameraObservation" in B_9.
   /// Only a Same result continues, so Play events for any other script name are ignored.
   /// </summary>
   private void Relay_In_9()
   {
      logic_uScriptCon_CompareString_A_9 = local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_9.In(logic_uScriptCon_CompareString_A_9, logic_uScriptCon_CompareString_B_9);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_9.Same;
      if ( test_0 )
         {
      Relay_In_27();
         }
   }
   /// <summary>
   /// A Pause for "CameraObservation" turns node 6's target off. Any other name stops here.
   /// </summary>
   private void Relay_In_10()
   {
      logic_uScriptCon_CompareString_A_10 = local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_10.In(logic_uScriptCon_CompareString_A_10, logic_uScriptCon_CompareString_B_10);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_10.Same;
      if ( test_0 )
         {
      Relay_TurnOff_6();
         }
   }
   /// <summary>
   /// A Resume for "CameraObservation" turns node 7's target on. Any other name stops here.
   /// </summary>
   private void Relay_In_11()
   {
      logic_uScriptCon_CompareString_A_11 = local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_11.In(logic_uScriptCon_CompareString_A_11, logic_uScriptCon_CompareString_B_11);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_11.Same;
      if ( test_0 )
         {
      Relay_TurnOn_7();
         }
   }
   /// <summary>
   /// A Stop for "CameraObservation" goes to the Stop-flag gate. Any other name stops here.
   /// </summary>
   private void Relay_In_12()
   {
      logic_uScriptCon_CompareString_A_12 = local_1_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_12.In(logic_uScriptCon_CompareString_A_12, logic_uScriptCon_CompareString_B_12);
      bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_12.Same;
      if ( test_0 )
         {
      Relay_In_15();
         }
   }
   /// <summary>
   /// Target arrays 13, 14, 24, 28, 36, 37, 38, 39, 41 and 42 start empty. This index-0 pattern
   /// grows each one to length 1 on first use, then overwrites slot 0 with local_3 on every call.
   /// Example: the first call sees Length 0 &lt;= 0, resizes to 1 and writes local_3; a second call
   /// sees Length 1, skips the resize and replaces slot 0 with the current local_3.
   /// </summary>
   private void Relay_In_13()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      // index is always 0 here, so the resize only ever produces length 1 and no other slots
      // exist.
      if (logic_uScriptAct_AssignAnimationClip_Target_13.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_AssignAnimationClip_Target_13, index + 1);
      }
      logic_uScriptAct_AssignAnimationClip_Target_13[index++] = local_3_UnityEngine_GameObject;

      // Assigns the clip at the path in animationClipPath_13 to the camera object, with ismat
      // passed as false. On Out the clip is played in Relay_In_28.
      logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13.In(logic_uScriptAct_AssignAnimationClip_Target_13, logic_uScriptAct_AssignAnimationClip_animationClipPath_13, logic_uScriptAct_AssignAnimationClip_ismat_13);
      bool test_0 = logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13.Out;
      if ( test_0 )
         {
      Relay_In_28();
         }
   }
   /// <summary>
   /// Teardown step after the animation stop. It passes local_3, the component name "Animation" and
   /// delay 0 to the destroy node, and on Out applies the bloom settings.
   /// </summary>
   private void Relay_In_14()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_DestroyComponent_Target_14.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_DestroyComponent_Target_14, index + 1);
      }
      logic_uScriptAct_DestroyComponent_Target_14[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14.In(logic_uScriptAct_DestroyComponent_Target_14, logic_uScriptAct_DestroyComponent_ComponentName_14, logic_uScriptAct_DestroyComponent_DelayTime_14);
      bool test_0 = logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14.Out;
      if ( test_0 )
         {
      Relay_In_22();
         }
   }
   /// <summary>
   /// Stop-flag gate shared by the Stop event and the animation's Finished event. The teardown runs
   /// only when local_Stop is still false, in which case Relay_True_18 sets the flag. Example: the
   /// animation finishes with the flag false, the teardown runs and the flag becomes true; a later
   /// Stop event reaches here with the flag true, the False output is not set, and nothing runs
   /// again.
   /// </summary>
   private void Relay_In_15()
   {
      logic_uScriptCon_CompareBool_Bool_15 = local_Stop_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.In(logic_uScriptCon_CompareBool_Bool_15);
      // Only the False output is checked; a true flag ends the branch here.
      bool test_1 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.False;
      if ( test_1 )
         {
      Relay_True_18();
         }
   }
   /// <summary>
   /// Copies the Play event's callback id from local_19 into local_0, where Relay_In_8 later reads
   /// it. Relay_In_27 calls this after the whole Relay_In_4 chain has returned.
   /// </summary>
   private void Relay_In_16()
   {
      logic_uScriptAct_SetInt_Value_16 = local_19_System_Int32;
      logic_uScriptAct_SetInt_uScriptAct_SetInt_16.In(logic_uScriptAct_SetInt_Value_16, out logic_uScriptAct_SetInt_Target_16);
      local_0_System_Int32 = logic_uScriptAct_SetInt_Target_16;
   }
   /// <summary>
   /// Sets local_Stop to true before the teardown continues, so any later entry through Relay_In_15
   /// stops at the gate. The chain continues at the Pause check in Relay_In_32.
   /// </summary>
   private void Relay_True_18()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_18.True(out logic_uScriptAct_SetBool_Target_18);
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_18;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_18.Out;
      if ( test_0 )
         {
      Relay_In_32();
         }
   }
   /// <summary>
   /// Same node with the False input: writes false into local_Stop and continues to Relay_In_32.
   /// This is the only place that assigns false to the flag after its initial value.
   /// </summary>
   private void Relay_False_18()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_18.False(out logic_uScriptAct_SetBool_Target_18);
      local_Stop_System_Boolean = logic_uScriptAct_SetBool_Target_18;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_18.Out;
      if ( test_0 )
         {
      Relay_In_32();
         }
   }
   /// <summary>
   /// Applies the bloomIntensity value. The node's Target_22 output is stored in the property
   /// field, then pushed to the BloomAndFlares component on "Camera" before the threshold step.
   /// </summary>
   private void Relay_In_22()
   {
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22.In(logic_uScriptAct_SetFloat_Value_22, out logic_uScriptAct_SetFloat_Target_22);
      // The field must be assigned before the Set_Refresh call, because that call reads only the
      // field.
      property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20 = logic_uScriptAct_SetFloat_Target_22;
      local_bloomIntensity_Detox_ScriptEditor_Parameter_20_Set_Refresh();
      bool test_0 = logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22.Out;
      if ( test_0 )
         {
      Relay_In_23();
         }
   }
   /// <summary>
   /// Same steps for bloomThreshhold using Value_23. On Out the camera positioning node runs in
   /// Relay_In_42.
   /// </summary>
   private void Relay_In_23()
   {
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23.In(logic_uScriptAct_SetFloat_Value_23, out logic_uScriptAct_SetFloat_Target_23);
      property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21 = logic_uScriptAct_SetFloat_Target_23;
      local_bloomThreshhold_Detox_ScriptEditor_Parameter_21_Set_Refresh();
      bool test_0 = logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23.Out;
      if ( test_0 )
         {
      Relay_In_42();
         }
   }
   private void Relay_OnOut_24()
   {
   }
   private void Relay_OffOut_24()
   {
   }
   private void Relay_ToggleOut_24()
   {
   }
   /// <summary>
   /// Node 24 applies to the "DepthOfField" name on the camera object in local_3. Unlike the
   /// master-targeted toggles, it has no Out check and ends the branch.
   /// </summary>
   private void Relay_TurnOn_24()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.TurnOn(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }
   private void Relay_TurnOff_24()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.TurnOff(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }
   private void Relay_Toggle_24()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_24.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_24, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_24[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24.Toggle(logic_uScriptAct_ToggleComponent_Target_24, logic_uScriptAct_ToggleComponent_ComponentName_24);
   }
   /// <summary>
   /// Pause branch: passes TimeScale 0, FixedTimestep .02 and the MaxAllowedTimestep field to the
   /// game-time node, then records Pause = true through node 30.
   /// </summary>
   private void Relay_In_25()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.In(logic_uScriptAct_SetGameTime_TimeScale_25, logic_uScriptAct_SetGameTime_FixedTimestep_25, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_25);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25.Out;
      if ( test_0 )
         {
      Relay_True_30();
         }
   }
   /// <summary>
   /// Resume branch: passes TimeScale 1 with the same timestep values, then clears Pause through
   /// node 31.
   /// </summary>
   private void Relay_In_26()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.In(logic_uScriptAct_SetGameTime_TimeScale_26, logic_uScriptAct_SetGameTime_FixedTimestep_26, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_26);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26.Out;
      if ( test_0 )
         {
      Relay_False_31();
         }
   }
   /// <summary>
   /// Play branch after the name check. It registers local_19, the Play event's callback id, with
   /// the provider node. On Out it runs the camera start chain (Relay_In_4) and afterwards saves
   /// the id into local_0 (Relay_In_16), so local_0 is written only once the start chain has
   /// returned.
   /// </summary>
   private void Relay_In_27()
   {
      logic_uScript_ScriptProviderRegisterHandler_callbackId_27 = local_19_System_Int32;

      logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.In(logic_uScript_ScriptProviderRegisterHandler_callbackId_27);
      bool test_0 = logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27.Out;
      if ( test_0 )
         {
      Relay_In_4();
      Relay_In_16();
         }
   }
   /// <summary>
   /// Animation completion enters the same Stop-flag gate as a Stop event, so the teardown does not
   /// depend on which one comes first.
   /// </summary>
   private void Relay_Finished_28()
   {
      Relay_In_15();
   }
   /// <summary>
   /// Plays the clip named in Animation_28 on local_3 with SpeedFactor 1, WrapMode.Once and
   /// StopOtherAnimations false. On Out the "Camera" component on that object is turned on by
   /// Relay_TurnOn_36.
   /// </summary>
   private void Relay_In_28()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_PlayAnimationNameRecursively_Target_28.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_PlayAnimationNameRecursively_Target_28, index + 1);
      }
      logic_uScriptAct_PlayAnimationNameRecursively_Target_28[index++] = local_3_UnityEngine_GameObject;

      // The node's later Finished event, not this call, is what leads into the teardown.
      logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.In(logic_uScriptAct_PlayAnimationNameRecursively_Target_28, logic_uScriptAct_PlayAnimationNameRecursively_Animation_28, logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_28, logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_28, logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_28);
      bool test_0 = logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28.Out;
      if ( test_0 )
         {
      Relay_TurnOn_36();
         }
   }
   /// <summary>
   /// Pause-flag writer used by the Pause branch. The flag is read only in Relay_In_32 during the
   /// teardown.
   /// </summary>
   private void Relay_True_30()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.True(out logic_uScriptAct_SetBool_Target_30);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_30;
   }
   private void Relay_False_30()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_30.False(out logic_uScriptAct_SetBool_Target_30);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_30;
   }
   private void Relay_True_31()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.True(out logic_uScriptAct_SetBool_Target_31);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_31;
   }
   /// <summary>
   /// The Resume branch clears Pause here, so a teardown after Resume takes the unpaused route.
   /// </summary>
   private void Relay_False_31()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_31.False(out logic_uScriptAct_SetBool_Target_31);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_31;
   }
   /// <summary>
   /// The teardown branches on the Pause flag. If paused, Relay_TurnOn_34 re-enables the master's
   /// component, Relay_In_33 restores TimeScale 1 and Pause is cleared before the animation stop;
   /// otherwise control goes straight to Relay_In_38.
   /// </summary>
   private void Relay_In_32()
   {
      logic_uScriptCon_CompareBool_Bool_32 = local_Pause_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.In(logic_uScriptCon_CompareBool_Bool_32);
      bool test_1 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.True;
      // Both outputs are read into locals before either branch runs, so clearing Pause inside the
      // True branch cannot change the False result already captured.
      bool test_2 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32.False;
      if ( test_1 )
         {
      Relay_TurnOn_34();
         }
      if ( test_2 )
         {
      Relay_In_38();
         }
   }
   /// <summary>
   /// Restores TimeScale 1 when the teardown starts from a paused state, then clears Pause through
   /// node 35.
   /// </summary>
   private void Relay_In_33()
   {
      logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.In(logic_uScriptAct_SetGameTime_TimeScale_33, logic_uScriptAct_SetGameTime_FixedTimestep_33, logic_uScriptAct_SetGameTime_MaxAllowedTimestep_33);
      bool test_0 = logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33.Out;
      if ( test_0 )
         {
      Relay_False_35();
         }
   }
   private void Relay_OnOut_34()
   {
   }
   private void Relay_OffOut_34()
   {
   }
   private void Relay_ToggleOut_34()
   {
   }
   /// <summary>
   /// Re-enables "Tutorial_Fly_03_Component" on the master during a paused teardown, so the destroy
   /// step later acts on an enabled component. All three operations of node 34 continue to
   /// Relay_In_33.
   /// </summary>
   private void Relay_TurnOn_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.TurnOn(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if ( test_0 )
         {
      Relay_In_33();
         }
   }
   private void Relay_TurnOff_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.TurnOff(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if ( test_0 )
         {
      Relay_In_33();
         }
   }
   private void Relay_Toggle_34()
   {
      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Toggle(logic_uScriptAct_ToggleComponent_Target_34, logic_uScriptAct_ToggleComponent_ComponentName_34);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34.Out;
      if ( test_0 )
         {
      Relay_In_33();
         }
   }
   private void Relay_True_35()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.True(out logic_uScriptAct_SetBool_Target_35);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_35;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_35.Out;
      if ( test_0 )
         {
      Relay_In_38();
         }
   }
   /// <summary>
   /// Both values of node 35 continue to Relay_In_38, so the paused route rejoins the unpaused one
   /// at the animation stop.
   /// </summary>
   private void Relay_False_35()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_35.False(out logic_uScriptAct_SetBool_Target_35);
      local_Pause_System_Boolean = logic_uScriptAct_SetBool_Target_35;
      bool test_0 = logic_uScriptAct_SetBool_uScriptAct_SetBool_35.Out;
      if ( test_0 )
         {
      Relay_In_38();
         }
   }
   private void Relay_OnOut_36()
   {
   }
   private void Relay_OffOut_36()
   {
   }
   private void Relay_ToggleOut_36()
   {
   }
   /// <summary>
   /// Turns on the "Camera" component on local_3 right after the clip starts. There is no Out
   /// check, so the Play chain ends here.
   /// </summary>
   private void Relay_TurnOn_36()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.TurnOn(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }
   private void Relay_TurnOff_36()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.TurnOff(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }
   private void Relay_Toggle_36()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_36.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_36, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_36[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36.Toggle(logic_uScriptAct_ToggleComponent_Target_36, logic_uScriptAct_ToggleComponent_ComponentName_36);
   }
   private void Relay_OnOut_37()
   {
   }
   private void Relay_OffOut_37()
   {
   }
   private void Relay_ToggleOut_37()
   {
   }
   /// <summary>
   /// Node 37 uses the same index-0 target pattern with the name "DepthOfField" on local_3. Its
   /// relays have no follow-on step.
   /// </summary>
   private void Relay_TurnOn_37()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.TurnOn(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
   }
   private void Relay_TurnOff_37()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.TurnOff(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
   }
   private void Relay_Toggle_37()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_37.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_37, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_37[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37.Toggle(logic_uScriptAct_ToggleComponent_Target_37, logic_uScriptAct_ToggleComponent_ComponentName_37);
   }
   /// <summary>
   /// Start of the shared teardown tail. It passes local_3 and the AnimationName field to the
   /// stop-animation node, and on Out removes the Animation component through Relay_In_14.
   /// </summary>
   private void Relay_In_38()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_StopAnimation_Target_38.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_StopAnimation_Target_38, index + 1);
      }
      logic_uScriptAct_StopAnimation_Target_38[index++] = local_3_UnityEngine_GameObject;

      // The stop runs before the component is removed, so the removal acts on an animation that
      // has already been told to stop.
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_38.In(logic_uScriptAct_StopAnimation_Target_38, logic_uScriptAct_StopAnimation_AnimationName_38);
      bool test_0 = logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_38.Out;
      if ( test_0 )
         {
      Relay_In_14();
         }
   }
   private void Relay_OnOut_39()
   {
   }
   private void Relay_OffOut_39()
   {
   }
   private void Relay_ToggleOut_39()
   {
   }
   /// <summary>
   /// Turns on "CameraModeSwitcher" on local_3 after the positioning node. All three operations of
   /// node 39 continue to the delay in Relay_In_40.
   /// </summary>
   private void Relay_TurnOn_39()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_39.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_39, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_39[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.TurnOn(logic_uScriptAct_ToggleComponent_Target_39, logic_uScriptAct_ToggleComponent_ComponentName_39);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.Out;
      if ( test_0 )
         {
      Relay_In_40();
         }
   }
   private void Relay_TurnOff_39()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_39.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_39, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_39[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.TurnOff(logic_uScriptAct_ToggleComponent_Target_39, logic_uScriptAct_ToggleComponent_ComponentName_39);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.Out;
      if ( test_0 )
         {
      Relay_In_40();
         }
   }
   private void Relay_Toggle_39()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_39.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_39, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_39[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.Toggle(logic_uScriptAct_ToggleComponent_Target_39, logic_uScriptAct_ToggleComponent_ComponentName_39);
      bool test_0 = logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39.Out;
      if ( test_0 )
         {
      Relay_In_40();
         }
   }
   /// <summary>
   /// Starts the delay with Duration_40 and sets the driven flag, so Update begins polling
   /// Relay_DrivenDelay_40.
   /// </summary>
   private void Relay_In_40()
   {
      logic_uScriptAct_Delay_uScriptAct_Delay_40.In(logic_uScriptAct_Delay_Duration_40);
      logic_uScriptAct_Delay_DrivenDelay_40 = true;
      // If AfterDelay is already set when In returns, the callback in Relay_In_8 runs at once from
      // here rather than waiting for a poll.
      bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_40.AfterDelay;
      if ( test_0 )
         {
      Relay_In_8();
         }
   }
   /// <summary>
   /// Polled from Update. The flag takes DrivenDelay()'s return value, and Relay_In_8 runs only on
   /// a poll where that value is true and AfterDelay is set. Once DrivenDelay() returns false,
   /// Update stops calling this method.
   /// </summary>
   private void Relay_DrivenDelay_40()
   {
      logic_uScriptAct_Delay_DrivenDelay_40 = logic_uScriptAct_Delay_uScriptAct_Delay_40.DrivenDelay();
      if ( logic_uScriptAct_Delay_DrivenDelay_40 && logic_uScriptAct_Delay_uScriptAct_Delay_40.AfterDelay )
      {
         Relay_In_8();
      }
   }
   private void Relay_OnOut_41()
   {
   }
   private void Relay_OffOut_41()
   {
   }
   private void Relay_ToggleOut_41()
   {
   }
   /// <summary>
   /// Node 41 uses the index-0 target pattern with the name "BloomAndFlares" on local_3, and has no
   /// follow-on relay.
   /// </summary>
   private void Relay_TurnOn_41()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_41.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_41, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_41[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.TurnOn(logic_uScriptAct_ToggleComponent_Target_41, logic_uScriptAct_ToggleComponent_ComponentName_41);
   }
   private void Relay_TurnOff_41()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_41.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_41, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_41[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.TurnOff(logic_uScriptAct_ToggleComponent_Target_41, logic_uScriptAct_ToggleComponent_ComponentName_41);
   }
   private void Relay_Toggle_41()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_ToggleComponent_Target_41.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_ToggleComponent_Target_41, index + 1);
      }
      logic_uScriptAct_ToggleComponent_Target_41[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41.Toggle(logic_uScriptAct_ToggleComponent_Target_41, logic_uScriptAct_ToggleComponent_ComponentName_41);
   }
   /// <summary>
   /// Passes local_3 with Active true to the SLerpPositioningOnStart node after the bloom values
   /// are set. On Out the camera-mode component is enabled by Relay_TurnOn_39.
   /// </summary>
   private void Relay_In_42()
   {
      int index = 0;
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject ) 
      {
      local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (logic_uScriptAct_SLerpPositioningOnStart_Target_42.Length <= index) 
      {
      Array.Resize<UnityEngine.GameObject>(ref logic_uScriptAct_SLerpPositioningOnStart_Target_42, index + 1);
      }
      logic_uScriptAct_SLerpPositioningOnStart_Target_42[index++] = local_3_UnityEngine_GameObject;

      logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_42.In(logic_uScriptAct_SLerpPositioningOnStart_Target_42, logic_uScriptAct_SLerpPositioningOnStart_Active_42);
      bool test_0 = logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_42.Out;
      if ( test_0 )
         {
      Relay_TurnOn_39();
         }
   }
   /// <summary>
   /// Marked [Driven]; returns the same delay flag that Update checks, showing whether the delay
   /// node is still being polled.
   /// </summary>
   [Driven] public bool DrivenDelay_40() { return logic_uScriptAct_Delay_DrivenDelay_40; }
   /// <summary>
   /// Parent object set through SetParent and forwarded to every node.
   /// </summary>
   private GameObject parentGameObject = null;
   private uScript_GUI thisScriptsOnGuiListener = null;
   /// <summary>
   /// First "MainCamera"-tagged object found by Relay_In_4. Every camera-side target slot is filled
   /// from it; it starts null and only Relay_In_4 assigns it.
   /// </summary>
   private UnityEngine.GameObject local_3_UnityEngine_GameObject = null;
   /// <summary>
   /// Mirror of local_3, kept equal to it by the compare-and-copy blocks. No relay branches on it.
   /// </summary>
   private UnityEngine.GameObject local_3_UnityEngine_GameObject_previous = null;
   /// <summary>
   /// Teardown guard: false until the first teardown, then true. See Relay_In_15.
   /// </summary>
   private System.Boolean local_Stop_System_Boolean = (bool) false;
   /// <summary>
   /// Callback id of the most recent provider event of any kind, copied in by each event relay.
   /// </summary>
   private System.Int32 local_19_System_Int32 = 0;
   /// <summary>
   /// True between a Pause and the next Resume or paused teardown. Read only by Relay_In_32.
   /// </summary>
   private System.Boolean local_Pause_System_Boolean = (bool) false;
   /// <summary>
   /// Callback id saved from the Play event by Relay_In_16 and passed to the callback node. It
   /// starts at 1 until a Play branch writes it.
   /// </summary>
   private int local_0_System_Int32 = (int) 1;
   /// <summary>
   /// Script name of the latest provider event, compared against "CameraObservation" by nodes 9 to
   /// 12.
   /// </summary>
   private string local_1_System_String = (string) "";
   private uScriptAct_GetGameObjectsByTag logic_uScriptAct_GetGameObjectsByTag_uScriptAct_GetGameObjectsByTag_4 = new uScriptAct_GetGameObjectsByTag( );
   /// <summary>
   /// Tag Relay_In_4 uses to find the camera object.
   /// </summary>
   private System.String logic_uScriptAct_GetGameObjectsByTag_Tag_4 = "MainCamera";
   private UnityEngine.GameObject logic_uScriptAct_GetGameObjectsByTag_FirstGameObject_4;
   private UnityEngine.GameObject[] logic_uScriptAct_GetGameObjectsByTag_GameObjects_4;
   private System.Int32 logic_uScriptAct_GetGameObjectsByTag_GameObjectCount_4;
   private bool logic_uScriptAct_GetGameObjectsByTag_Out_4 = true;
   private bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsFound_4 = true;
   private bool logic_uScriptAct_GetGameObjectsByTag_GameObjectsNotFound_4 = true;
   private uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_5 = new uScriptAct_DestroyComponent( );
   /// <summary>
   /// One-slot array filled with the master in SyncUnityHooks. Targets 6, 7 and 34 work the same
   /// way.
   /// </summary>
   private UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_5 = new UnityEngine.GameObject[1];
   /// <summary>
   /// Component name given to the final destroy. Nodes 6, 7 and 34 toggle the same name on the
   /// master.
   /// </summary>
   private System.String[] logic_uScriptAct_DestroyComponent_ComponentName_5 = new System.String[]{"Tutorial_Fly_03_Component"};
   private float logic_uScriptAct_DestroyComponent_DelayTime_5 = (float) 0;
   private bool logic_uScriptAct_DestroyComponent_Out_5 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_6 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_6 = new UnityEngine.GameObject[1];
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_6 = new System.String[]{"Tutorial_Fly_03_Component"};
   private bool logic_uScriptAct_ToggleComponent_Out_6 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_7 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_7 = new UnityEngine.GameObject[1];
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_7 = new System.String[]{"Tutorial_Fly_03_Component"};
   private bool logic_uScriptAct_ToggleComponent_Out_7 = true;
   private uScript_ScriptProviderCallback logic_uScript_ScriptProviderCallback_uScript_ScriptProviderCallback_8 = new uScript_ScriptProviderCallback( );
   private System.Int32 logic_uScript_ScriptProviderCallback_callbackId_8;
   /// <summary>
   /// Passed as true to the callback node together with the saved id.
   /// </summary>
   private bool logic_uScript_ScriptProviderCallback_clearAfterExecuting_8 = (bool) true;
   private bool logic_uScript_ScriptProviderCallback_Out_8 = true;
   private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_9 = new uScriptCon_CompareString( );
   private System.String logic_uScriptCon_CompareString_A_9 = (string) "";
   /// <summary>
   /// All four compare nodes use this same B value, so every event type is filtered by the same
   /// script name.
   /// </summary>
   private System.String logic_uScriptCon_CompareString_B_9 = (string) "CameraObservation";
   private bool logic_uScriptCon_CompareString_Same_9 = true;
   private bool logic_uScriptCon_CompareString_Different_9 = true;
   private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_10 = new uScriptCon_CompareString( );
   private System.String logic_uScriptCon_CompareString_A_10 = (string) "";
   private System.String logic_uScriptCon_CompareString_B_10 = (string) "CameraObservation";
   private bool logic_uScriptCon_CompareString_Same_10 = true;
   private bool logic_uScriptCon_CompareString_Different_10 = true;
   private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_11 = new uScriptCon_CompareString( );
   private System.String logic_uScriptCon_CompareString_A_11 = (string) "";
   private System.String logic_uScriptCon_CompareString_B_11 = (string) "CameraObservation";
   private bool logic_uScriptCon_CompareString_Same_11 = true;
   private bool logic_uScriptCon_CompareString_Different_11 = true;
   private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_12 = new uScriptCon_CompareString( );
   private System.String logic_uScriptCon_CompareString_A_12 = (string) "";
   private System.String logic_uScriptCon_CompareString_B_12 = (string) "CameraObservation";
   private bool logic_uScriptCon_CompareString_Same_12 = true;
   private bool logic_uScriptCon_CompareString_Different_12 = true;
   private uScriptAct_AssignAnimationClip logic_uScriptAct_AssignAnimationClip_uScriptAct_AssignAnimationClip_13 = new uScriptAct_AssignAnimationClip( );
   private UnityEngine.GameObject[] logic_uScriptAct_AssignAnimationClip_Target_13 = new UnityEngine.GameObject[]{};
   /// <summary>
   /// Resource path given to the clip-assign node. Its last segment matches the clip name that node
   /// 28 plays.
   /// </summary>
   private System.String logic_uScriptAct_AssignAnimationClip_animationClipPath_13 = "Prefabs/Camera/CameraObservationB_01";
   private bool logic_uScriptAct_AssignAnimationClip_ismat_13 = (bool) false;
   private bool logic_uScriptAct_AssignAnimationClip_Out_13 = true;
   private uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_14 = new uScriptAct_DestroyComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_14 = new UnityEngine.GameObject[]{};
   /// <summary>
   /// Component name removed from the camera object after the animation stops.
   /// </summary>
   private System.String[] logic_uScriptAct_DestroyComponent_ComponentName_14 = new System.String[]{"Animation"};
   private float logic_uScriptAct_DestroyComponent_DelayTime_14 = (float) 0;
   private bool logic_uScriptAct_DestroyComponent_Out_14 = true;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15 = new uScriptCon_CompareBool( );
   private bool logic_uScriptCon_CompareBool_Bool_15;
   private bool logic_uScriptCon_CompareBool_True_15 = true;
   private bool logic_uScriptCon_CompareBool_False_15 = true;
   private uScriptAct_SetInt logic_uScriptAct_SetInt_uScriptAct_SetInt_16 = new uScriptAct_SetInt( );
   private System.Int32 logic_uScriptAct_SetInt_Value_16;
   private System.Int32 logic_uScriptAct_SetInt_Target_16;
   private bool logic_uScriptAct_SetInt_Out_16 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_18 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_18;
   private bool logic_uScriptAct_SetBool_Out_18 = true;
   private uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_22 = new uScriptAct_SetFloat( );
   /// <summary>
   /// This value (.57) and Value_23 (.8) are the bloomIntensity and bloomThreshhold values applied
   /// during the teardown.
   /// </summary>
   private System.Single logic_uScriptAct_SetFloat_Value_22 = (float) .57;
   private float logic_uScriptAct_SetFloat_Target_22;
   private bool logic_uScriptAct_SetFloat_Out_22 = true;
   private uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_23 = new uScriptAct_SetFloat( );
   private System.Single logic_uScriptAct_SetFloat_Value_23 = (float) .8;
   private float logic_uScriptAct_SetFloat_Target_23;
   private bool logic_uScriptAct_SetFloat_Out_23 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_24 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_24 = new UnityEngine.GameObject[]{};
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_24 = new System.String[]{"DepthOfField"};
   private bool logic_uScriptAct_ToggleComponent_Out_24 = true;
   private uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_25 = new uScriptAct_SetGameTime( );
   /// <summary>
   /// TimeScale 0 for the Pause branch. Nodes 26 and 33 pass 1, with the same FixedTimestep and
   /// MaxAllowedTimestep values.
   /// </summary>
   private System.Single logic_uScriptAct_SetGameTime_TimeScale_25 = (float) 0;
   private System.Single logic_uScriptAct_SetGameTime_FixedTimestep_25 = (float) .02;
   private System.Single logic_uScriptAct_SetGameTime_MaxAllowedTimestep_25 = (float) .333333313;
   private bool logic_uScriptAct_SetGameTime_Out_25 = true;
   private uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_26 = new uScriptAct_SetGameTime( );
   private System.Single logic_uScriptAct_SetGameTime_TimeScale_26 = (float) 1;
   private System.Single logic_uScriptAct_SetGameTime_FixedTimestep_26 = (float) .02;
   private System.Single logic_uScriptAct_SetGameTime_MaxAllowedTimestep_26 = (float) .333333313;
   private bool logic_uScriptAct_SetGameTime_Out_26 = true;
   private uScript_ScriptProviderRegisterHandler logic_uScript_ScriptProviderRegisterHandler_uScript_ScriptProviderRegisterHandler_27 = new uScript_ScriptProviderRegisterHandler( );
   private System.Int32 logic_uScript_ScriptProviderRegisterHandler_callbackId_27;
   private bool logic_uScript_ScriptProviderRegisterHandler_Out_27 = true;
   private uScriptAct_PlayAnimationNameRecursively logic_uScriptAct_PlayAnimationNameRecursively_uScriptAct_PlayAnimationNameRecursively_28 = new uScriptAct_PlayAnimationNameRecursively( );
   private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimationNameRecursively_Target_28 = new UnityEngine.GameObject[]{};
   private System.String logic_uScriptAct_PlayAnimationNameRecursively_Animation_28 = "CameraObservationB_01";
   private System.Single logic_uScriptAct_PlayAnimationNameRecursively_SpeedFactor_28 = (float) 1;
   /// <summary>
   /// Once wrap mode for the Play-branch animation, passed with SpeedFactor 1.
   /// </summary>
   private UnityEngine.WrapMode logic_uScriptAct_PlayAnimationNameRecursively_AnimWrapMode_28 = UnityEngine.WrapMode.Once;
   private bool logic_uScriptAct_PlayAnimationNameRecursively_StopOtherAnimations_28 = (bool) false;
   private bool logic_uScriptAct_PlayAnimationNameRecursively_Out_28 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_30 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_30;
   private bool logic_uScriptAct_SetBool_Out_30 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_31 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_31;
   private bool logic_uScriptAct_SetBool_Out_31 = true;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_32 = new uScriptCon_CompareBool( );
   private bool logic_uScriptCon_CompareBool_Bool_32;
   private bool logic_uScriptCon_CompareBool_True_32 = true;
   private bool logic_uScriptCon_CompareBool_False_32 = true;
   private uScriptAct_SetGameTime logic_uScriptAct_SetGameTime_uScriptAct_SetGameTime_33 = new uScriptAct_SetGameTime( );
   private System.Single logic_uScriptAct_SetGameTime_TimeScale_33 = (float) 1;
   private System.Single logic_uScriptAct_SetGameTime_FixedTimestep_33 = (float) .02;
   private System.Single logic_uScriptAct_SetGameTime_MaxAllowedTimestep_33 = (float) .333333313;
   private bool logic_uScriptAct_SetGameTime_Out_33 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_34 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_34 = new UnityEngine.GameObject[1];
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_34 = new System.String[]{"Tutorial_Fly_03_Component"};
   private bool logic_uScriptAct_ToggleComponent_Out_34 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_35 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_35;
   private bool logic_uScriptAct_SetBool_Out_35 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_36 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_36 = new UnityEngine.GameObject[]{};
   /// <summary>
   /// Component name turned on on the camera object at the end of the Play chain.
   /// </summary>
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_36 = new System.String[]{"Camera"};
   private bool logic_uScriptAct_ToggleComponent_Out_36 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_37 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_37 = new UnityEngine.GameObject[]{};
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_37 = new System.String[]{"DepthOfField"};
   private bool logic_uScriptAct_ToggleComponent_Out_37 = true;
   private uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_38 = new uScriptAct_StopAnimation( );
   private UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_38 = new UnityEngine.GameObject[]{};
   private System.String logic_uScriptAct_StopAnimation_AnimationName_38 = "";
   private bool logic_uScriptAct_StopAnimation_Out_38 = true;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_39 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_39 = new UnityEngine.GameObject[]{};
   /// <summary>
   /// Component turned on after positioning, just before the delay starts.
   /// </summary>
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_39 = new System.String[]{"CameraModeSwitcher"};
   private bool logic_uScriptAct_ToggleComponent_Out_39 = true;
   private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_40 = new uScriptAct_Delay( );
   /// <summary>
   /// Delay duration passed to node 40 before the callback and the final destroy.
   /// </summary>
   private System.Single logic_uScriptAct_Delay_Duration_40 = (float) 1.501;
   private bool logic_uScriptAct_Delay_Immediate_40 = (bool) true;
   private bool logic_uScriptAct_Delay_AfterDelay_40 = true;
   /// <summary>
   /// Driven flag: false until Relay_In_40 sets it, then refreshed on each poll. Update and
   /// DrivenDelay_40 read it.
   /// </summary>
   private bool logic_uScriptAct_Delay_DrivenDelay_40 = false;
   private uScriptAct_ToggleComponent logic_uScriptAct_ToggleComponent_uScriptAct_ToggleComponent_41 = new uScriptAct_ToggleComponent( );
   private UnityEngine.GameObject[] logic_uScriptAct_ToggleComponent_Target_41 = new UnityEngine.GameObject[]{};
   private System.String[] logic_uScriptAct_ToggleComponent_ComponentName_41 = new System.String[]{"BloomAndFlares"};
   private bool logic_uScriptAct_ToggleComponent_Out_41 = true;
   private uScriptAct_SLerpPositioningOnStart logic_uScriptAct_SLerpPositioningOnStart_uScriptAct_SLerpPositioningOnStart_42 = new uScriptAct_SLerpPositioningOnStart( );
   private UnityEngine.GameObject[] logic_uScriptAct_SLerpPositioningOnStart_Target_42 = new UnityEngine.GameObject[]{};
   /// <summary>
   /// Active value passed to the positioning node in Relay_In_42.
   /// </summary>
   private System.Boolean logic_uScriptAct_SLerpPositioningOnStart_Active_42 = (bool) true;
   private bool logic_uScriptAct_SLerpPositioningOnStart_Out_42 = true;
   /// <summary>
   /// Raw values from the last provider event. The Relay_*Event_2 methods copy them into local_1
   /// and local_19.
   /// </summary>
   private System.String event_UnityEngine_GameObject_ScriptName_2 = "";
   private System.Int32 event_UnityEngine_GameObject_CallbackId_2;
   /// <summary>
   /// Master whose events component this instance is subscribed to. It stays null until the first
   /// Start or Update in which LatestMaster is available.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_2 = null;
   //External Properties To Expose
   private UnityEngine.GameObject property_bloomIntensity_Detox_ScriptEditor_Parameter_Instance_20 = null;
   /// <summary>
   /// Backing values for the bloom accessors. Relay_In_22 and Relay_In_23 write them just before
   /// the matching Set_Refresh pushes them to the component.
   /// </summary>
   private float property_bloomIntensity_Detox_ScriptEditor_Parameter_bloomIntensity_20 = default(float);
   private float property_bloomThreshhold_Detox_ScriptEditor_Parameter_bloomThreshhold_21 = default(float);
   /// <summary>
   /// Object found by the name "Camera" in SyncUnityHooks; both bloom accessors target it.
   /// </summary>
   private UnityEngine.GameObject property_bloomThreshhold_Detox_ScriptEditor_Parameter_Instance_21 = null;
}
