/// <summary>
/// Visual effects an item can show, covering spawning, merging, selection, selling, transforming,
/// hints and chest states.
/// </summary>
public enum ItemEffect
{
    None,
    AutoSpawn,
    AutoSpawned,
    ManualSpawn,
    ManualSpawned,
    MergeCombine,
    MergeAppear,
    MergeOut,
    MergeHint,
    Select,
    Sell,
    TapHint,
    TransformOut,
    TransformAppear,
    MergeGoalItem,
    ChestCanBeOpened,
    OpeningChest,
    ChestCanBeLooted,
    TapHintWithText
}
