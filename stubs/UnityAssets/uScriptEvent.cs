// Stand-in of the uScript runtime: the MonoBehaviour base of event nodes.
using UnityEngine;

/// <summary>
/// Base of the event nodes; graphs find them on the master object and subscribe to their events.
/// </summary>
public class uScriptEvent : MonoBehaviour
{
}
