// The Mansion scene's developer tools: DebugManager, AutoPlayer and its buttons, the menu demo
// buttons (shown while GameStateFlags.debugButtonVisible), and the debug console.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class MansionScene
{
    /// <summary>
    /// Makes the debug objects under the given managers transform and wires the debug buttons to
    /// methods of autoPlayer and menuController by name.
    /// </summary>
    private static void BuildDeveloperTools(Transform managers, MenuController menuController)
    {
        Scenes.Component<DebugManager>("DebugManager", managers);
        var autoPlayer = Scenes.Component<AutoPlayer>("AutoPlayer", managers);
        // AutoPlayer is set to simulate 20 actions, keep snapshots and write to a file, recording
        // the four listed item types and collecting the three experience items.
        autoPlayer.actionsToSimulate = 20;
        autoPlayer.saveSnapshots = true;
        autoPlayer.writeToFile = true;
        autoPlayer.itemsToWriteToFile = new List<ItemType> { ItemType.GardenToolBarrel_04, ItemType.GardenTools_01, ItemType.GardenGloves_01, ItemType.Experience_01 };
        autoPlayer.itemsToCollect = new List<ItemType> { ItemType.Experience_01, ItemType.Experience_02, ItemType.Experience_03 };

        var canvas = Scenes.Canvas("DebugCanvas");
        var buttons = Scenes.Ui("DebugButtons", canvas.transform, 540, 1750);
        Scenes.TapButton("StartSimulationButton", buttons.transform, 120, 1750, autoPlayer, nameof(AutoPlayer.StartSimulation), "Start simulation");
        Scenes.TapButton("StopSimulationButton", buttons.transform, 360, 1750, autoPlayer, nameof(AutoPlayer.StopSimulation), "Stop simulation");
        Scenes.TapButton("ShowDemoMenuButton", buttons.transform, 600, 1750, menuController, nameof(MenuController.ShowDemoMenu), "Demo menu");
        Scenes.TapButton("ShowGenericPopupButton", buttons.transform, 840, 1750, menuController, nameof(MenuController.ShowGenericPopupMenu), "Generic popup");
        // The flag is read once, here, so the buttons' visibility follows its value at build time.
        buttons.SetActive(GameStateFlags.debugButtonVisible);

        var console = Scenes.Ui("DebugConsole", canvas.transform, 540, 1650, typeof(DebugConsole), typeof(ScrollRect)).GetComponent<DebugConsole>();
        // The ScrollRect was added to the console's own object, so this field points at a
        // component on that same object.
        console.scrollRect = console.GetComponent<ScrollRect>();
        console.content = Scenes.Ui("DebugConsoleContent", console.transform, 540, 1650).transform;
        // The entry prefab carries its own RectTransform, TextMeshProUGUI and DebugConsoleEntry,
        // and only its transform is stored in consoleEntryPrefab.
        console.consoleEntryPrefab = Engine.NewPrefab("DebugConsoleEntry", typeof(RectTransform), typeof(TMPro.TextMeshProUGUI), typeof(DebugConsoleEntry)).transform;
    }
}
