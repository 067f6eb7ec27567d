/*
 * Waits for the master object's `uScript_RebuildEffectBEvent` host to raise
 * `ReBuildingEffectBPlayingStarted`, then attaches the script named "RebuildFX_B_Owner_Component"
 * to the object carried in the event arguments. Data flows from the event handler, which stores
 * `e.GameObject`, through `Relay_ReBuildingEffectBPlayingStarted_2` into `local_0`, then into the
 * attach node's one-slot target array. Subscription happens in `Start` or on a later `Update` once
 * a master exists, and `OnDestroy` removes it.
 */
using System;
using UnityEngine;


[Serializable]
[NodePath("Graphs")]
[FriendlyNameAttribute("", "")]
       
public class RebuildFX_B_Main : uScriptLogic
{

    #region Variables
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
         
   private UnityEngine.GameObject local_0_UnityEngine_GameObject = default(UnityEngine.GameObject);
   private UnityEngine.GameObject local_0_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
   /// <summary>
   /// Object carried by the most recent event; copied into `local_0` before the attach step.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_GameObject_2 = default(UnityEngine.GameObject);
   /// <summary>
   /// Master whose event host is subscribed; null means `SyncEventListeners` has not yet found a
   /// master.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_2 = default(UnityEngine.GameObject);
   private uScriptAct_AttachScript logic_uScriptAct_AttachScript_uScriptAct_AttachScript_1 = new uScriptAct_AttachScript( );
   private UnityEngine.GameObject[] logic_uScriptAct_AttachScript_Target_1 = new UnityEngine.GameObject[] {};
   private System.String[] logic_uScriptAct_AttachScript_ScriptName_1 = new System.String[] {"RebuildFX_B_Owner_Component"};
   private System.Boolean logic_uScriptAct_AttachScript_Out_1 = true;
   #endregion
   
    
    public RebuildFX_B_Main()
        {
            
        }
    private void SyncUnityHooks()
        {
            SyncEventListeners();
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
        }
    /// <summary>
    /// Subscribes once per master; while `LatestMaster` is null it returns and is retried from
    /// `Update`. A missing event host is added to the master first.
    /// </summary>
    private void SyncEventListeners()
        {
            if (null == event_UnityEngine_GameObject_Instance_2)
            {
                this.event_UnityEngine_GameObject_Instance_2 = uScript_MasterComponent.LatestMaster;
                if (null != event_UnityEngine_GameObject_Instance_2)
                {
                    uScript_RebuildEffectBEvent evtHost = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_RebuildEffectBEvent>();
                    if (null == evtHost)
                    {
                        evtHost = event_UnityEngine_GameObject_Instance_2.AddComponent<uScript_RebuildEffectBEvent>();
                    }
                    if (null != evtHost)
                    {
                        evtHost.ReBuildingEffectBPlayingStarted += Instance_ReBuildingEffectBPlayingStarted_2;
                    }
                }
            }
        }
    private void UnregisterEventListeners()
        {
            if (null != event_UnityEngine_GameObject_Instance_2)
            {
                uScript_RebuildEffectBEvent evtHost = event_UnityEngine_GameObject_Instance_2.GetComponent<uScript_RebuildEffectBEvent>();
                if (null != evtHost)
                {
                    evtHost.ReBuildingEffectBPlayingStarted -= Instance_ReBuildingEffectBPlayingStarted_2;
                }
            }
        }
    public override void SetParent(GameObject g)
        {
            parentGameObject = g;
            logic_uScriptAct_AttachScript_uScriptAct_AttachScript_1.SetParent(g);
        }
    public void Awake()
        {
        }
    public void Start()
        {
            SyncUnityHooks();
        }
    /// <summary>
    /// Retries the subscription each frame until a master is found; after that the null check makes
    /// this a no-op.
    /// </summary>
    public void Update()
        {
            SyncEventListeners();
        }
    public void OnDestroy()
        {
            UnregisterEventListeners();
        }
    
    
    // Event Sender . Instance
    private void Instance_ReBuildingEffectBPlayingStarted_2(System.Object o, uScript_RebuildEffectBEvent.GameObjectSendedEventArgs e)
        {
            // The sender's object is stored before relaying because the relay and attach steps
            // read it from fields, not from the arguments.
            event_UnityEngine_GameObject_GameObject_2 = e.GameObject;
            Relay_ReBuildingEffectBPlayingStarted_2();
        }
    
    
    
    private void Relay_In_1()
        {
            int counter = (int) 0;
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
            // With `counter` 0, the empty array is grown to length 1 on the first event; later
            // events overwrite slot 0, so each call targets only the latest object.
            if (logic_uScriptAct_AttachScript_Target_1.Length <= counter) {
                System.Array.Resize(ref logic_uScriptAct_AttachScript_Target_1, counter + 1);
            }
            logic_uScriptAct_AttachScript_Target_1[counter] = this.local_0_UnityEngine_GameObject;
            counter++;
            logic_uScriptAct_AttachScript_uScriptAct_AttachScript_1.In(logic_uScriptAct_AttachScript_Target_1, logic_uScriptAct_AttachScript_ScriptName_1);
        }
    
    /// <summary>
    /// Moves the event's object into `local_0`, keeps its `_previous` mirror equal, and runs the
    /// attach step on it.
    /// </summary>
    private void Relay_ReBuildingEffectBPlayingStarted_2()
        {
            local_0_UnityEngine_GameObject = event_UnityEngine_GameObject_GameObject_2;
            if ((local_0_UnityEngine_GameObject_previous != this.local_0_UnityEngine_GameObject))
            {
                local_0_UnityEngine_GameObject_previous = this.local_0_UnityEngine_GameObject;
            }
            Relay_In_1();
        }
}
