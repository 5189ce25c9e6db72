/// <summary>
/// An integer grid position whose y axis grows downward, so "top" means y - 1 and "bot" means y +
/// 1. Every neighbour getter offsets x and y by one or two. The neighbour lists are built in a
/// fixed order, so callers can rely on list indices, for example index 0 is always the cell above.
/// </summary>
public struct Coordinate : System.IEquatable<Coordinate>
{
    public readonly int x;
    public readonly int y;

    public Coordinate(int X, int Y)
    {
        x = X;
        y = Y;
    }

    public Coordinate(Coordinate existingCoordinate)
    {
        x = existingCoordinate.x;
        y = existingCoordinate.y;
    }

    public override int GetHashCode()
    {
        // Puts x in the high 32 bits and y in the low 32 bits; casting y to uint keeps a negative
        // y from sign-extending over x. For example (1, -1) packs to 0x00000001FFFFFFFF, and the
        // long's own hash then folds this to an int.
        return ((long)x << 32 | (uint)y).GetHashCode();
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or any other boxed type before the unboxing cast can throw.
        return (obj is Coordinate) && Equals((Coordinate)obj);
    }

    public bool Equals(Coordinate other)
    {
        return x == other.x && y == other.y;
    }

    public static bool operator ==(Coordinate obj1, Coordinate obj2)
    {
        return obj1.x == obj2.x && obj1.y == obj2.y;
    }

    public static bool operator !=(Coordinate obj1, Coordinate obj2)
    {
        return !(obj1 == obj2);
    }

    /// <summary>
    /// Both components at int.MinValue act as a sentinel. In the default unchecked context,
    /// neighbour getters on it wrap, so GetTopCoordinate gives y = int.MaxValue.
    /// </summary>
    public static readonly Coordinate Invalid = new Coordinate(int.MinValue, int.MinValue);
    public static readonly Coordinate Zero = new Coordinate(0, 0);

    public Coordinate GetTopCoordinate()
    {
        return new Coordinate(x, y - 1);
    }
    public Coordinate GetBotCoordinate()
    {
        return new Coordinate(x, y + 1);
    }
    public Coordinate GetLeftCoordinate()
    {
        return new Coordinate(x - 1, y);
    }
    public Coordinate GetRightCoordinate()
    {
        return new Coordinate(x + 1, y);
    }

    public Coordinate GetTopRightCoordinate()
    {
        return new Coordinate(x + 1, y - 1);
    }
    public Coordinate GetBotRightCoordinate()
    {
        return new Coordinate(x + 1, y + 1);
    }
    public Coordinate GetBotLeftCoordinate()
    {
        return new Coordinate(x - 1, y + 1);
    }
    public Coordinate GetTopLeftCoordinate()
    {
        return new Coordinate(x - 1, y - 1);
    }

    public System.Collections.Generic.List<Coordinate> GetNearHorizontalAndVertical()
    {
        // Order is top, right, bottom, left, moving clockwise from the cell above.
        System.Collections.Generic.List<Coordinate> returnList = new();
        returnList.Add(GetTopCoordinate());
        returnList.Add(GetRightCoordinate());
        returnList.Add(GetBotCoordinate());
        returnList.Add(GetLeftCoordinate());
        return returnList;
    }

    public System.Collections.Generic.List<Coordinate> Get3x3AroundClockwise()
    {
        System.Collections.Generic.List<Coordinate> returnList = new();
        // Starts above and alternates edge and corner cells clockwise, ending at top-left.
        returnList.Add(GetTopCoordinate());
        returnList.Add(GetTopRightCoordinate());
        returnList.Add(GetRightCoordinate());
        returnList.Add(GetBotRightCoordinate());
        returnList.Add(GetBotCoordinate());
        returnList.Add(GetBotLeftCoordinate());
        returnList.Add(GetLeftCoordinate());
        returnList.Add(GetTopLeftCoordinate());

        return returnList;
    }

    public System.Collections.Generic.List<Coordinate> Get3x3BiggerAroundClockwise()
    {
        System.Collections.Generic.List<Coordinate> returnList = new();
        returnList.Add(GetTopCoordinate());
        returnList.Add(GetTopRightCoordinate());
        returnList.Add(GetRightCoordinate());
        returnList.Add(GetBotRightCoordinate());
        returnList.Add(GetBotCoordinate());
        returnList.Add(GetBotLeftCoordinate());
        returnList.Add(GetLeftCoordinate());
        returnList.Add(GetTopLeftCoordinate());

        // Adds twelve cells at distance two along one axis, skipping the four (±2, ±2) corners,
        // and continues clockwise from the top-left of the upper row. Around (0, 0) this adds (-1,
        // -2), (0, -2), (1, -2), then (2, -1) and onward, for 20 cells in total.
        returnList.Add(new Coordinate(x - 1, y - 2));
        returnList.Add(new Coordinate(x, y - 2));
        returnList.Add(new Coordinate(x + 1, y - 2));
        returnList.Add(new Coordinate(x + 2, y - 1));
        returnList.Add(new Coordinate(x + 2, y));
        returnList.Add(new Coordinate(x + 2, y + 1));
        returnList.Add(new Coordinate(x + 1, y + 2));
        returnList.Add(new Coordinate(x, y + 2));
        returnList.Add(new Coordinate(x - 1, y + 2));
        returnList.Add(new Coordinate(x - 2, y + 1));
        returnList.Add(new Coordinate(x - 2, y));
        returnList.Add(new Coordinate(x - 2, y - 1));

        return returnList;
    }

    public static Coordinate GetInvalid()
    {
        return Invalid;
    }
    public static Coordinate GetZero()
    {
        return Zero;
    }

    /// <summary>
    /// Item1 becomes x and Item2 becomes y.
    /// </summary>
    public Coordinate(System.ValueTuple<int, int> valuetuple) : this(valuetuple.Item1, valuetuple.Item2)
    { }

    public override string ToString()
    {
        // For example (3, -1) prints "x: 3 - y: -1".
        return string.Format("x: {0} - y: {1}", x, y);
    }
}
