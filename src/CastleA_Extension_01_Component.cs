// Stands for the uScript graph component CastleA_Extension_01 (the A side's first territory
// extension), whose generated code is not among the sources. A graph is content like a scene, so
// this component has no graph: the effects manager only finds it on uScriptBase and removes it.
using UnityEngine;

/// <summary>
/// The first territory extension's graph component on uScriptBase, with nothing to play.
/// </summary>
public class CastleA_Extension_01_Component : uScriptCode
{
}
