/// <summary>
/// Holds the string tags for item effects in one place, so that ItemEffectDefinitions can give each
/// ItemEffect entry its effectTag from here instead of repeating the literals. The values are plain
/// strings in static readonly fields, so changing one here changes every definition that reads that
/// field, while any code matching on the literal text would need the same change.
/// itemEffectSoldTextPlaceholder has no ItemEffect entry in that table.
/// </summary>
public static class ItemEffectTags {
    public static readonly string itemEffectAutoSpawned = "AutoSpawned";
    public static readonly string itemEffectAutoSpawn = "AutoSpawn";
    public static readonly string itemEffectManualSpawned = "ManualSpawned";
    public static readonly string itemEffectManualSpawn = "ManualSpawn";
    public static readonly string itemEffectMergeCombine = "MergeCombine";
    public static readonly string itemEffectMergeAppear = "MergeAppear";
    public static readonly string itemEffectMergeOut = "MergeOut";
    public static readonly string itemEffectMergeHint = "MergeHint";
    public static readonly string itemEffectSelect = "Select";
    public static readonly string itemEffectSell = "Sell";
    public static readonly string itemEffectTapHint = "TapHint";
    public static readonly string itemEffectTapHintWithText = "TapHintWithText";
    public static readonly string itemEffectTransformOut = "TransformOut";
    public static readonly string itemEffectTransformAppear = "TransformAppear";
    public static readonly string itemEffectMergeGoalItem = "MergeGoalItem";
    public static readonly string itemEffectChestCanBeOpened = "ChestCanBeOpened";
    public static readonly string itemEffectOpeningChest = "OpeningChest";
    public static readonly string itemEffectChestCanBeLooted = "ChestCanBeLooted";
    public static readonly string itemEffectSoldTextPlaceholder = "ItemSoldPlaceholder";
}
