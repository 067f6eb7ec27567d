// Stand-in of a stock uScript node: puts a material from Resources on renderers.
using UnityEngine;

/// <summary>
/// Loads the material at materialNamePath from Resources and puts it in slot MatChannel of each
/// target's renderer, growing the material list when the slot is past its end.
/// </summary>
[NodePath("Actions/Assign Material")]
[FriendlyName("Assign Material (MeshRenderer)", "Loads a material and assigns it to the target renderers.")]
public class uScriptAct_AssignMaterialMeshRenderer : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Material Path", "Resources path of the material.")] string materialNamePath, [FriendlyName("Material Channel")] int MatChannel)
	{
		Material material = Resources.Load(materialNamePath, typeof(Material)) as Material;
		if (material == null)
		{
			Debug.LogWarning("Assign Material: no material at '" + materialNamePath + "'.");
			return;
		}
		foreach (GameObject target in Target)
		{
			if (target == null || target.renderer == null)
			{
				continue;
			}
			Material[] materials = target.renderer.sharedMaterials;
			if (MatChannel >= materials.Length)
			{
				System.Array.Resize(ref materials, MatChannel + 1);
			}
			materials[MatChannel] = material;
			target.renderer.sharedMaterials = materials;
		}
	}
}
