/*
 * Builds placement brushes from construction models. A model prefab is chosen for the
 * construction, a cleaned copy of it is cloned at the origin, its animations are frozen and its
 * projectors turned off, and then a BuildingBrush is attached. That brush gets this factory's open
 * and close materials and the shared build view. The two plan-based overloads only choose the
 * prefab and then pass it to the prefab overload, which does all the setup.
 */
using UnityEngine;
using Lobby.Tools;
using Lobby.Controllers.Constructions.Animations;
using Lobby.Controllers.Constructions.BuildingProcess;
using ModelData;

public class BrushesFactory : MonoBehaviour
{
    public Material OpenMaterial;
    public Material CloseMaterial;

    /// <summary>
    /// The grade-specific model of the placed unit is used only when the plan supports visual grade
    /// changes and the config shows grades; otherwise the plain plan model is used. The resulting
    /// brush is then turned about the vertical axis to the unit's stored pitch.
    /// </summary>
    public BuildingBrush CreateBrush(Construction unit)
    {
        var construction = unit.GetPlan();
        GameObject prot;

        if (construction.SupportVisualGradesChanging && Lobby.Configs.Config.ShowVisualGrades)
        {
            prot = ConstructionsFactory.GetConstructionModel(unit);
        }
        else
        {
            prot = ConstructionsFactory.GetConstructionModel(construction);
        }

        var result = CreateBrush(prot, construction);
        result.transform.rotation = Quaternion.Euler(0, unit.Position.Pitch, 0);

        return result;
    }

    public BuildingBrush CreateBrush(CastleTypes.Constructon unit)
    {
        GameObject prot = ConstructionsFactory.GetConstructionModel(unit);

        return CreateBrush(prot, unit);
    }

    public BuildingBrush CreateBrush(GameObject prot, CastleTypes.Constructon unit)
    {
        prot = prot.GetClearConstrucionPrefab();

        if (prot != null)
        {
            var brushOb = Instantiate(prot.transform, Vector3.zero, Quaternion.identity) as Transform;

            // The clone takes the prefab's world scale as its local scale, so it keeps the
            // prefab's visible size while having no parent.
            brushOb.localScale = prot.transform.lossyScale;

            AnimationsSwitcher.FreezeAllAnimations(brushOb.gameObject);

            var projectors = brushOb.gameObject.GetComponentsInChildren(typeof(Projector));

            if (projectors != null && projectors.Length > 0)
            {
                foreach (var projector in projectors)
                {
                    if (projector is Projector)
                    {
                        (projector as Projector).enabled = false;
                    }
                }
            }

            var brush = brushOb.gameObject.AddComponent<BuildingBrush>();

            brush.OpenMaterial = OpenMaterial;
            brush.CloseMaterial = CloseMaterial;

            brush.Initialize(unit, Accessor.BuildView);

            return brush;
        }

        // When no clean prefab is obtained, no object is created and callers get null instead of a
        // brush.
        return null;
    }
}
