/*
 * Ordered merge goals for one hotspot, walked forward one goal at a time.
 */
using System.Collections.Generic;

public class MergeChain
{
  public HotspotId id;
  
  public List<MergeGoal> mergeGoals = new List<MergeGoal>();
  
  public MergeGoal currentMergeGoal { get; private set; }
  
  private int currentMergeGoalIndex;

  public void Step()
  {
    // The index stops at the last goal, so further Steps keep returning it; an empty list makes
    // the indexer throw.
    if(currentMergeGoalIndex < mergeGoals.Count - 1)
    { 
      currentMergeGoalIndex++; 
    }
    currentMergeGoal = mergeGoals[currentMergeGoalIndex];
  }
}
