// The "Mansion" scene, the game itself: the map, the merge board screen, the title bar, the
// dialogs, the menus, the audio, the developer tools, the object pools and the managers. The map
// objects come first, so their animations are ready when the managers start.
using UnityEngine;

public static partial class MansionScene
{
    public static void Build()
    {
        var managers = Scenes.Object("Managers", null);
        var audio = AudioPart.Build();
        var director = Scenes.Component<Director>("Director", managers.transform);
        var dialogueRunner = Scenes.Component<DialogueRunner>("DialogueRunner", managers.transform);
        Scenes.Component<HotspotController>("HotspotController", managers.transform);
        Scenes.Component<DebrisController>("DebrisController", managers.transform);
        var menuController = Scenes.Component<MenuController>("MenuController", managers.transform);
        var boardController = Scenes.Component<UnityBoardController>("UnityBoardController", managers.transform);
        var titleBar = Scenes.Component<TitleBarController>("TitleBarController", managers.transform);
        var hand = Scenes.Component<TutorialHandController>("TutorialHandController", managers.transform);
        Scenes.Component<PermanentAnimationController>("PermanentAnimationController", managers.transform);
        Scenes.Component<UniversalPositionFinder>("UniversalPositionFinder", managers.transform);
        var mansionHandler = Scenes.Component<MansionHandler>("MansionHandler", managers.transform);
        Scenes.Component<AutomaticSaver>("AutomaticSaver", managers.transform);
        Scenes.Component<AnalyticsInitializer>("AnalyticsInitializer", managers.transform);
        Scenes.Component<PlayerData>("PlayerData", managers.transform);

        BuildMap(mansionHandler);

        // The map is seen through its own camera; the main camera is the one the loader sizes.
        Scenes.Object("Map Camera", null, typeof(Camera), typeof(MapCamera)).transform.position = new Vector3(-2, -10, -10);
        Scenes.Object("Main Camera", null, typeof(Camera)).tag = "MainCamera";

        Pools.Build();
        BuildHud(titleBar, menuController, boardController);
        BuildBoard(boardController, hand);
        Menus.Build(menuController);
        // Over the menus: a dialog shown over a popup takes the presses.
        BuildDialogs(dialogueRunner);
        BuildDeveloperTools(managers.transform, menuController);

        audio.transform.SetAsLastSibling();
        managers.transform.SetAsLastSibling();
    }
}
