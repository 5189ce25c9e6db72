/*
 * Tutorial step created as an asset from the editor's asset menu and linked to other chain
 * entities. Its requirements hold when every entity in reqComplete is completed and none in
 * reqIncomplete is. Completion and unlocking are flags set by Complete and Unlock and read back by
 * IsCompleted and IsUnlocked.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "MergeMansion/ChainEntity/Tutorial")]
public class TutorialChainEntity : Chaining.ChainEntity
{
    public List<Chaining.ChainEntity> reqComplete = new List<Chaining.ChainEntity>();
    public List<Chaining.ChainEntity> reqIncomplete = new List<Chaining.ChainEntity>();

    public float activationDelay;

    private bool isCompleted;
    private bool isUnlocked;

    public override bool AllRequirementsMet()
    {
        // The && skips the reqIncomplete check once the reqComplete check fails.
        return CompleteRequirementsMet() && IncompleteRequirementsMet();
    }

    public override bool CompleteRequirementsMet()
    {
        // Checks every entry without stopping early; an empty list counts as met.
        bool allComplete = true;

        foreach (Chaining.ChainEntity chainEntity in reqComplete)
        {
            if (!chainEntity.IsCompleted())
            {
                allComplete = false;
            }
        }

        return allComplete;
    }

    public override bool IncompleteRequirementsMet()
    {
        // Met only when no listed entity is completed; an empty list is also met.
        bool allComplete = true;

        foreach (Chaining.ChainEntity chainEntity in reqIncomplete)
        {
            if (chainEntity.IsCompleted())
            {
                allComplete = false;
            }
        }

        return allComplete;
    }

    public override bool IsCompleted()
    {
        return isCompleted;
    }

    public override void Complete()
    {
        isCompleted = true;
    }

    public override void Unlock()
    {
        isUnlocked = true;
    }

    public override bool IsUnlocked()
    {
        return isUnlocked;
    }

    public void TryToTrigger()
    {
        if (isCompleted)
        {
        }
    }
}
