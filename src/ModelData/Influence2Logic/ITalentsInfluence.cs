/*
 * Declares the talent actions the interface sends. A hero's talent set is addressed by position,
 * and inventory talents by Talent objects.
 */
using System.Collections.Generic;

namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on talents: wearing, moving, merging and dropping them.
    /// </summary>
    public interface ITalentsInfluence
    {
        /// <summary>
        /// useLamp and the action-bar index are passed on as given.
        /// </summary>
        void MoveInv2TalentSet(Hero hero, int talentPos, Talent item, bool useLamp);
        void MoveTalentSet2Inv(Hero hero, int talentPos);
        void SwapInTalentSet(Hero hero, int talentPosA, int talentPosB);
        void SetActionBarIndex2Talent(Hero hero, int talentPos, int actionBarIndex);
        void RemoveTalents(List<Talent> talents);
        void ResetNewTalents();
        void MergeTalents(Talent target_talent, List<Talent> source_talents);
        void ClearItemSoulbound(Talent talent, bool useLamp);
    }
}
