/*
 * xNode node that picks one of its outputs at random, weighted by fractionProbabilities.
 */
using UnityEngine;
using XNode;

public class RandomNode : Node {

  [Input(ShowBackingValue.Unconnected)]   public ItemNode input;
  [Output(ShowBackingValue.Never, dynamicPortList = true)]    public float[] fractionProbabilities;

  protected override void Init()
  {
    base.Init();
  }
    
  public override object GetValue(NodePort port)
  {
    int chosenIndex = -1;
    
    float totalProb = 0;
    
    for (int i = 0; i < fractionProbabilities.Length; i++)
    {
      totalProb += fractionProbabilities[i];
    }
    
    // The weights are summed and a number is drawn in that range, then walked down the weights.
    // With weights [1, 3] the total is 4; a draw of 2.5 is not below 1, becomes 1.5, is below 3,
    // and picks index 1.
    var randomValue = UnityEngine.Random.Range(0, totalProb);
    for (int i = 0; i < fractionProbabilities.Length; i++)
    {
        if (randomValue < fractionProbabilities[i])
        {
            chosenIndex = i;
            break;
        }
        randomValue -= fractionProbabilities[i];
    }
    
    // The dynamic port list names its ports as field name, space and index, such as
    // "fractionProbabilities 1".
    return GetPort($"fractionProbabilities {chosenIndex}");
  }
}
