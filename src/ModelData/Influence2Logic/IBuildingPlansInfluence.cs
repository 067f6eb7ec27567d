using CastleTypes;

namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on building: placing a new or pocketed building, the editing mode
    /// and opening more territory.
    /// </summary>
    public interface IBuildingPlansInfluence
    {
        void BuildFromPocket(Construction construction);
        void StartBuildingConstruction(Constructon constructon);
        void SetBuildingMode(BuildMode buildingMode);
        void MakeExpansion();
    }
}
