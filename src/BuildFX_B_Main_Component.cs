using System;
using UnityEngine;
using Random = UnityEngine.Random;

[AddComponentMenu( "uScript/Graphs/BuildFX_B_Main" )]
public class BuildFX_B_Main_Component : uScriptCode
{
   public BuildFX_B_Main_Component()
   {
      // uScript used to allow Startup, Update, LateUpdate, FixedUpdate, OnGUI, OnDisable, and OnDestroy
      // to be inherited by child class generation.
      // uScript now uses this Safety code inside Awake, Start, Update, OnDestroy passes to share code.
      
   }

   public BuildFX_B_Main uScript = new BuildFX_B_Main(  );
   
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
