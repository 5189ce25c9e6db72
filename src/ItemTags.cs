/*
 * Holds a fixed set of names as shared static strings, so other code reads each one from a single
 * place instead of repeating the literal. Each value is set once when the type initializes. Being
 * readonly fields rather than const, they are read at run time instead of being copied into
 * callers at compile time.
 */
using UnityEngine;

public static class ItemTags
{
    /// <summary>
    /// Unlike most values here, which end in "Item", this one begins with it.
    /// </summary>
    public static readonly string itemRoot = "ItemRoot";
    public static readonly string fog = "FogItem";
    public static readonly string bottle = "BottleItem";
    /// <summary>
    /// The field name and its value differ, so searching for one will not find the other.
    /// </summary>
    public static readonly string chestBasic = "LootChestItem";
    public static readonly string drawer = "DrawerItem";
    public static readonly string flower = "FlowerItem";
    public static readonly string flowerpot = "FlowerpotItem";
    public static readonly string gardenBench = "GardenBenchItem";
    public static readonly string gardenGloves = "GardenGlovesItem";
    public static readonly string gardenToolBarrel = "GardenToolBarrelItem";
    public static readonly string gardenTools = "GardenToolsItem";
    public static readonly string lamp = "LampItem";
    public static readonly string locket = "LocketItem";
    public static readonly string moth = "MothItem";
    public static readonly string orangeFlower = "OrangeFlowerItem";
    public static readonly string radio = "RadioItem";
    public static readonly string scarab = "ScarabItem";
    public static readonly string scarabbox = "ScarabBoxItem";
    public static readonly string screws = "ScrewsItem";
    public static readonly string ship = "ShipItem";
    public static readonly string shippingcontainer = "ShippingContainerItem";
    public static readonly string shrapnel = "ShrapnelItem";
    public static readonly string song = "SongItem";
    public static readonly string seedBag = "SeedBagItem";
    public static readonly string seedBagEmpty = "SeedBagEmptyItem";
    public static readonly string threadball = "ThreadballItem";
    public static readonly string toolbox = "ToolboxItem";
    public static readonly string toyCar = "ToyCarItem";
    public static readonly string vase = "VaseItem";
    public static readonly string wood = "WoodItem";
    public static readonly string tools = "ToolsItem";
    public static readonly string tree = "TreeItem";
    public static readonly string silk = "SilkItem";
    public static readonly string loveStory = "LoveStoryItem";
    public static readonly string butterfly = "ButterflyItem";
    public static readonly string mosaic = "MosaicItem";
    /// <summary>
    /// The word order is reversed compared with the rest, and string equality is exact and
    /// case-sensitive.
    /// </summary>
    public static readonly string experience = "ItemExperience";

    /// <summary>
    /// This value has an underscore and no "Item" suffix.
    /// </summary>
    public static readonly string testingObjectNoVisuals = "No_Visuals";
}
