/*
 * Links a scene event to a building effect: BuildFX_B_Component is a MonoBehaviour that forwards
 * Unity's Awake, Start, Update and OnDestroy to the BuildFX_B object it holds, while
 * BuildFX_B_Main subscribes to the BuildingEffectBPlayingStarted event on the latest master
 * GameObject. When that event fires, the GameObject it sends is stored, SetPosition is run on it
 * with the value -60, and if that node reports Out as true, the script named
 * BuildFX_B_Owner_Component is attached to the same object. Subscription happens lazily from Start
 * and every Update, and is removed in OnDestroy.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[AddComponentMenu( "uScript/Graphs/BuildFX_B" )]
public class BuildFX_B_Component : uScriptCode
{
   public BuildFX_B_Component()
   {
      // uScript used to allow Startup, Update, LateUpdate, FixedUpdate, OnGUI, OnDisable, and OnDestroy
      // to be inherited by child class generation.
      // uScript now uses this Safety code inside Awake, Start, Update, OnDestroy passes to share code.
      
   }

   /// <summary>
   /// Created together with the component; Awake sets it to null when the runtime version check
   /// fails.
   /// </summary>
   public BuildFX_B uScript = new BuildFX_B(  );
   
   void Awake(  )
   {
      // If you enabled 'useGUILayout' then please be aware that uScript requires this false value for execution
      useGUILayout = false;

      // Initialize the reference so it can communicate with the UI setup
      uScript.Awake(  );
      // Assign this Graphs GameObject to the Graph's parent reference.
      uScript.SetParent( this.gameObject );

      // Safety code to add to all start methods instead of error log
      if ( "1.CMR" !=  uScript_MasterComponent.Version )
      {
         // The string != compares by value, so any runtime version other than "1.CMR" logs an
         // error, drops the graph reference and pauses the editor through Debug.Break.
         uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
         // Disable the graph to stop errors being generated every frame.
         uScript = null;
         Debug.Break();
      }
   }

   void Start(  )
   {
      uScript.Start(  );
   }

   
   void Update(  )
   {
      uScript.Update(  );
   }

   void OnDestroy(  )
   {
      uScript.OnDestroy(  );
   }
   

}

[FriendlyName("", "")]
[NodePath("Graphs")]
[Serializable()]
public class BuildFX_B_Main : uScriptLogic
{
   GameObject local_0_UnityEngine_GameObject = default(GameObject);
   /// <summary>
   /// Each sync block only copies the current object into this field, so after any relay both
   /// fields hold the same reference.
   /// </summary>
   GameObject local_0_UnityEngine_GameObject_previous = null;
   uScript_GUI thisScriptsOnGuiListener = null;
   private GameObject parentGameObject;

   uScriptAct_AttachScript logic_uScriptAct_AttachScript_uScriptAct_AttachScript_2 = new uScriptAct_AttachScript();
   /// <summary>
   /// Starts empty; Relay_In_2 grows it to one slot on first use and overwrites that slot
   /// afterwards.
   /// </summary>
   UnityEngine.GameObject[] logic_uScriptAct_AttachScript_Target_2 = new UnityEngine.GameObject[]{};
   private string[] logic_uScriptAct_AttachScript_ScriptName_2 = new string[]{ "BuildFX_B_Owner_Component" };
   bool logic_uScriptAct_AttachScript_Out_2 = true;
   
   SetPosition logic_SetPosition_SetPosition_3 = new SetPosition();
   /// <summary>
   /// The single value handed to SetPosition on every trigger.
   /// </summary>
   float[] logic_SetPosition_Value_3 = new float[]{(float)-60};
   UnityEngine.GameObject[] logic_SetPosition_Set_Position_3 = new UnityEngine.GameObject[]{};
   UnityEngine.GameObject logic_SetPosition_Get_Position_3 = null;
   bool logic_SetPosition_Out_3 = true;
   

   UnityEngine.GameObject event_UnityEngine_GameObject_GameObject_1 = default(UnityEngine.GameObject);
   /// <summary>
   /// The cached master GameObject; while it stays null, SyncEventListeners keeps trying to
   /// subscribe.
   /// </summary>
   UnityEngine.GameObject event_UnityEngine_GameObject_Instance_1 = null;
   

   /// <summary>
   /// The parent is passed to both nodes, but only the SetPosition node also receives Awake, Start,
   /// Update and OnDestroy.
   /// </summary>
   public override void SetParent(GameObject g) 
   {
      parentGameObject = g;
      
      //setparent to subs
      logic_uScriptAct_AttachScript_uScriptAct_AttachScript_2.SetParent(g);
      logic_SetPosition_SetPosition_3.SetParent(g);
   }

   public void Awake()
   {
      logic_SetPosition_SetPosition_3.Awake();
   }

   public void Start()
   {
      SyncUnityHooks();
      logic_SetPosition_SetPosition_3.Start();
   }
   
   public void Update()
   {
      // Called every frame so subscription happens as soon as a master exists; once the instance
      // is cached, this call does nothing more.
      SyncEventListeners();
      logic_SetPosition_SetPosition_3.Update();
   }

   void SyncUnityHooks()
   {
      SyncEventListeners();
      if ( local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject ){
         {
            local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
         }
      }
   }

   /// <summary>
   /// If LatestMaster is null, nothing is cached and the attempt repeats next frame. When the
   /// listener component is missing it is added, so the handler is bound at most once per cached
   /// instance.
   /// </summary>
   void SyncEventListeners()
   {
      if ( null == event_UnityEngine_GameObject_Instance_1 )
      {
         event_UnityEngine_GameObject_Instance_1 = uScript_MasterComponent.LatestMaster;

         if ( null != event_UnityEngine_GameObject_Instance_1 )
         {
            uScript_BuildingEffectBEvent listener = event_UnityEngine_GameObject_Instance_1.GetComponent<uScript_BuildingEffectBEvent>();
            if ( null == listener )
            {
               listener = event_UnityEngine_GameObject_Instance_1.AddComponent<uScript_BuildingEffectBEvent>();
            }
            if ( null != listener )
            {
               listener.BuildingEffectBPlayingStarted += Instance_BuildingEffectBPlayingStarted_1;
            }
         }
      }
   }

   /// <summary>
   /// Uses the same cached instance as the subscription; if no master was ever found, nothing is
   /// removed.
   /// </summary>
   void UnregisterEventListeners()
   {
      if ( null != event_UnityEngine_GameObject_Instance_1 ){
         uScript_BuildingEffectBEvent listener = event_UnityEngine_GameObject_Instance_1.GetComponent<uScript_BuildingEffectBEvent>();
         if ( null != listener )
         {
            listener.BuildingEffectBPlayingStarted -= Instance_BuildingEffectBPlayingStarted_1;
         }
      }
   }
   
   public void OnDestroy()
   {
      UnregisterEventListeners();
      logic_SetPosition_SetPosition_3.OnDestroy();
   }

   void Instance_BuildingEffectBPlayingStarted_1(object o, uScript_BuildingEffectBEvent.GameObjectSendedEventArgs e)
   {
      // The sent object becomes the target of both SetPosition and the attach step.
      event_UnityEngine_GameObject_GameObject_1 = e.GameObject;
      Relay_BuildingEffectBPlayingStarted_1();
   }
   
   void Relay_BuildingEffectBPlayingStarted_1()
   {
      local_0_UnityEngine_GameObject = event_UnityEngine_GameObject_GameObject_1;{
         if ( local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject)
         {
            local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
         }
      }
      
      Relay_In_3();
      
   }
   
   void Relay_In_2()
   {
      {
         int index = 0;
         if ( local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject)
         {
            local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
         }
         // Example: on the first trigger the length is 0 and index is 0, so the array is resized
         // to length 1 and slot 0 is filled; on later triggers the length is 1, so slot 0 is
         // simply overwritten.
         if ( logic_uScriptAct_AttachScript_Target_2.Length <= index ) System.Array.Resize( ref logic_uScriptAct_AttachScript_Target_2, index + 1 );
         logic_uScriptAct_AttachScript_Target_2[index++] = local_0_UnityEngine_GameObject;
      }
      // Attaches BuildFX_B_Owner_Component to the one object in the target array.
      logic_uScriptAct_AttachScript_uScriptAct_AttachScript_2.In(logic_uScriptAct_AttachScript_Target_2, logic_uScriptAct_AttachScript_ScriptName_2);
   }
   
   void Relay_In_3()
   {
      {
         int index = 0;
         if ( local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject)
         {
            local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
         }
         if ( logic_SetPosition_Set_Position_3.Length <= index ) System.Array.Resize( ref logic_SetPosition_Set_Position_3, index + 1 );
         logic_SetPosition_Set_Position_3[index++] = local_0_UnityEngine_GameObject;
      }
      {
         if ( local_0_UnityEngine_GameObject_previous != local_0_UnityEngine_GameObject)
         {
            local_0_UnityEngine_GameObject_previous = local_0_UnityEngine_GameObject;
         }
      }
      // The same object serves as both the position source and the target.
      logic_SetPosition_Get_Position_3 = local_0_UnityEngine_GameObject;
      logic_SetPosition_SetPosition_3.In(logic_SetPosition_Value_3, logic_SetPosition_Set_Position_3, logic_SetPosition_Get_Position_3);
      {
         bool test = logic_SetPosition_SetPosition_3.Out;
         // The attach runs only after SetPosition reports Out as true, so positioning always comes
         // before the script is attached.
         if ( true == test )
         {
            Relay_In_2();
         }
      }
   }
}
