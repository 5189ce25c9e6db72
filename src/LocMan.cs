/*
 * Holds one in-memory table that maps string keys to English display text and answers lookups
 * against it. The table covers items, item categories, status-bar and level-up labels, locked
 * areas and story dialog lines. Item text is found by building a key from an ItemType's enum name
 * (cut at its first underscore), a level number and an optional suffix, then passing that key to
 * the string lookup. That lookup returns "NOT LOCALIZED!" when nothing matches. Some entries carry
 * a {0} placeholder that the collectable and level helpers fill with string.Format. A chosen
 * language is stored and handed back separately, and dialog speakers get fixed names from a
 * switch.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static, so there are no instances: the table, the language choice and every lookup live at type
/// level and are shared by all callers in the running game.
/// </summary>
public static class LocMan
{
    /// <summary>
    /// Current language choice. It starts as English, changes only through SetLanguage and is read
    /// back only through GetCurrentLanguage. None of the lookups below read it, so text always
    /// comes from idStringDictionary.
    /// </summary>
    private static LocalizationLanguage language = LocalizationLanguage.English;

    /// <summary>
    /// Overwrites the stored language with no validation, so any LocalizationLanguage value is kept
    /// as given and returned by the next GetCurrentLanguage call. That includes a value cast from
    /// an undefined integer. Because the field is static, the choice applies to every caller at
    /// once.
    /// </summary>
    public static void SetLanguage(LocalizationLanguage chosenLanguage)
    {
        // Plain assignment: no table is reloaded or rebuilt as a result of the change.
        language = chosenLanguage;
    }

    /// <summary>
    /// Key-to-text table, built once when the class is first touched. Item names use Item_ plus a
    /// type name plus a level (Item_Bottle3), descriptions add _Description, and some
    /// tap-to-collect containers add a further _Description_Cooldown variant. Values containing {0}
    /// expect a number from string.Format. Keys are matched exactly and case-sensitively, so a typo
    /// yields the "NOT LOCALIZED!" fallback. The initializer calls Add for each pair, so a repeated
    /// key throws during type initialization, and every later use of LocMan then fails with
    /// TypeInitializationException.
    /// </summary>
    public static Dictionary<string, string> idStringDictionary = new Dictionary<string, string>
    {
        { "OrangeFlower_01", "Orange Flower seed" },
        {"Item_Drawer", "Drawer"},
        {"Item_Flowerpot", "Pot Plant"},
        {"Item_GardenGloves", "Garden Gloves"},
        {"Item_GardenToolBarrel", "Barrel"},
        {"Item_GardenTools", "Garden Tools"},
        {"Item_OrangeFlower", "Orange Flower"},
        {"ItemLevel", "Level {0}"},
        {"InBubble", "(in bubble)"},
        {"DialogText_Skip", "Skip"},
        {"MergeGoal_Complete", "Complete"},
        {"MergeGoal_RewardText", "Your reward:"},
        {"Back", "Back"},
        {"StatusBar_DefaultTitle", ""},
        {"StatusBar_DefaultDescription", "TAP an item to see information about it here."},
        {"StatusBar_OpeningChestDescription", "Opening the chest. You can open it now by using gems."},
        {"StatusBar_ChestCanBeOpenedDescription", "Chest is now open! Tap it to get items from it."},
        {"StatusBar_BreakBubbleDescription", "You can break bubble and get the item by using gems."},
        {"StatusBar_Open", "Open"},
        {"StatusBar_Sell", "Sell"},
        {"StatusBar_AlreadyOpeningChestDescription", "You can open only one chest at a time!"},

        {"PlayerLevel_Title_CanNotLevelUp", "Player Level"},
        {"PlayerLevel_Title_CanLevelUp", "Level Up!"},
        {"PlayerLevel_Button_CanNotLevelUp", "Claim"},
        {"PlayerLevel_Button_CanLevelUp", "Great!"},
        {"PlayerLevel_CanNotLevelUp", "Collect more experience to level up. Next level will give you:"},
        {"PlayerLevel_CanLevelUp", "You reached a new level! You got the following:"},
        {"PlayerLevel_Reward_UnlockArea", "Unlock New Area"},
        {"PlayerLevel_Reward_BasicChest", "Basic Chest"},

        {"ItemCategory_BottleItem", "Bottle"},
        {"ItemCategory_DrawerItem", "Drawer"},
        {"ItemCategory_FlowerItem", "Flower"},
        {"ItemCategory_FlowerpotItem", "Flowerpot"},
        {"ItemCategory_GardenBenchItem", "Garden Bench"},
        {"ItemCategory_GardenGlovesItem", "Garden Gloves"},
        {"ItemCategory_GardenToolBarrelItem", "Garden Toolbox"},
        {"ItemCategory_GardenToolsItem", "Garden Tools"},
        {"ItemCategory_LampItem", "Lamp"},
        {"ItemCategory_LocketItem", "Locket"},
        {"ItemCategory_MothItem", "Moth"},
        {"ItemCategory_OrangeFlowerItem", "Flower"},
        {"ItemCategory_RadioItem", "Radio"},
        {"ItemCategory_ScarabItem", "Scarab"},
        {"ItemCategory_ScarabBoxItem", "Scarab Box"},
        {"ItemCategory_ScrewsItem", "Screws"},
        {"ItemCategory_ShipItem", "Ship"},
        {"ItemCategory_ShippingContainerItem", "Shipping Container"},
        {"ItemCategory_ShrapnelItem", "Shrapnel"},
        {"ItemCategory_SongItem", "Song"},
        {"ItemCategory_SeedBagItem", "Seed Bag"},
        {"ItemCategory_SeedBagEmptyItem", "Empty Seed Bag"},
        {"ItemCategory_ThreadballItem", "Thread Ball"},
        {"ItemCategory_ToolboxItem", "Toolbox"},
        {"ItemCategory_ToyCarItem", "Toy Car"},
        {"ItemCategory_VaseItem", "Vase"},
        {"ItemCategory_WoodItem", "Wood"},
        {"ItemCategory_ToolsItem", "Tools"},
        {"ItemCategory_TreeItem", "Tree"},
        {"ItemCategory_ItemExperience", "Experience Points"},

        {"Item_None1", "None"},
        {"Item_None1_Description", "None"},
        {"Item_Bottle1", "Water Leaf"},
        {"Item_Bottle2", "Water Pipette"},
        {"Item_Bottle3", "Small Water Bottle"},
        {"Item_Bottle4", "Medium Water Bottle"},
        {"Item_Bottle5", "Large Water Bottle"},
        {"Item_Bottle6", "Large Water Bottle"},
        {"Item_Bottle7", "Large Water Bottle"},
        {"Item_Bottle8", "Ship In a Bottle"},

        {"Item_Bottle1_Description", "MERGE to create a Water Pipette."},
        {"Item_Bottle2_Description", "MERGE to create a Small Water Bottle."},
        {"Item_Bottle3_Description", "MERGE to create a Medium Water Bottle."},
        {"Item_Bottle4_Description", "MERGE to create a Large Water Bottle."},
        {"Item_Bottle5_Description", "MERGE to create a Large Water Bottle."},
        {"Item_Bottle6_Description", "MERGE to create a Large Water Bottle."},
        {"Item_Bottle7_Description", "MERGE to create a Ship In a Bottle"},
        {"Item_Bottle8_Description", "This item is MAX level and can no longer be merged."},
        
        {"Item_Butterfly1", "Butterfly"},
        {"Item_Butterfly2", "Butterfly"},
        {"Item_Butterfly3", "Butterfly"},
        {"Item_Butterfly4", "Butterfly"},
        {"Item_Butterfly5", "Butterfly"},
        {"Item_Butterfly6", "Butterfly"},

        {"Item_Butterfly1_Description", "MERGE to create a Butterfly."},
        {"Item_Butterfly2_Description", "MERGE to create a Butterfly."},
        {"Item_Butterfly3_Description", "MERGE to create a Butterfly."},
        {"Item_Butterfly4_Description", "MERGE to create a Butterfly."},
        {"Item_Butterfly5_Description", "MERGE to create a Butterfly."},
        {"Item_Butterfly6_Description", "This item is MAX level and can no longer be merged."},

        
        {"Item_ChestBasic1", "Basic Chest"},
        {"Item_ChestBasic1_Description", "Contains rewards. Start opening it now!"},

        {"Item_Drawer1", "Drawer Knob"},
        {"Item_Drawer2", "Drawer Knobs"},
        {"Item_Drawer3", "Drawer Box"},
        {"Item_Drawer4", "Drawer Boxes"},
        {"Item_Drawer5", "Drawer"},
        {"Item_Drawer6", "Drawer"},
        {"Item_Drawer7", "Drawer"},

        {"Item_Drawer1_Description", "MERGE to create a pair of Drawer Knobs."},
        {"Item_Drawer2_Description", "MERGE to create a Drawer Box."},
        {"Item_Drawer3_Description", "MERGE to create a Drawer Boxes."},
        {"Item_Drawer4_Description", "TAP to collect the items inside or MERGE to create a Drawer."},
        {"Item_Drawer5_Description", "TAP to collect the items inside or MERGE to create a next level Drawer."},
        {"Item_Drawer6_Description", "TAP to collect the items inside or MERGE to create a next level Drawer."},
        {"Item_Drawer7_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},
        {"Item_Drawer4_Description_Cooldown", "WAIT for more items or MERGE to create a Drawer."},
        {"Item_Drawer5_Description_Cooldown", "WAIT for more items or MERGE to create a next level Drawer."},
        {"Item_Drawer6_Description_Cooldown", "WAIT for more items or MERGE to create a next level Drawer."},
        {"Item_Drawer7_Description_Cooldown", "WAIT for more items. This item is MAX level and can no longer be merged."},

        {"Item_Flower1", "Peony Flower Seeds"},
        {"Item_Flower2", "Peony Flower Seedling"},
        {"Item_Flower3", "Peony Flower Seedling"},
        {"Item_Flower4", "Peony Flower Bud"},
        {"Item_Flower5", "Peony Flower Bud"},
        {"Item_Flower6", "Peony Flower"},

        {"Item_Flower1_Description", "MERGE to create a Peony Flower Seedling."},
        {"Item_Flower2_Description", "MERGE to create a Peony Flower Seedling."},
        {"Item_Flower3_Description", "MERGE to create a Peony Flower Bud."},
        {"Item_Flower4_Description", "MERGE to create a Peony Flower Bud."},
        {"Item_Flower5_Description", "MERGE to create a Peony Flower."},
        {"Item_Flower6_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Flowerpot1", "Pot Fragment"},
        {"Item_Flowerpot2", "Broken Pot"},
        {"Item_Flowerpot3", "Fractured Pot"},
        {"Item_Flowerpot4", "Pot"},
        {"Item_Flowerpot5", "Pot"},
        {"Item_Flowerpot6", "Pot"},
        {"Item_Flowerpot7", "Blue Pot"},
        {"Item_Flowerpot8", "Blue Pot"},
        {"Item_Flowerpot9", "Blue Pot"},
        {"Item_Flowerpot10", "Blue Pot"},

        {"Item_Flowerpot1_Description", "MERGE to create a next level Pot."},
        {"Item_Flowerpot2_Description", "MERGE to create a next level Pot."},
        {"Item_Flowerpot3_Description", "MERGE to create a next level Pot."},
        {"Item_Flowerpot4_Description", "MERGE to create a next level Pot."},
        {"Item_Flowerpot5_Description", "TAP to collect the items inside or MERGE to create next level Pot."},
        {"Item_Flowerpot6_Description", "TAP to collect the items inside or MERGE to create next level Pot."},
        {"Item_Flowerpot7_Description", "TAP to collect the items inside or MERGE to create next level Pot."},
        {"Item_Flowerpot8_Description", "TAP to collect the items inside or MERGE to create next level Pot."},
        {"Item_Flowerpot9_Description", "TAP to collect the items inside or MERGE to create next level Pot."},
        {"Item_Flowerpot10_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},

        {"Item_GardenGloves1", "Garden Glove"},
        {"Item_GardenGloves2", "Garden Gloves"},
        {"Item_GardenGloves3", "Garden Gloves"},

        {"Item_GardenGloves1_Description", "MERGE to create a pair of Gloves."},
        {"Item_GardenGloves2_Description", "MERGE to create a pair of Gloves."},
        {"Item_GardenGloves3_Description", "These Garden Gloves are MAX level and can no longer be merged."},


        {"Item_GardenToolBarrel1", "Closed Tool Crate"},
        {"Item_GardenToolBarrel2", "Dusty Tool Crate"},
        {"Item_GardenToolBarrel3", "Tool Crate"},
        {"Item_GardenToolBarrel4", "Tool Barrel"},
        {"Item_GardenToolBarrel5", "Tool Barrel"},
        {"Item_GardenToolBarrel6", "Tool Barrel"},
        {"Item_GardenToolBarrel7", "Tool Barrel"},

        {"Item_GardenToolBarrel1_Description", "MERGE to create a next level Tool Crate."},
        {"Item_GardenToolBarrel2_Description", "MERGE to create a next level Tool Crate."},
        {"Item_GardenToolBarrel3_Description", "MERGE to create a Tool Barrel."},
        {"Item_GardenToolBarrel4_Description", "TAP to collect the items inside or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel5_Description", "TAP to collect the items inside or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel6_Description", "TAP to collect the items inside or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel7_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},
        {"Item_GardenToolBarrel4_Description_Cooldown", "WAIT for more items or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel5_Description_Cooldown", "WAIT for more items or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel6_Description_Cooldown", "WAIT for more items or MERGE to create next level Tool Barrel."},
        {"Item_GardenToolBarrel7_Description_Cooldown", "WAIT for more items. This item is MAX level and can no longer be merged."},
        

        {"Item_GardenTools1", "Garden Knife"},
        {"Item_GardenTools2", "Spade"},
        {"Item_GardenTools3", "Saw"},
        {"Item_GardenTools4", "Leaf Rake"},
        {"Item_GardenTools5", "Hedge Shears"},
        {"Item_GardenTools6", "Soil Rake"},
        {"Item_GardenTools7", "Garden Fork"},
        {"Item_GardenTools8", "Pruning Shears"},

        {"Item_GardenTools1_Description", "MERGE to create a Spade."},
        {"Item_GardenTools2_Description", "MERGE to create a Saw."},
        {"Item_GardenTools3_Description", "MERGE to create a Leaf Rake."},
        {"Item_GardenTools4_Description", "MERGE to create a Hedge Shears."},
        {"Item_GardenTools5_Description", "MERGE to create a Soil Rake."},
        {"Item_GardenTools6_Description", "MERGE to create a Garden Fork."},
        {"Item_GardenTools7_Description", "MERGE to create a Pruning Shears."},
        {"Item_GardenTools8_Description", "This item is MAX level and can no longer be merged."},


        {"Item_Lamp1", "Bulb Box"},
        {"Item_Lamp2", "Light Bulb"},
        {"Item_Lamp3", "Post Lamp"},
        {"Item_Lamp4", "Post Lamp"},
        {"Item_Lamp5", "Post Lamp"},
        {"Item_Lamp6", "Post Lamp"},

        {"Item_Lamp1_Description", "MERGE to create a Light Bulb"},
        {"Item_Lamp2_Description", "MERGE to create a Post Lamp"},
        {"Item_Lamp3_Description", "MERGE to create a Post Lamp"},
        {"Item_Lamp4_Description", "MERGE to create a Post Lamp"},
        {"Item_Lamp5_Description", "MERGE to create a Post Lamp"},
        {"Item_Lamp6_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Locket1", "Pouch"},
        {"Item_Locket2", "Closed Locket"},
        {"Item_Locket3", "Locket"},
        {"Item_Locket4", "Family Locket"},
        {"Item_Locket5", "Family Locket"},

        {"Item_Locket1_Description", "MERGE to create a Locket."},
        {"Item_Locket2_Description", "MERGE to create a Locket."},
        {"Item_Locket3_Description", "MERGE to create a Family Locket."},
        {"Item_Locket4_Description", "MERGE to create a Family Locket."},
        {"Item_Locket5_Description", "This item is MAX level and can no longer be merged."},

        {"Item_LoveStory1", "Private Handsome"},
        {"Item_LoveStory2", "The Beautiful Debutante"},
        {"Item_LoveStory3", "A Romantic Gesture"},
        {"Item_LoveStory4", "First Date Nerves"},
        {"Item_LoveStory5", "Love Blossoms"},
        {"Item_LoveStory6", "Sweets For My Sweet"},
        {"Item_LoveStory7", "Sugar For My Sugar"},
        {"Item_LoveStory8", "Two Hearts Become One"},
        {"Item_LoveStory9", "Valentine's Bouquet"},
        {"Item_LoveStory10", "Two Rings"},
        {"Item_LoveStory11", "Wedded Bliss"},
        {"Item_LoveStory12", "Newborn Baby"},

        {"Item_LoveStory1_Description", "MERGE to create The Beautiful Debutante."},
        {"Item_LoveStory2_Description", "MERGE to create A Romantic Gesture."},
        {"Item_LoveStory3_Description", "MERGE to create First Date Nerves."},
        {"Item_LoveStory4_Description", "MERGE to create Love Blossoms."},
        {"Item_LoveStory5_Description", "MERGE to create Sweets For My Sweet."},
        {"Item_LoveStory6_Description", "MERGE to create Sugar For My Sugar."},
        {"Item_LoveStory7_Description", "MERGE to create Two Hearts Become One."},
        {"Item_LoveStory8_Description", "MERGE to create Valentine's Bouquet."},
        {"Item_LoveStory9_Description", "MERGE to create Two Rings."},
        {"Item_LoveStory10_Description", "MERGE to create Wedded Bliss."},
        {"Item_LoveStory11_Description", "MERGE to create Newborn Baby."},
        {"Item_LoveStory12_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Mosaic1", "Mosaic"},
        {"Item_Mosaic2", "Mosaic"},
        {"Item_Mosaic3", "Mosaic"},
        {"Item_Mosaic4", "Mosaic"},
        {"Item_Mosaic5", "Mosaic"},

        {"Item_Mosaic1_Description", "MERGE to create a Mosaic."},
        {"Item_Mosaic2_Description", "MERGE to create a Mosaic."},
        {"Item_Mosaic3_Description", "MERGE to create a Mosaic."},
        {"Item_Mosaic4_Description", "MERGE to create a Mosaic."},
        {"Item_Mosaic5_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Moth1", "Moth"},
        {"Item_Moth2", "Moth"},
        {"Item_Moth3", "Moth"},
        {"Item_Moth4", "Moth"},
        {"Item_Moth5", "Moth"},
        {"Item_Moth6", "Moth"},

        {"Item_Moth1_Description", "MERGE to create a Moth."},
        {"Item_Moth2_Description", "MERGE to create a Moth."},
        {"Item_Moth3_Description", "MERGE to create a Moth."},
        {"Item_Moth4_Description", "MERGE to create a Moth."},
        {"Item_Moth5_Description", "MERGE to create a Moth."},
        {"Item_Moth6_Description", "This item is MAX level and can no longer be merged."},


        {"Item_Silk1", "Silk"},
        {"Item_Silk1_Description", "MERGE to create a Thread."},

        {"Item_OrangeFlower1", "Orange Flower Seed"},
        {"Item_OrangeFlower2", "Orange Flower Seedling"},
        {"Item_OrangeFlower3", "Orange Flower Bud"},
        {"Item_OrangeFlower4", "Orange Flower Bud"},
        {"Item_OrangeFlower5", "Orange Flower Bud"},
        {"Item_OrangeFlower6", "Orange Flower"},

        {"Item_OrangeFlower1_Description", "MERGE to create an Orange Flower Seedling."},
        {"Item_OrangeFlower2_Description", "MERGE to create an Orange Flower Bud."},
        {"Item_OrangeFlower3_Description", "MERGE to create an Orange Flower Bud."},
        {"Item_OrangeFlower4_Description", "MERGE to create an Orange Flower Bud."},
        {"Item_OrangeFlower5_Description", "MERGE to create an Orange Flower."},
        {"Item_OrangeFlower6_Description", "This item is MAX level and can no longer be merged."},


        {"Item_Radio1", "Speaker"},
        {"Item_Radio2", "Radio"},
        {"Item_Radio3", "Radio"},
        {"Item_Radio4", "Radio"},
        {"Item_Radio5", "Radio"},
        {"Item_Radio6", "Radio"},
        {"Item_Radio7", "Radio"},

        {"Item_Radio1_Description", "MERGE to create a Radio."},
        {"Item_Radio2_Description", "MERGE to create a Radio."},
        {"Item_Radio3_Description", "MERGE to create a Radio."},
        {"Item_Radio4_Description", "MERGE to create a Radio."},
        {"Item_Radio5_Description", "MERGE to create a Radio."},
        {"Item_Radio6_Description", "MERGE to create a Radio."},
        {"Item_Radio7_Description", "This item is MAX level and can no longer be merged."},

        {"Item_ScarabBox1", "Box"},
        {"Item_ScarabBox2", "Box"},
        {"Item_ScarabBox3", "Box"},
        {"Item_ScarabBox4", "Scarab Box"},
        {"Item_ScarabBox5", "Scarab Box"},

        {"Item_ScarabBox1_Description", "MERGE to create a Box."},
        {"Item_ScarabBox2_Description", "MERGE to create a Box."},
        {"Item_ScarabBox3_Description", "MERGE to create a Scarab Box."},
        {"Item_ScarabBox4_Description", "MERGE to create a Scarab Box."},
        {"Item_ScarabBox5_Description", "This item is MAX level and can no longer be merged."},


        {"Item_SeedBag1", "Small Seed Pack"},
        {"Item_SeedBag2", "Seed Packet"},
        {"Item_SeedBag3", "Seed Pouch"},
        {"Item_SeedBag4", "Seed Bag"},

        {"Item_SeedBag1_Description", "MERGE to create a Seed Packet."},
        {"Item_SeedBag2_Description", "MERGE to create a Seed Pouch."},
        {"Item_SeedBag3_Description", "MERGE to create a Seed Bag."},
        {"Item_SeedBag4_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},


        {"Item_SeedBagEmpty1", "Empty Seed Bag"},
        {"Item_SeedBagEmpty2", "Two Empty Seed Bags"},
        {"Item_SeedBagEmpty3", "Pile of Seed Bags"},
        {"Item_SeedBagEmpty4", "Bigger Pile of Seed Bags"},

        {"Item_SeedBagEmpty1_Description", "MERGE to create a Two Empty Seed Bags"},
        {"Item_SeedBagEmpty2_Description", "MERGE to create a Pile of Seed Bags"},
        {"Item_SeedBagEmpty3_Description", "MERGE to create a Bigger Pile of Seed Bags"},
        {"Item_SeedBagEmpty4_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Ship1", "Sailing Ship"},
        {"Item_Ship2", "Sailing Ship"},
        {"Item_Ship3", "Passenger Ship"},
        {"Item_Ship4", "Cargo Ship"},

        {"Item_Ship1_Description", "MERGE to create a Sailing Ship"},
        {"Item_Ship2_Description", "MERGE to create a Passenger Ship"},
        {"Item_Ship3_Description", "MERGE to create a Cargo Ship"},
        {"Item_Ship4_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},


        {"Item_ShippingContainer1", "Shipping Container"},
        {"Item_ShippingContainer2", "Shipping Container"},
        {"Item_ShippingContainer3", "Shipping Container"},
        {"Item_ShippingContainer4", "Shipping Container"},
        {"Item_ShippingContainer5", "Shipping Container"},

        {"Item_ShippingContainer1_Description", "TAP to open Shipping Container"},
        {"Item_ShippingContainer2_Description", "TAP to open Shipping Container"},
        {"Item_ShippingContainer3_Description", "TAP to open Shipping Container"},
        {"Item_ShippingContainer4_Description", "TAP to open Shipping Container"},
        {"Item_ShippingContainer5_Description", "TAP to collect the items inside. This item is MAX level and can no longer be merged."},


        {"Item_Song1", "Note"},
        {"Item_Song2", "Note"},
        {"Item_Song3", "Note"},
        {"Item_Song4", "Note"},
        {"Item_Song5", "Note"},
        {"Item_Song6", "Sheet Music"},
        {"Item_Song7", "Sheet Music"},
        {"Item_Song8", "Sheet Music"},
        {"Item_Song9", "Vinyl"},

        {"Item_Song1_Description", "MERGE to create a Note"},
        {"Item_Song2_Description", "MERGE to create a Note"},
        {"Item_Song3_Description", "MERGE to create a Note"},
        {"Item_Song4_Description", "MERGE to create a Note"},
        {"Item_Song5_Description", "MERGE to create a Sheet Music"},
        {"Item_Song6_Description", "MERGE to create a Sheet Music"},
        {"Item_Song7_Description", "MERGE to create a Sheet Music"},
        {"Item_Song8_Description", "MERGE to create a Vinyl"},
        {"Item_Song9_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Toolbox1", "Tool Box"},
        {"Item_Toolbox2", "Tool Box"},
        {"Item_Toolbox3", "Tool Box"},
        {"Item_Toolbox4", "Tool Box"},
        {"Item_Toolbox5", "Tool Box"},

        {"Item_Toolbox1_Description", "MERGE to create a Tool Box"},
        {"Item_Toolbox2_Description", "MERGE to create a Tool Box"},
        {"Item_Toolbox3_Description", "MERGE to create a Tool Box"},
        {"Item_Toolbox4_Description", "MERGE to create a Tool Box"},
        {"Item_Toolbox5_Description", "This item is MAX level and can no longer be merged."},

        {"Item_ToyCar1", "Wheels"},
        {"Item_ToyCar2", "Wheels"},
        {"Item_ToyCar3", "Toy Car"},
        {"Item_ToyCar4", "Toy Car"},
        {"Item_ToyCar5", "Toy Car"},
        {"Item_ToyCar6", "Toy Car"},
        {"Item_ToyCar7", "Toy Car"},
        {"Item_ToyCar8", "Toy Car"},
        {"Item_ToyCar9", "Toy Car"},
        {"Item_ToyCar10", "Toy Car"},

        {"Item_ToyCar1_Description", "MERGE to create Wheels"},
        {"Item_ToyCar2_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar3_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar4_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar5_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar6_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar7_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar8_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar9_Description", "MERGE to create a Toy Car"},
        {"Item_ToyCar10_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Vase1", "Vase"},
        {"Item_Vase2", "Vase"},
        {"Item_Vase3", "Vase"},
        {"Item_Vase4", "Vase"},
        {"Item_Vase5", "Vase"},
        {"Item_Vase6", "Vase"},
        {"Item_Vase7", "Vase"},
        {"Item_Vase8", "Vase"},
        {"Item_Vase9", "Vase"},
        {"Item_Vase10", "Vase"},
        {"Item_Vase11", "Vase"},

        {"Item_Vase1_Description", "MERGE to create a Vase"},
        {"Item_Vase2_Description", "MERGE to create a Vase"},
        {"Item_Vase3_Description", "MERGE to create a Vase"},
        {"Item_Vase4_Description", "MERGE to create a Vase"},
        {"Item_Vase5_Description", "MERGE to create a Vase"},
        {"Item_Vase6_Description", "MERGE to create a Vase"},
        {"Item_Vase7_Description", "MERGE to create a Vase"},
        {"Item_Vase8_Description", "MERGE to create a Vase"},
        {"Item_Vase9_Description", "MERGE to create a Vase"},
        {"Item_Vase10_Description", "MERGE to create a Vase"},
        {"Item_Vase11_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Wood1", "Wood"},
        {"Item_Wood2", "Wood"},
        {"Item_Wood3", "Wood"},
        {"Item_Wood4", "Wood"},

        {"Item_Wood1_Description", "MERGE to create Wood"},
        {"Item_Wood2_Description", "MERGE to create Wood"},
        {"Item_Wood3_Description", "MERGE to create Wood"},
        {"Item_Wood4_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Tools1", "Wrench"},
        {"Item_Tools2", "Adjustable Wrench"},
        {"Item_Tools3", "Pliers"},
        {"Item_Tools4", "Mallet"},
        {"Item_Tools5", "Hammer"},
        {"Item_Tools6", "Crowbar"},
        {"Item_Tools7", "Screwdriver"},

        {"Item_Tools1_Description", "MERGE to create an Adjustable Wrench"},
        {"Item_Tools2_Description", "MERGE to create Pliers"},
        {"Item_Tools3_Description", "MERGE to create a Mallet"},
        {"Item_Tools4_Description", "MERGE to create a Hammer"},
        {"Item_Tools5_Description", "MERGE to create a Crowbar"},
        {"Item_Tools6_Description", "MERGE to create a Screwdriver"},
        {"Item_Tools7_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Tree1", "Seeds"},
        {"Item_Tree2", "Sproutling"},
        {"Item_Tree3", "Small Tree"},
        {"Item_Tree4", "Tree"},
        {"Item_Tree5", "Tree"},
        {"Item_Tree6", "Tree"},

        {"Item_Tree1_Description", "MERGE to create a Sproutling."},
        {"Item_Tree2_Description", "MERGE to create a Small Tree."},
        {"Item_Tree3_Description", "MERGE to create a Small Tree."},
        {"Item_Tree4_Description", "MERGE to create a Tree."},
        {"Item_Tree5_Description", "MERGE to create a Tree."},
        {"Item_Tree6_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Scarab1", "Scarab"},
        {"Item_Scarab2", "Scarab"},
        {"Item_Scarab3", "Scarab"},
        {"Item_Scarab4", "Scarab"},
        {"Item_Scarab5", "Scarab"},
        {"Item_Scarab6", "Scarab"},

        {"Item_Scarab1_Description", "MERGE to create a Scarab."},
        {"Item_Scarab2_Description", "MERGE to create a Scarab."},
        {"Item_Scarab3_Description", "MERGE to create a Scarab."},
        {"Item_Scarab4_Description", "MERGE to create a Scarab."},
        {"Item_Scarab5_Description", "MERGE to create a Scarab."},
        {"Item_Scarab6_Description", "This item is MAX level and can no longer be merged."},

        {"Item_GardenBench1", "Garden Bench"},
        {"Item_GardenBench2", "Garden Bench"},
        {"Item_GardenBench3", "Garden Bench"},
        {"Item_GardenBench4", "Garden Bench"},
        {"Item_GardenBench5", "Garden Bench"},

        {"Item_GardenBench1_Description", "MERGE to create a Garden Bench."},
        {"Item_GardenBench2_Description", "MERGE to create a Garden Bench."},
        {"Item_GardenBench3_Description", "MERGE to create a Garden Bench."},
        {"Item_GardenBench4_Description", "MERGE to create a Garden Bench."},
        {"Item_GardenBench5_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Screws1", "Screw"},
        {"Item_Screws2", "Screws"},
        {"Item_Screws3", "Screws"},
        {"Item_Screws4", "Screws"},
        {"Item_Screws5", "Screws"},

        {"Item_Screws1_Description", "TAP to collect {0} screw or MERGE for more."},
        {"Item_Screws2_Description", "TAP to collect {0} screws or MERGE for more."},
        {"Item_Screws3_Description", "TAP to collect {0} screws or MERGE for more."},
        {"Item_Screws4_Description", "TAP to collect {0} screws or MERGE for more."},
        {"Item_Screws5_Description", "TAP to collect {0} screws. This item is at max level."},

        {"Item_Threadball1", "Thread"},
        {"Item_Threadball2", "Yarn"},
        {"Item_Threadball3", "Threadball"},
        {"Item_Threadball4", "Threadball"},
        {"Item_Threadball5", "Threadball"},

        {"Item_Threadball1_Description", "MERGE to create a Yarn"},
        {"Item_Threadball2_Description", "MERGE to create a Threadball"},
        {"Item_Threadball3_Description", "MERGE to create a Threadball"},
        {"Item_Threadball4_Description", "MERGE to create a Threadball"},
        {"Item_Threadball5_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Shrapnel1", "Shrapnel"},
        {"Item_Shrapnel1_Description", "This item is MAX level and can no longer be merged."},

        {"Item_Experience1", "Experience Points"},
        {"Item_Experience2", "Experience Points"},
        {"Item_Experience3", "Experience Points"},
        {"Item_Experience4", "Experience Points"},
        {"Item_Experience5", "Experience Points"},

        {"Item_Experience1_Description", "TAP to collect {0} experience point or MERGE for more."},
        {"Item_Experience2_Description", "TAP to collect {0} experience points or MERGE for more."},
        {"Item_Experience3_Description", "TAP to collect {0} experience points or MERGE for more."},
        {"Item_Experience4_Description", "TAP to collect {0} experience points or MERGE for more."},
        {"Item_Experience5_Description", "TAP to collect {0} experience points. This item is at max level."},


        {"DialogText_Grandma1_0", "It's time for you to find out what’s behind that locked door in my garden wall."},
        {"DialogText_Grandma1_1", "Take this key and open the door!"},

        {"DialogText_Maddie1_0", "You wanted to see me Grandma?"},
        {"DialogText_Maddie1_1", "I can't believe it! How long have I been asking about that door? Twenty years?"},
        {"DialogText_Maddie1_2", "Now finally Grandma’s given me the key! Lets go open the gate!"},

        {"DialogText_Maddie2_0", "Nnnph! It’s stuck."},
        {"DialogText_Maddie2_1", "Can you open it? Little sister hands strike again – ah ha ha heh hmph."},
        {"DialogText_Maddie2_2", "Got it! It opened!"},

        {"DialogText_Maddie3_0", "A mansion!? What other secrets are you hiding, Grandma?"},
        {"DialogText_Maddie3_1", "We can't make it to the front door."},
        {"DialogText_Maddie3_2", "Maybe there’s something in that garage we can use to get there."},

        {"DialogText_Maddie4_0", "What a mess! Merge these boxes to make more room."},
        {"DialogText_Maddie4_1", "Great! Now merge these two."},
        {"DialogText_Maddie4_2", "We can clear dusty boxes by merging them. Try merging these two!"},
        {"DialogText_Maddie4_3", "Garden tool box! Maybe it has something we can use. Tap it to find out!"},
        {"DialogText_Maddie4_4", "These might come handy! Tap to see what else is in the box!"},
        {"DialogText_Maddie4_5", "Garden glove! If we find a pair, we can use these to clean up the way to the mansion!"},
        {"DialogText_Maddie4_6", "Almost there. Merge it one more time."},
        {"DialogText_Maddie4_7", "We found a pair! Lets go clean up the driveway!"},
        
        { "DialogText_Maddie5_0", "Now lets get rid of that trash!"},
        { "DialogText_Maddie5_1", "Lets use gloves to remove it!"},

        { "DialogText_Maddie6_0", "We need a saw to get rid of that log! Back to the garage!" },
        { "DialogText_Maddie6_1", "Lets see what else is in the box." },
        { "DialogText_Maddie6_2", "Lets Merge these garden knifes to get a Spade."},
        { "DialogText_Maddie6_3", "Lets get another spade. Merge these knifes." },
        { "DialogText_Maddie6_4", "Another spade! There must be a saw somewhere in here. Lets merge these spades." },
        { "DialogText_Maddie6_5", "Saw! Lets go get rid of that log!" },

        { "DialogText_Maddie7_0", "Almost there! We need another pair of gloves to clean up the stairs." },
        { "DialogText_Maddie7_1", "Lets see if there are more gloves in the barrel!" }, 
        { "DialogText_Maddie7_2", "Garden gloves! First to the door gets all the marbles!" },

        {"DialogText_Roddy8_00", "There is someone at the gate. Did we get our first guest already?"},
        {"DialogText_Roddy8_0", "Hello there! I am Roddy Took, Buildings Inspector."},
        {"DialogText_Roddy8_1", "This is a wonderful old house you have here, but I’m afraid to say it has to come down."},

        {"DialogText_Maddie8_2", "What!? But we only just opened the gate!"},
        
        {"DialogText_Roddy8_3", "I’m sorry, but the city just doesn’t like letting buildings fall into this state."},
        
        {"DialogText_Maddie8_4", "But..."},
        
        {"DialogText_Roddy8_5", "Between you and me, if you tidy up the front here, when I come back, I can write you up as “improving”."},
        {"DialogText_Roddy8_6", "That will buy you some time before the bulldozers move in..."},
        
        {"DialogText_Maddie8_7", "So, if we fix the place up, you won’t tear it down?"},
        
        {"DialogText_Roddy8_8", "That’s about the size of it, yes."},
        
        {"DialogText_Maddie8_9", "You heard the man – let’s get to work!"},

        {"DialogText_Maddie_DrivewayGateRemoveLongGrass", "Lets start by clearing the driveway. We need more gloves. Back to the garage!"},

        {"DialogText_Maddie_DrivewayGateRemoveFallenTree", "This tree has grown through the driveway! I wonder when was this driveway used the last time?"},
        {"DialogText_Maddie_DrivewayGateRemoveGroundDirt", "Lets get rid of this dirt and we are done with the driveway!"},

        {"DialogText_Maddie_DrivewayGateClearMansionSign", "What is behind those bushes? Lets find out!"},

        {"DialogText_Maddie_DrivewayGateClearedMansionSign", "Boulton Hall. Boulton, Boulton.. That's our family name!"},
        {"DialogText_DrivewayGateClearedMansionSign_Maddie_01", "Boulton Hall. Boulton, Boulton.. That's our family name!"},
        {"DialogText_DrivewayGateClearedMansionSign_Grandma_01", "Indeed. This mansion was built by your great-great-great-grandfather Ignatius Montague Boulton."},
        {"DialogText_DrivewayGateClearedMansionSign_Maddie_02", "Why did he build this mansion? Why was it closed off? I have so many questions!"},
        {"DialogText_DrivewayGateClearedMansionSign_Grandma_02", "You will need to find out for yourself. Go into the mansion, you will find all the answers there."},
        {"DialogText_DrivewayGateClearedMansionSign_Maddie_03", "But..!"},
        {"DialogText_DrivewayGateClearedMansionSign_Grandma_03" ,"I have to go now. Just keep going, you are doing well!"},
        {"DialogText_DrivewayGateClearedMansionSign_Maddie_04", "Oh well. Lets get the driveway cleaned before the inspector returns."},

        {"DialogText_Maddie_DrivewayRemoveGrass", "Lets get the driveway cleaned before the inspector returns."},
        {"DialogText_Maddie_DrivewayRemoveLeaves2", "A lot of dry leaves! They must have been piling up for tens of years!"},
        {"DialogText_Maddie_DrivewayStatueRemoveWoodClutter", "It looks like there is a statue of some sort under that tarpaulin. Lets take a closer look!"},
        {"DialogText_Maddie_DrivewayStatueRemoveBranches", "We are almost there! We need to cut off these branches to get to the statue."},
        {"DialogText_Maddie_DrivewayStatueRemoveTarpaulin", "Who IS he?! Why did they make a statue for him? Looks like the statue is missing the other arm."},
        {"DialogText_Maddie_DrivewayPrepareFlowerbed1", "Driveway would look a lot better with some flowers. Lets prepare this flowerbed!"},
        {"DialogText_Maddie_DrivewayPlantFlower1", "And now flowers! The cherry on the top!"},

        {"DialogText_Maddie_MansionDoorHotspotOpened", "The door is stuck! We need some tools to pry it open."},
        {"DialogText_Maddie_DrivewayStatueHotspotOpened", "It looks like there is a statue of some sort under that tarpaulin."},

        {"HotspotTitle_Driveway", "Mansion Driveway"},

        {"HotspotTitle_MansionStairs", "Mansion Stairs"},
        {"HotspotTitle_MansionDoor", "Mansion Door"},
        {"HotspotTitle_MansionSign", "Mansion Sign"},
        {"HotspotTitle_DrivewayStatue", "Statue"},
        {"HotspotTitle_GardenRight", "Flower Garden"},

        {"DialogText_Maddie_GardenRightFountainRemoveOvergrownBushes", "It looks a lot better already! Lets fix the base next."},
        {"DialogText_Maddie_GardenRightFountainFixBase", "Nice and tidy! Lets fix the fountain next."},
        {"DialogText_Maddie_GardenRightFountainFixFountain", "It looks like a fountain again! Lets install the top next."},
        {"DialogText_Maddie_GardenRightFountainPlaceTop", "It looks great!"},

        {"LockedArea_Title_Area3", "Flower Garden"},
        {"LockedArea_Title_Area6", "Gazebo"},
        {"LockedArea_Title_Area8", "Side Entrance"},
        {"LockedArea_UnlocksAt", "Unlocks at"},
        {"LockedArea_CollectExperienceToLevelUp", "Collect experience to level up"},


        {"EndOfContent_Title", "Coming Soon!"},
        {"EndOfContent_Description", "More content coming soon! Thank you for playing Merge Mansion!"},
        {"Settings_Title", "Settings"},
        {"Settings_PrivacyPolicy", "Privacy Policy"},

        {"DialogText_Maddie_CanSellItems", "We can now sell items we don't need. Check out the item information bar. Be careful not to sell items you want to keep!"},


    };
    /// <summary>
    /// Returns the on-screen name for a dialog speaker. The names are fixed literals rather than
    /// entries in idStringDictionary, so they do not depend on the table or on the stored language.
    /// </summary>
    public static string Get(DialogCharacterType characterType)
    {
        // Only three speaker types have a name here; every other value, including an undefined
        // cast integer, leaves the switch through the default branch.
        switch (characterType)
        {
            // Speaker names come only from this switch, so a DialogCharacterType member without a
            // case here gets no name.
            case DialogCharacterType.Maddie:
                return "Maddie";
            // The name shown for this member is a personal name, not the enum label, so searching
            // for the label will not find the text shown in dialog.
            case DialogCharacterType.Grandma:
                return "Ursula";
            case DialogCharacterType.Roddy:
                return "Roddy";
            // Unlisted types break out instead of returning, so they all share the fallback below.
            default:
                break;
        }

        // Unknown speakers get this result rather than the "NOT LOCALIZED!" marker that
        // Get(string) uses, so a missing case shows no visible warning.
        return "";
    }

    /// <summary>
    /// Core lookup that every item, level and bubble helper funnels through. It returns the table's
    /// text for an exact key match, or the literal "NOT LOCALIZED!" for any miss, so it never
    /// throws for an unknown key. A null id makes Dictionary.ContainsKey throw
    /// ArgumentNullException. Because idStringDictionary is a public field, entries that other code
    /// adds or replaces are visible here on the next call.
    /// </summary>
    public static string Get(string id)
    {
        // Local alias of the shared table: a reference to the same dictionary object, not a
        // snapshot of its contents.
        var dictionary = idStringDictionary;
        
        // Checking first keeps a missing key from reaching the indexer, which would throw
        // KeyNotFoundException.
        if (dictionary.ContainsKey(id))
        {
            // Reached only after ContainsKey succeeded, so the indexer cannot throw for this id
            // unless the table changes between the two calls.
            return dictionary[id];
        }

        // Missing keys produce this visible marker instead of an exception, so mistyped or absent
        // ids show up on screen. Callers that must tell a missing entry apart from a real one use
        // HasString first, since the marker carries no separate flag.
        return "NOT LOCALIZED!";
    }

    /// <summary>
    /// Existence test with no fallback text. GetDescriptionForActivable relies on it to learn
    /// whether a cooldown description exists before calling Get, which would otherwise return the
    /// marker string instead of allowing a fallback. Like Get, it throws for a null id.
    /// </summary>
    public static bool HasString(string id)
    {

        // True only for an exact, case-sensitive key match; the text stored under the key is not
        // inspected.
        if (idStringDictionary.ContainsKey(id))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Builds the description key for an item at a level and looks it up. The type part is the enum
    /// name up to its first underscore: a name of Drawer stays Drawer, while a name containing
    /// underscores contributes only its first segment. For Drawer at level 4 the key is
    /// Item_Drawer4_Description, which gives the tap-or-merge text. This method never considers the
    /// _Description_Cooldown variants. The level is appended as written, so level 0 or a level past
    /// the last entry builds an absent key and returns the marker.
    /// </summary>
    public static string GetDescription(ItemType itemType, int level)
    {
        // Split always returns at least one element, so index 0 is valid even when the name has no
        // underscore. An enum value with no named member formats as its number, producing a key of
        // Item_ plus digits that the table does not hold.
        string id = "Item_" + itemType.ToString().Split('_')[0] + level + "_Description";
        // Writes to the Unity console on every call, so UI that refreshes descriptions often will
        // log each time.
        Debug.Log("Getting item localization description with id: " + id);
        // Returns the raw entry with placeholders left unfilled. For Screws and Experience
        // entries, the {0} therefore appears literally unless GetDescriptionForCollectable is
        // used.
        return Get(id);
    }

    /// <summary>
    /// Uses the same key as GetDescription, but passes the found text to string.Format with amount
    /// as argument {0}. For Screws at level 2 with an amount of 5, Item_Screws2_Description becomes
    /// "TAP to collect 5 screws or MERGE for more." Text without a placeholder comes back
    /// unchanged, and so does the marker for a missing key. An entry containing {1} or an unmatched
    /// brace would make string.Format throw FormatException.
    /// </summary>
    public static string GetDescriptionForCollectable(ItemType itemType, int level, int amount)
    {
        // Each helper builds its key separately, so this composition has to stay in step with
        // GetDescription and with the table's naming.
        string id = "Item_" + itemType.ToString().Split('_')[0] + level + "_Description";
        // Logs the key, not the formatted result, so the console shows which entry was chosen but
        // not the amount.
        Debug.Log("Getting item localization description with id: " + id);
        // Only argument 0 is supplied. The wording, such as singular screw at level 1 versus
        // plural screws at higher levels, comes from the per-level entry and not from the value of
        // amount.
        return string.Format(Get(id), amount);
    }

    /// <summary>
    /// Picks the description for an item that can be tapped to release contents. When
    /// canBeActivated is false, it first tries a cooldown variant and returns it only if that key
    /// exists. Otherwise, and always when canBeActivated is true, it returns the normal
    /// description. For Drawer level 4 not ready, Item_Drawer4_Description_Cooldown exists and
    /// gives "WAIT for more items or MERGE to create a Drawer." For Drawer level 3 not ready, no
    /// cooldown key exists, so Item_Drawer3_Description is used.
    /// </summary>
    public static string GetDescriptionForActivable(ItemType itemType, int level, bool canBeActivated)
    {
        // Declared without a value because it is assigned in one of two places, depending on the
        // branch taken.
        string id;
        // Only items that cannot currently be used enter this branch; usable items skip straight
        // to the normal key.
        if (canBeActivated == false)
        {
            //Check if description for cooldown exists
            //If it does, we use it, if not we use the normal description
            id = "Item_" + itemType.ToString().Split('_')[0] + level + "_Description_Cooldown";
            // HasString is needed here because calling Get directly would return the marker for a
            // missing variant instead of signalling that the fallback below should run.
            if (HasString(id))
            {
                // The log names the cooldown key, so the console shows which variant was chosen.
                Debug.Log("Getting item localization description with id: " + id);
                // Early return: the normal description is neither built nor logged when a cooldown
                // entry is found.
                return Get(id);
            }
        }

        // Reached when the item can be activated or when no cooldown entry exists. The id is
        // rebuilt from scratch, replacing the cooldown key, and a missing normal entry still ends
        // at the marker string.
        id = "Item_" + itemType.ToString().Split('_')[0] + level + "_Description";
        Debug.Log("Getting item localization description with id: " + id);
        // The text is returned raw; no {0} is filled here.
        return Get(id);
    }
    /// <summary>
    /// Name lookup for an item at a level, using the same key as the descriptions minus the suffix.
    /// For GardenTools at level 3, the key Item_GardenTools3 gives "Saw". Overloads are chosen by
    /// argument types, so Get with one string and Get with an ItemType and level reach different
    /// methods, though both end in the string lookup.
    /// </summary>
    public static string Get(ItemType itemType, int level)
    {
        // No suffix here: these keys hold names, while the _Description keys hold instructions.
        string id = "Item_" + itemType.ToString().Split('_')[0] + level;
        // Returns the marker for a level outside the table's range for that type, for example
        // Bottle at level 9 when entries stop at Item_Bottle8.
        return Get(id);
    }

    /// <summary>
    /// Joins the item name and the formatted ItemLevel entry with a space. For Bottle at level 3,
    /// Item_Bottle3 gives "Small Water Bottle" and "Level {0}" becomes "Level 3", so the result is
    /// "Small Water Bottle Level 3". If the name key is missing, the result still carries the
    /// level, as "NOT LOCALIZED! Level 3".
    /// </summary>
    public static string GetItemWithLevelText(ItemType itemType, int level)
    {
        // Built exactly like the key in Get(ItemType, int); the two must stay in step.
        string id = "Item_" + itemType.ToString().Split('_')[0] + level;
        // The ItemLevel entry must keep its {0} placeholder: without it the level number would not
        // appear, and a higher index would make string.Format throw.
        string levelId = "ItemLevel";
        // Two separate lookups. The item name is used as stored and only the level text goes
        // through string.Format, so braces in an item name are not interpreted.
        return Get(id) + " " + string.Format(Get(levelId), level);
    }

    /// <summary>
    /// Appends the InBubble entry after the level text with one space, giving for example "Small
    /// Water Bottle Level 3 (in bubble)". Reusing GetItemWithLevelText keeps both results identical
    /// up to the suffix.
    /// </summary>
    public static string GetItemWithLevelTextInBubble(ItemType itemType, int level)
    {

        // InBubble is looked up on each call, so if that key were missing the marker string would
        // be appended instead.
        return GetItemWithLevelText(itemType, level) + " " + Get("InBubble");
    }

    /// <summary>
    /// Returns whatever SetLanguage last stored, or English if it has not been called. The value
    /// lives only in the static field; nothing in this class saves or restores it.
    /// </summary>
    public static LocalizationLanguage GetCurrentLanguage()
    {
        return language;
    }
}
