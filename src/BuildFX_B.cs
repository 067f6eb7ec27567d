// Stands for the uScript graph BuildFX_B, whose generated class is not among the sources. A graph
// is content like a scene, so this is the graph with no nodes: BuildFX_B_Component runs it.
using UnityEngine;

/// <summary>
/// The BuildFX_B graph with nothing to play: the messages its component passes on do nothing.
/// </summary>
public class BuildFX_B : uScriptLogic
{
	public void Awake()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnDestroy()
	{
	}
}
