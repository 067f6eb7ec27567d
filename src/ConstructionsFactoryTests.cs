/*
 * Runs a fixed set of checks on ConstructionsFactory's stage-index and grade-change functions from
 * Start, throwing at the first mismatch and logging a message only when every check passes. The
 * first groups use the even-split formula with no predefined levels and the
 * IsVisualGradeChangingLevel wrapper over it. The rest pass lists of predefined levels, including
 * an empty and a null list that fall back to the formula. The factory changes these lists in
 * place, so later checks see them with 0 added and sorted.
 */
using CastleTypes;
using Lobby.Controllers.Constructions.BuildingProcess;
using Lobby.Tools;
using Lobby.UI;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using System;
using System.Collections.Generic;
using Unity.Components.DefaultUIWrappers;
using UnityEditor;
using UnityEngine;


public class ConstructionsFactoryTests : MonoBehaviour
{
    /// <summary>
    /// Throws instead of logging, so the first failing check stops Start and none of the later
    /// checks or the success log run.
    /// </summary>
    private void Assert(int real, int expected)
    {
        if (expected != real)
        {
            throw new Exception(string.Format("Assert: expected {0} but was {1}", expected, real));
        }
    }

    /// <summary>
    /// Same comparison for boolean results; the message shows both values.
    /// </summary>
    private void Assert(bool real, bool expected)
    {
        if (expected != real)
        {
            throw new Exception(string.Format("Assert: expected {0} but was {1}", expected, real));
        }
    }

    /// <summary>
    /// With 5 stages the formula splits 30 levels into 4 equal spans of 30 / (5 - 1) = 7.5 levels,
    /// and any level at or past 30 maps straight to the last stage, 4.
    /// </summary>
    private void Start()
    {
        // default - 5 levels
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 1), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 5), 0);
        // 8 / 7.5 = 1.07, floored to stage 1.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 8), 1);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 24), 3);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 29), 3);
        // A level equal to totalLevels takes the early return totalStages - 1 = 4.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 5, 30), 4);

        // 3 levels
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 32), 2);
        // With 3 stages each span is 30 / 2 = 15 levels; levels 30 and 32 both reach the
        // totalLevels cutoff and give stage 2.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 30), 2);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 29), 1);
        // 15 / 15 = 1.0, so 15 is the first level of stage 1, while 29 / 15 = 1.93 still floors to
        // 1.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 15), 1);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 5), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 3, 0), 0);
        // Zero or negative inputs are caught by the guard at the top and give 0 before any
        // division.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(0, 0, 0), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(-5, -2, -3), 0);

        // 1 level
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 1, 0), 0);
        // A single stage gives 0 for every level: below 30 through the totalStages == 1 branch, at
        // 30 through totalStages - 1.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 1, 30), 0);

        // Changing levels
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 1, 0), true);
        // Level 0 always counts as a change; any other level compares the stage at level - 1 with
        // the stage at level, and 31 and 32 both give stage 0 here.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 1, 32), false);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 3, 14), false);
        // The stage at 14 is 0 and at 15 is 1, so 15 is a change while 14 and 16 are not.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 3, 15), true);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 3, 16), false);
        // The stage at 29 is 1 and at 30 is 2.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 3, 30), true);

        List<int> layerLevels1;
        List<int> layerLevels2;
        List<int> layerLevels3;
        List<int> layerLevels4;
        List<int> layerLevels5;

        // Lists of levels where a new stage starts. The first lacks 0 and becomes { 0, 5, 7, 13 }
        // on its first use.
        layerLevels1 = new List<int>() { 5, 7, 13 };
        layerLevels2 = new List<int>() { 0, 5, 10, 13 };
        layerLevels3 = new List<int>() { 0 };
        // An empty list and a null list both fall back to the 30-level formula.
        layerLevels4 = new List<int>() { };
        layerLevels5 = null;

        // Trivial cases
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 0, layerLevels5), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 0, layerLevels4), 0);
        // With only { 0 }, every non-negative level maps to index 0.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 0, layerLevels3), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 0, layerLevels2), 0);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 0, layerLevels1), 0);

        // Normal cases
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 13, layerLevels5), 1);
        // With no usable list and 4 stages each span is 30 / 3 = 10 levels, so level 13 gives
        // stage 1.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 13, layerLevels4), 1);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 13, layerLevels3), 0);
        // The last entry not above 13 in { 0, 5, 10, 13 } is at index 3, which fits within 0..3.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 13, layerLevels2), 3);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 13, layerLevels1), 3);

        // Over case
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 30, layerLevels5), 3);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 30, layerLevels4), 3);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 30, layerLevels2), 3);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 30, layerLevels1), 3);
        // The list path ignores totalLevels, so level 30 with { 0 } still gives 0 rather than the
        // last stage.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 4, 30, layerLevels3), 0);

        // 2 layers, visual level per layer 1
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 2, 30, layerLevels2), 1);
        // Level 30 would land on index 3 but is clamped to totalStages - 1 = 1; level 6 passes 5
        // and also gives 1, while 4 stays at 0.
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 2, 6, layerLevels2), 1);
        Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.GetCurrentGraphicStageIndex(30, 2, 4, layerLevels2), 0);

        // With 4 stages the clamp never applies to { 0, 5, 10, 13 }, so the stage changes exactly
        // at the listed levels, 0 included, which the Contains check mirrors for 0..29.
        for (int i = 0; i < 30; i++)
        {
            Assert(Lobby.Controllers.Constructions.BuildingProcess.ConstructionsFactory.IsVisualGradeChangingLevel(30, 4, i, layerLevels2), layerLevels2.Contains(i));
        }

        // Reached only when no check threw.
        Debug.Log("Testing succesfully done");
    }
}
