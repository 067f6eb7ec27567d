/*
 * Raises a uScript event that carries a game object. If a callback was given, a coroutine passes
 * it that same object after CallBackTimeout seconds. Both the delay and the callback depend on the
 * event having subscribers, so with none, nothing happens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[FriendlyName("Rebuilding Effect B")]
[NodePath("Castle/Building Effects")]
[NodeComponentType(typeof(Transform))]
[NodeAutoAssignMasterInstance(true)]
public class uScript_RebuildEffectBEvent : uScriptEvent
{
    /// <summary>
    /// Delay in seconds before the callback runs. It is read when PlayReBuildingEffect starts the
    /// coroutine, so later changes do not affect waits already started.
    /// </summary>
    public float CallBackTimeout = 2f;

    public uScript_RebuildEffectBEvent()
    {
    }

    public class GameObjectSendedEventArgs : System.EventArgs
    {
        private GameObject _go;

        public GameObjectSendedEventArgs(GameObject go)
        {
            _go = go;
        }

        [FriendlyName("GameObject")]
        public GameObject GameObject
        {
            get { return _go; }
        }
    }

    [FriendlyName("ReBuilding Effect B Playing")]
    public event uScript_RebuildEffectBEvent.uScriptEventHandler ReBuildingEffectBPlayingStarted;
    public delegate void uScriptEventHandler(object sender, uScript_RebuildEffectBEvent.GameObjectSendedEventArgs args);

    public void PlayReBuildingEffect(GameObject effectBase, System.Action<GameObject> callback)
    {
        if (ReBuildingEffectBPlayingStarted != null)
        {
            ReBuildingEffectBPlayingStarted(this, new GameObjectSendedEventArgs(effectBase));
            // Subscribers run synchronously before the delay starts, so with the default of 2 the
            // callback fires two seconds after they return.
            if (callback != null)
            {
                StartCoroutine(CallDelegate(callback, effectBase));
            }
        }
    }

    /// <summary>
    /// The coroutine runs on this component, so deactivating or destroying its GameObject ends the
    /// wait and the callback never fires.
    /// </summary>
    IEnumerator CallDelegate(System.Action<GameObject> callback, GameObject obj)
    {
        yield return new WaitForSeconds(CallBackTimeout);
        if (callback != null)
        {
            callback(obj);
        }
    }
}
