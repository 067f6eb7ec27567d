// Stand-in of the uScript runtime: the component that forwards OnGUI to graphs.
using UnityEngine;

/// <summary>
/// OnGUI listener a graph may keep; the graphs here declare it but draw nothing.
/// </summary>
public class uScript_GUI : MonoBehaviour
{
}
