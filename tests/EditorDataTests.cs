/*
 * Exercises editor assets on their own, created with ScriptableObject.CreateInstance and with no
 * scene loaded. The tests cover item node sections and their ports, weighted random choice,
 * tutorial chain requirements, and a level label driven by an experience-to-level map.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class EditorDataTests
{
    [Fact]
    public void AnItemNodeSectionBringsItsThreePortsAndTakesThemAway()
    {
        var node = ScriptableObject.CreateInstance<ItemNode>();
        // Two sections give ports numbered 1 and 2. Removing the last section must drop all three
        // of its ports together and leave one section with its 1-numbered ports.
        node.AppendNewSection();
        node.AppendNewSection();

        Assert.True(node.HasPort("Level2") && node.HasPort("OnSpawn2") && node.HasPort("OnDecay2"));
        Assert.True(node.GetDynamicPortByIndex("OnSpawn", 1).IsOutput);

        node.RemoveLastSection();
        Assert.False(node.HasPort("Level2") || node.HasPort("OnSpawn2") || node.HasPort("OnDecay2"));
        Assert.True(node.HasPort("Level1"));
        Assert.Single(node.sections);
    }

    [Fact]
    public void ARandomNodePicksByWeightAndNeverAZeroWeightPort()
    {
        var node = ScriptableObject.CreateInstance<RandomNode>();
        // Only the middle weight is non-zero, so all fifty picks must return the port named after
        // index 1.
        node.fractionProbabilities = new[] { 0f, 1f, 0f };

        var picked = Enumerable.Range(0, 50).Select(_ => ((XNode.NodePort)node.GetValue(null)).fieldName).Distinct().ToList();

        Assert.Equal(new[] { "fractionProbabilities 1" }, picked);
        Assert.True(node.HasPort("input"));
    }

    [Fact]
    public void AChainStepNeedsItsCompleteListDoneAndItsIncompleteListNot()
    {
        var done = ScriptableObject.CreateInstance<TutorialChainEntity>();
        var blocker = ScriptableObject.CreateInstance<TutorialChainEntity>();
        var step = ScriptableObject.CreateInstance<TutorialChainEntity>();
        step.reqComplete.Add(done);
        step.reqIncomplete.Add(blocker);

        // The step's requirements hold only when every reqComplete entry is done and no
        // reqIncomplete entry is. CompleteRequirementsMet looks at the first list alone, so it
        // stays true after the blocker completes.
        Assert.False(step.AllRequirementsMet());
        done.Complete();
        Assert.True(step.AllRequirementsMet());
        blocker.Complete();
        Assert.False(step.AllRequirementsMet());
        Assert.True(step.CompleteRequirementsMet());
    }

    [Fact]
    public void ThePlayerLabelShowsTheLevelOfTheLastThresholdReached()
    {
        var map = ScriptableObject.CreateInstance<XpToLevelMapScriptableObject>();
        map.playerLevels = new[]
        {
            new XpToLevelMap { playerLevel = 1, xpNeeded = 0 },
            new XpToLevelMap { playerLevel = 2, xpNeeded = 10 },
            new XpToLevelMap { playerLevel = 3, xpNeeded = 30 },
        };
        var player = new GameObject("Player").AddComponent<PlayerManager>();
        player.playerLevelText = player.gameObject.AddComponent<TextMeshProUGUI>();
        player.xpToLevelMap = map;

        // With thresholds at 0, 10 and 30, an experience of 15 reaches 10 but not 30 and shows 2.
        // Exactly 10 still counts as reached, and 0 shows 1. Setting experience must refresh the
        // label directly.
        player.experience = 15;
        Assert.Equal("2", player.playerLevelText.text);
        player.experience = 10;
        Assert.Equal("2", player.playerLevelText.text);
        player.experience = 0;
        Assert.Equal("1", player.playerLevelText.text);
    }
}
