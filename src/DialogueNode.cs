/*
 * Defines an xNode graph node, 300 wide, that stores the settings of one dialogue step: the mode,
 * the character and state on each side, layout events, a localization key and whether to wait for
 * confirmation. It exposes one output port that accepts many connections.
 */
using UnityEngine;
using XNode;

[NodeWidth(300)]
public class DialogueNode : ProgressGraph.ProgressStateMachine.Nodes.ProgressNode
{
  [Output(ShowBackingValue.Never, ConnectionType.Multiple)] public int a;

  // Inputs
  [NodeEnum]
  public DialogMode dialogueMode;
  
  [NodeEnum]
  public DialogCharacterType leftCharacter;
  
  [NodeEnum]
  public DialogCharacterState leftCharacterState;
  
  [NodeEnum]
  public DialogCharacterType rightCharacter;
  
  [NodeEnum]
  public DialogCharacterState rightCharacterState;
  
  [NodeEnum]
  public DialogLayoutEvent[] layout;
  
  public string localizationId;
  public bool waitForConfirmation;

  // Use this for initialization
  protected override void Init()
  {
    base.Init();
  }
  
  // Return the correct value of an output port when requested.
  public override object GetValue(NodePort port)
  {
    // Every port yields null, so connected nodes cannot read any value through this node.
    return null;
  }
}
