// The Mansion scene's title bar and merge board screen: the board's cells, named Cell_x_y, its
// back button, the selected item's status bar and the tutorial hand.
using UnityEngine;

public static partial class MansionScene
{
    /// <summary>
    /// Fills the text and button fields of titleBar and menuController with the objects it makes,
    /// one field per object, so those controllers reach their views through these references.
    /// </summary>
    private static void BuildHud(TitleBarController titleBar, MenuController menuController, UnityBoardController boardController)
    {
        var hud = Scenes.Canvas("HUD");
        var bar = Scenes.Ui("TitleBar", hud.transform, 540, 1850).transform;
        titleBar.coinsText = Scenes.Text("CoinsText", bar, 150, 1850);
        titleBar.diamondsText = Scenes.Text("DiamondsText", bar, 400, 1850);
        titleBar.experienceText = Scenes.Text("ExperienceText", bar, 650, 1850);
        // The method to run is passed with nameof, so renaming OpenPlayerLevelPopup keeps this
        // wiring in step at compile time.
        var levelButton = Scenes.TapButton("LevelButton", bar, 860, 1850, titleBar, nameof(TitleBarController.OpenPlayerLevelPopup));
        // LevelText is a child of the level button at the same point. A tap that lands on the
        // label still reaches the button, because Commands runs the pointer handlers up the
        // hierarchy from the object hit.
        titleBar.levelText = Scenes.Text("LevelText", levelButton.transform, 860, 1850);
        menuController.settingsButton = Scenes.SpineButton("SettingsButton", bar, 1010, 1850, menuController, nameof(MenuController.ShowSettingsPopupMenu));
        titleBar.flyingRewardText = Scenes.Text("FlyingReward", hud.transform, 540, 960);
        Scenes.Ui("BuildInfo", hud.transform, 540, 30, typeof(TMPro.TextMeshProUGUI), typeof(ShowBuildDateAndHash));
    }

    private static void BuildBoard(UnityBoardController boardController, TutorialHandController hand)
    {
        var canvas = Scenes.Canvas("BoardCanvas");
        boardController.boardCanvas = canvas;
        // The back button sits on the board canvas and calls HideCanvas on the same controller
        // that was just given that canvas as boardCanvas.
        Scenes.TapButton("BoardBackButton", canvas.transform, 80, 1560, boardController, nameof(UnityBoardController.HideCanvas), LocMan.Get("Back"));

        var board = Scenes.Ui("Board", canvas.transform, 540, 820, typeof(Actionable));
        boardController.cellParent = board.transform;
        // Rows are the outer loop and columns the inner, so cells are made row by row. On a board
        // three wide, the fourth cell made is Cell_0_1. Both sizes are read again on every pass.
        for (int y = 0; y < UnityBoardController.GetCurrentBoardSizeY(); y++)
        {
            for (int x = 0; x < UnityBoardController.GetCurrentBoardSizeX(); x++)
            {
                var position = UnityBoardController.GetCellScreenPosition(x, y);
                Scenes.Ui($"Cell_{x}_{y}", board.transform, position.x, position.y);
            }
        }

        var statusBar = Scenes.Ui("StatusBar", canvas.transform, 540, 140).transform;
        boardController.statusTitle = Scenes.Text("StatusTitle", statusBar, 450, 170);
        boardController.statusDescription = Scenes.Text("StatusDescription", statusBar, 450, 110);
        // The status bar's buttons are stored as GameObjects, and each label is a child placed at
        // the same point as its button.
        boardController.openButton = Scenes.TapButton("OpenButton", statusBar, 950, 170, boardController, nameof(UnityBoardController.OpenSelectedItem)).gameObject;
        boardController.openButtonLabel = Scenes.Text("OpenButtonLabel", boardController.openButton.transform, 950, 170);
        boardController.sellButton = Scenes.TapButton("SellButton", statusBar, 950, 100, boardController, nameof(UnityBoardController.SellSelectedItem)).gameObject;
        boardController.sellButtonLabel = Scenes.Text("SellButtonLabel", boardController.sellButton.transform, 950, 100);
        boardController.infoButton = Scenes.TapButton("InfoButton", statusBar, 80, 140, boardController, nameof(UnityBoardController.ShowSelectedItemInfo), "i").gameObject;

        // The hand is made after the board and the status bar, so it is the canvas's last child,
        // drawn over them and centred on the board.
        var handObject = Scenes.Ui("TutorialHand", canvas.transform, 540, 820);
        hand.hand = Scenes.Animate(handObject, "TutorialHand");
        // The board screen is built hidden, after every field is wired, so the controller holds
        // its references even while nothing of it shows.
        canvas.SetActive(false);
    }
}
