// The menus of the Mansion scene and of the menu test scenes: MenuController's nine sections with
// their texts, buttons and animations, under the blocking layer that closes the top popup.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the menu canvas and hands its parts to a MenuController. Build makes the canvas, then a
/// full-screen tap button wired by name to MenuController.InputInBlockingLayer, then the nine popup
/// sections in a fixed order, and stores their GameObjects in controller.menus. Each section
/// builder creates a "&lt;name&gt;Popup" object carrying its section component, then fills that
/// component's fields with frames, Spine content, texts and buttons made through the Scenes
/// helpers. Positions are pixels on the 1080 × 1920 screen, and button clicks call methods on the
/// section itself by name. The blocking layer is made first, so every section comes after it among
/// the canvas's children.
/// </summary>
public static class Menus
{
    /// <summary>
    /// Half of 1080 and half of 1920, the centre of the screen in the pixel space that Scenes.Ui
    /// uses.
    /// </summary>
    private const float CenterX = 540;
    private const float CenterY = 960;

    public static void Build(MenuController controller)
    {
        var canvas = Scenes.Canvas("MenuCanvas").transform;
        // TapButton first places the layer at the centre, then FullScreen re-centres it on
        // Screen.width and Screen.height and stretches it to that size. It is created before any
        // section, so it stays the canvas's first child.
        controller.blockingLayer = Scenes.FullScreen(Scenes.TapButton("BlockingLayer", canvas, CenterX, CenterY, controller, nameof(MenuController.InputInBlockingLayer)).gameObject);
        // Each builder returns an IMenuSection, and the cast to Component reaches its GameObject.
        // All nine come from Section<T>, where T is a Component, so the cast holds. The order
        // written here is the order of controller.menus.
        controller.menus = new[]
        {
            Settings(canvas), MergeGoals(canvas), PlayerLevel(canvas), ItemInfo(canvas), NotEnough(canvas),
            LockedArea(canvas), EndOfContent(canvas), Demo(canvas), GenericPopup(canvas),
        }.Select(section => ((Component)section).gameObject).ToArray();
    }

    /// <summary>
    /// Creates the "&lt;name&gt;Popup" object at the screen centre with a RectTransform and T, and
    /// returns that T. For example, "Settings" gives a SettingsPopup object carrying a
    /// SettingsPopupMenuSection.
    /// </summary>
    private static T Section<T>(string name, Transform canvas) where T : Component
    {
        return Scenes.Ui(name + "Popup", canvas, CenterX, CenterY, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Scenes.Animate returns null when Resources/Animations/GenericPopup is absent. In that case
    /// the genericPopup fields assigned from this helper are null.
    /// </summary>
    private static AnimationRunner Frame(Component section, string name)
    {
        return Scenes.Animate(Scenes.Ui(name + "Frame", section.transform, CenterX, CenterY), "GenericPopup");
    }

    /// <summary>
    /// The state file is always PopupContent, and the skeleton argument only changes the skeleton
    /// data. ItemInfo passes "ItemInfoPopup", so it runs PopupContent states on that skeleton.
    /// Callers call GetComponent on the result, which needs the states file to exist.
    /// </summary>
    private static AnimationRunner Content(Component section, string name, string skeleton = "PopupContent")
    {
        return Scenes.Animate(Scenes.Ui(name + "Content", section.transform, CenterX, CenterY), "PopupContent", true, skeleton);
    }

    /// <summary>
    /// A bare UI object at the centre that holds only its RectTransform.
    /// </summary>
    private static GameObject SafeZone(Component section, string name)
    {
        return Scenes.Ui(name + "SafeZone", section.transform, CenterX, CenterY);
    }

    /// <summary>
    /// Places a button at (900, 1350) labelled "X". Its click calls CloseMenuWithoutActionButton on
    /// the section, named by a string rather than nameof, so a rename won't be caught here.
    /// </summary>
    private static GameObject CloseButton(Component section, string name)
    {
        return Scenes.TapButton(name + "CloseButton", section.transform, 900, 1350, section, "CloseMenuWithoutActionButton", "X").gameObject;
    }

    /// <summary>
    /// Every section that uses this helper puts its title at y 1300, the same height as the
    /// NotEnough and topic texts.
    /// </summary>
    private static TextMeshProUGUI Title(Component section, string name)
    {
        return Scenes.Text(name + "Title", section.transform, CenterX, 1300);
    }

    private static IMenuSection Settings(Transform canvas)
    {
        // From top to bottom: music toggle at 1100, sound effects at 980, privacy policy at 850
        // and version text at 700.
        var section = Section<SettingsPopupMenuSection>("Settings", canvas);
        section.genericPopup = Frame(section, "Settings");
        section.settingsPopupAnimationRunner = Content(section, "Settings");
        // This is the SpineHandler that Animate added to the content object together with its
        // runner.
        section.settingsPopup = section.settingsPopupAnimationRunner.GetComponent<SpineHandler>();
        section.titleText = Title(section, "Settings");
        section.versionText = Scenes.Text("SettingsVersion", section.transform, CenterX, 700);
        section.musicToggle = Toggle("MusicToggle", section, 1100, ToggleButtonType.Music, nameof(SettingsPopupMenuSection.ToggleMusic));
        section.soundEffectsToggle = Toggle("SoundEffectsToggle", section, 980, ToggleButtonType.SoundEffects, nameof(SettingsPopupMenuSection.ToggleSoundEffects));
        var privacy = Scenes.TapButton("PrivacyPolicyButton", section.transform, CenterX, 850, section, nameof(SettingsPopupMenuSection.OpenPrivacyPolicy));
        // The Button from TapButton does the click, and the IconLabelButton added to the same
        // object gets a "Button" animation and a label child.
        section.privacyPolicyButton = privacy.gameObject.AddComponent<IconLabelButton>();
        section.privacyPolicyButton.animationRunner = Scenes.Animate(privacy.gameObject, "Button");
        section.privacyPolicyButton.label = Scenes.Text("PrivacyPolicyLabel", privacy.transform, CenterX, 850);
        section.buttonClose = CloseButton(section, "Settings");
        section.safeZone = SafeZone(section, "Settings");
        return section;
    }

    /// <summary>
    /// One helper serves both toggles. The type marks which setting it stands for, and handler is
    /// the section method the click calls. The label sits at the button's own position as its
    /// child.
    /// </summary>
    private static ToggleButton Toggle(string name, SettingsPopupMenuSection section, float y, ToggleButtonType type, string handler)
    {
        var button = Scenes.TapButton(name, section.transform, CenterX, y, section, handler);
        var toggle = button.gameObject.AddComponent<ToggleButton>();
        toggle.toggleButtonType = type;
        toggle.animationRunner = Scenes.Animate(button.gameObject, "ToggleButton");
        toggle.label = Scenes.Text(name + "Label", button.transform, CenterX, y);
        return toggle;
    }

    private static IMenuSection MergeGoals(Transform canvas)
    {
        var section = Section<MergeGoalsPopupMenuSection>("MergeGoals", canvas);
        section.genericPopup = Frame(section, "MergeGoals");
        section.mergeGoalsPopup = Content(section, "MergeGoals");
        section.titleText = Title(section, "MergeGoals");
        // Both slots are fixed at two, and the loop below fills every array index by index.
        section.itemParents = new GameObject[2];
        section.itemNames = new TextMeshProUGUI[2];
        section.itemLevels = new TextMeshProUGUI[2];
        section.itemAmounts = new TextMeshProUGUI[2];
        section.checkmarks = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // The two goal slots sit at x 400 and 680, with i = 0 giving 400 and i = 1 giving 680.
            float x = 400 + i * 280;
            section.itemParents[i] = Scenes.Ui($"GoalItem{i + 1}", section.transform, x, 1060);
            section.itemNames[i] = Scenes.Text($"GoalItemName{i + 1}", section.transform, x, 1180);
            section.itemLevels[i] = Scenes.Text($"GoalItemLevel{i + 1}", section.transform, x, 960);
            section.itemAmounts[i] = Scenes.Text($"GoalItemAmount{i + 1}", section.transform, x, 900);
            // The checkmark takes the same spot as the amount text, at y 900.
            section.checkmarks[i] = Scenes.Ui($"GoalCheckmark{i + 1}", section.transform, x, 900);
            // The checkmark's runner is not kept, because the section only stores the GameObject.
            Scenes.Animate(section.checkmarks[i], "Checkmark");
        }
        var holder = Scenes.Ui("CompleteButtonHolder", section.transform, CenterX, 700);
        // The spine button is a child of the holder, and both sit at y 700.
        section.backButtonAnimationRunner = Scenes.SpineButton("CompleteButton", holder.transform, CenterX, 700, section, nameof(MergeGoalsPopupMenuSection.PositiveActionButton));
        // Pointer down and up reach the section through an EventTrigger, in addition to the
        // button's click.
        Scenes.OnPointer(section.backButtonAnimationRunner.gameObject, EventTriggerType.PointerDown, section, nameof(MergeGoalsPopupMenuSection.PointerDownAction));
        Scenes.OnPointer(section.backButtonAnimationRunner.gameObject, EventTriggerType.PointerUp, section, nameof(MergeGoalsPopupMenuSection.PointerUpAction));
        section.buttonLabelText = Scenes.Text("CompleteButtonLabel", section.backButtonAnimationRunner.transform, CenterX, 700);
        section.buttonClose = CloseButton(section, "MergeGoals");
        section.safeZone = SafeZone(section, "MergeGoals");
        // The reward text and icon share one row at x 440 and 640. PlayerLevel repeats this layout
        // at y 900.
        section.rewardText = Scenes.Text("MergeGoalsRewardText", section.transform, 440, 800);
        section.rewardIconParent = Scenes.Ui("MergeGoalsRewardIcon", section.transform, 640, 800);
        return section;
    }

    private static IMenuSection PlayerLevel(Transform canvas)
    {
        var section = Section<PlayerLevelPopupMenuSection>("PlayerLevel", canvas);
        section.genericPopup = Frame(section, "PlayerLevel");
        section.playerLevelPopupAnimationRunner = Content(section, "PlayerLevel");
        section.playerLevelPopup = section.playerLevelPopupAnimationRunner.GetComponent<SpineHandler>();
        section.titleText = Title(section, "PlayerLevel");
        // Level, experience and main text stack downwards at 1180, 1100 and 1020.
        section.playerLevelText = Scenes.Text("PlayerLevelNumber", section.transform, CenterX, 1180);
        section.experienceText = Scenes.Text("PlayerLevelExperience", section.transform, CenterX, 1100);
        section.mainText = Scenes.Text("PlayerLevelText", section.transform, CenterX, 1020);
        section.rewardText = Scenes.Text("PlayerLevelRewardText", section.transform, 440, 900);
        section.rewardItem = Scenes.Ui("PlayerLevelReward", section.transform, 640, 900);
        var holder = Scenes.Ui("ClaimButtonHolder", section.transform, CenterX, 700);
        section.backButtonAnimationRunner = Scenes.SpineButton("ClaimButton", holder.transform, CenterX, 700, section, nameof(PlayerLevelPopupMenuSection.PositiveActionButton));
        section.buttonLabelText = Scenes.Text("ClaimButtonLabel", section.backButtonAnimationRunner.transform, CenterX, 700);
        section.buttonClose = CloseButton(section, "PlayerLevel");
        section.safeZone = SafeZone(section, "PlayerLevel");
        return section;
    }

    private static IMenuSection ItemInfo(Transform canvas)
    {
        var section = Section<ItemInfoPopupMenuSection>("ItemInfo", canvas);
        section.genericPopup = Frame(section, "ItemInfo");
        section.itemInfoPopupAnimationRunner = Content(section, "ItemInfo", "ItemInfoPopup");
        section.itemInfoPopup = section.itemInfoPopupAnimationRunner.GetComponent<SpineHandler>();
        section.titleText = Title(section, "ItemInfo");
        // This back button hangs under the frame object, not under the section, so genericPopup
        // must be non-null here. Its label is the localized "Back".
        var back = Scenes.TapButton("ItemInfoBackButton", section.genericPopup.transform, CenterX, 600, section, nameof(ItemInfoPopupMenuSection.CloseMenuWithoutActionButton));
        section.buttonLabelText = Scenes.Text("ItemInfoBackLabel", back.transform, CenterX, 600, LocMan.Get("Back"));
        section.buttonClose = CloseButton(section, "ItemInfo");
        section.safeZone = SafeZone(section, "ItemInfo");

        // A prefab that stays out of the scene. It carries the InfoItemFrame with its animation,
        // the SpineHandler that Animate added, a level text at its origin and a
        // BoneFollowerGraphic. The section keeps it as infoItemPrefab.
        var frame = Engine.NewPrefab("InfoItemFrame", typeof(RectTransform), typeof(InfoItemFrame));
        var info = frame.GetComponent<InfoItemFrame>();
        info.animationRunner = Scenes.Animate(frame, "InfoItemFrame");
        info.spineHandler = frame.GetComponent<SpineHandler>();
        info.levelText = Scenes.Text("LevelText", frame.transform, 0, 0);
        frame.AddComponent<Spine.Unity.BoneFollowerGraphic>();
        section.infoItemPrefab = frame;
        return section;
    }

    private static IMenuSection NotEnough(Transform canvas)
    {
        // This section has no content animation. Its title is the fixed English text "Not
        // enough!", and the shop button is the only action besides close.
        var section = Section<NotEnoughSomethingSection>("NotEnough", canvas);
        section.genericPopup = Frame(section, "NotEnough");
        section.titleText = Scenes.Text("NotEnoughTitle", section.transform, CenterX, 1300, "Not enough!");
        section.descriptionText = Scenes.Text("NotEnoughDescription", section.transform, CenterX, 1050);
        section.positiveButtonAnimationRunner = Scenes.SpineButton("ShopButton", section.transform, CenterX, 750, section, nameof(NotEnoughSomethingSection.PositiveActionButton));
        // buttonShop and positiveButtonAnimationRunner refer to the same object.
        section.buttonShop = section.positiveButtonAnimationRunner.gameObject;
        section.buttonShopLabelText = Scenes.Text("ShopButtonLabel", section.buttonShop.transform, CenterX, 750);
        section.buttonClose = CloseButton(section, "NotEnough");
        section.safeZone = SafeZone(section, "NotEnough");
        return section;
    }

    private static IMenuSection LockedArea(Transform canvas)
    {
        // This section has no action button: text, level and hint stack down from 1100 in steps of
        // 100, and close is the only way out.
        var section = Section<LockedAreaPopupMenuSection>("LockedArea", canvas);
        section.genericPopup = Frame(section, "LockedArea");
        section.lockedAreaPopupAnimationRunner = Content(section, "LockedArea");
        section.lockedAreaPopup = section.lockedAreaPopupAnimationRunner.GetComponent<SpineHandler>();
        section.titleText = Title(section, "LockedArea");
        section.mainText = Scenes.Text("LockedAreaText", section.transform, CenterX, 1100);
        section.playerLevelText = Scenes.Text("LockedAreaLevel", section.transform, CenterX, 1000);
        section.collectExperienceText = Scenes.Text("LockedAreaHint", section.transform, CenterX, 900);
        section.buttonClose = CloseButton(section, "LockedArea");
        section.safeZone = SafeZone(section, "LockedArea");
        return section;
    }

    private static IMenuSection EndOfContent(Transform canvas)
    {
        // The simplest framed section, holding only its title, one text, the close button and the
        // safe zone.
        var section = Section<EndOfContentPopupMenuSection>("EndOfContent", canvas);
        section.genericPopup = Frame(section, "EndOfContent");
        section.endOfContentPopupAnimationRunner = Content(section, "EndOfContent");
        section.endOfContentPopup = section.endOfContentPopupAnimationRunner.GetComponent<SpineHandler>();
        section.titleText = Title(section, "EndOfContent");
        section.mainText = Scenes.Text("EndOfContentText", section.transform, CenterX, 1050);
        section.buttonClose = CloseButton(section, "EndOfContent");
        section.safeZone = SafeZone(section, "EndOfContent");
        return section;
    }

    private static IMenuSection Demo(Transform canvas)
    {
        // Demo and GenericPopup are built alike, with no frame, close button or safe zone. Each
        // has a full-screen PopupBackground, a localized back button at (100, 1700) and a topic
        // text kept as its GameObject.
        var section = Section<DemoMenuSection>("Demo", canvas);
        var background = Scenes.Ui("DemoBackground", section.transform, CenterX, CenterY);
        Scenes.Animate(background, "PopupBackground");
        section.bgSpine = background.GetComponent<SpineHandler>();
        // The SpineHandler is read from the button object that SpineButton animated, and the
        // runner it returns is dropped.
        section.backButton = Scenes.SpineButton("DemoBackButton", section.transform, 100, 1700, section, nameof(DemoMenuSection.CloseMenuButton), LocMan.Get("Back")).GetComponent<SpineHandler>();
        section.topicText = Scenes.Text("DemoTopic", section.transform, CenterX, 1300, "Demo").gameObject;
        return section;
    }

    private static IMenuSection GenericPopup(Transform canvas)
    {
        var section = Section<GenericPopupMenuSection>("GenericPopup", canvas);
        var background = Scenes.Ui("GenericPopupBackground", section.transform, CenterX, CenterY);
        Scenes.Animate(background, "PopupBackground");
        section.bgSpine = background.GetComponent<SpineHandler>();
        // The click calls CloseMenuButton, not the CloseMenuWithoutActionButton used by the framed
        // sections.
        section.backButton = Scenes.SpineButton("GenericPopupBackButton", section.transform, 100, 1700, section, nameof(GenericPopupMenuSection.CloseMenuButton), LocMan.Get("Back")).GetComponent<SpineHandler>();
        section.topicText = Scenes.Text("GenericPopupTopic", section.transform, CenterX, 1300, "Popup").gameObject;
        return section;
    }
}
