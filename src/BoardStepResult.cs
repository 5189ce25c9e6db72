/// <summary>
/// Outcome of one board step recorded in a MergeBoardAct.
/// </summary>
public enum BoardStepResult
{
    Nothing
}
