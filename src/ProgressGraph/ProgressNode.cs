/*
 * The base of the nodes in the game's progress graph, an xNode graph of the story.
 */
namespace ProgressGraph.ProgressStateMachine.Nodes
{
    public abstract class ProgressNode : XNode.Node
    {
    }
}
