/*
 * Exposes two uScript events that Update raises on key presses in the editor. Q fires
 * ExtensionStartedEvent directly. E stores the object tagged Gate in the shared object library
 * under BuildFX, then fires BuildEffectStartedEvent.
 */
using UnityEngine;


[FriendlyName("On Awake")]
[NodePath("Events/My Events")]
[NodeComponentType(typeof(Transform))]
[NodeAutoAssignMasterInstance(true)]
public class uScript_MyInputEvents : uScriptEvent
{
    public GameObject Target;

    public uScript_MyInputEvents()
    {
    }


    [FriendlyName("ExtensionStartedEvent")]
    public event uScriptEventHandler ExtensionStartedEvent;
    public delegate void uScriptEventHandler(object sender, System.EventArgs args);

    [FriendlyName("BuildEffectStartedEvent")]
    public event uScriptEventHandler BuildEffectStartedEvent;

    public bool Out
    {
        get { return true; }
    }

    public void CallEvent()
    {
        if (ExtensionStartedEvent != null)
        {
            ExtensionStartedEvent(this, new System.EventArgs());
        }
    }

    public void PlayBuildingEffect(GameObject go)
    {
        // The object is stored before the subscriber check, so it is registered under BuildFX even
        // when no one listens. FindGameObjectWithTag returns null if no object has the tag, and
        // that null is added as is.
        Lobby.Tools.uScriptObjectsLibrary.Add("BuildFX", go);
        if (BuildEffectStartedEvent != null)
        {
            BuildEffectStartedEvent(this, new System.EventArgs());
        }
    }

    void Update()
    {
        // Application.isEditor confines both key shortcuts to runs inside the editor.
        if(Application.isEditor && Input.GetKeyDown(KeyCode.Q))
        {
            CallEvent();
        }

        if (Application.isEditor && Input.GetKeyDown(KeyCode.E))
        {
            PlayBuildingEffect(GameObject.FindGameObjectWithTag("Gate"));
        }
    }

}
