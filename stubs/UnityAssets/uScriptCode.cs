// Stand-in of the uScript runtime: the MonoBehaviour base of the generated graph components.
using UnityEngine;

/// <summary>
/// Base of the *_Component classes that drive a graph from the engine messages.
/// </summary>
public class uScriptCode : MonoBehaviour
{
}
