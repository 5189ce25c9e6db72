/// <summary>
/// Immutable value describing one board step: its result, a source and destination coordinate, and
/// the item type at the source. Each constructor assigns all four fields, giving ItemType.None when
/// no item type is passed.
/// </summary>
public readonly struct MergeBoardAct
{
    #region Fields

    public readonly BoardStepResult boardStepResult;
    public readonly Coordinate fromCoordinate;
    public readonly Coordinate toCoordinate;
    /// <summary>
    /// Stays ItemType.None unless the constructor that takes an item type was used.
    /// </summary>
    public readonly ItemType fromItemType;

    #endregion

    #region Constructors

    /// <summary>
    /// Represents a step with no effect: the result is Nothing, and from and to are both the given
    /// coordinate.
    /// </summary>
    public MergeBoardAct(Coordinate coordinate)
    {
        fromItemType = ItemType.None;
        boardStepResult = BoardStepResult.Nothing;
        fromCoordinate = coordinate;
        toCoordinate = coordinate;
    }

    /// <summary>
    /// The only constructor where the from and to coordinates can differ.
    /// </summary>
    public MergeBoardAct(BoardStepResult result, Coordinate from, Coordinate to)
    {
        fromItemType = ItemType.None;
        boardStepResult = result;
        fromCoordinate = from;
        toCoordinate = to;
    }

    public MergeBoardAct(BoardStepResult result, Coordinate coordinate)
    {
        fromItemType = ItemType.None;
        boardStepResult = result;
        fromCoordinate = coordinate;
        toCoordinate = coordinate;
    }

    public MergeBoardAct(BoardStepResult result, ItemType itemType, Coordinate coordinate)
    {
        fromItemType = itemType;
        boardStepResult = result;
        fromCoordinate = coordinate;
        toCoordinate = coordinate;
    }

    #endregion
}
