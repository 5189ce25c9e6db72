/*
 * Keeps open popups on a static stack. Each Show…PopupMenu request builds a state object, finds
 * the section whose tag matches, and passes both to PushAndShow. PushAndShow blocks map input and
 * hotspot clicks, enables the blocking layer and shows the section. PopMenuAndShowPrevious hides
 * the top section and reshows the one below it. When the stack empties, it restores input, hides
 * the blocking layer and informs the visibility callbacks. A static flag marks a running
 * transition: every push and pop sets it, and sections clear it when their animations end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Each entry is expected to carry an IMenuSection component. FindAllMenuSections collects them
    /// in this order, and FindMenuWithTag returns the first one whose tag matches.
    /// </summary>
    public GameObject[]             menus;
    /// <summary>
    /// Enabled on every push and disabled only when the last menu is popped.
    /// </summary>
    public GameObject               blockingLayer;

    public AnimationRunner          settingsButton;

    private List<IMenuSection>      menuSections = new List<IMenuSection>();

    /// <summary>
    /// Called with true on every push and with false only when the last menu is popped; entries are
    /// never removed.
    /// </summary>
    private readonly List<System.Action<bool>> visibilityCallbacks = new List<System.Action<bool>>();

    /// <summary>
    /// The stack is static, so it outlives this instance, while the other fields are reset when the
    /// component is created again; Start drops what an earlier scene left on it.
    /// </summary>
    static Stack<IMenuSection>      menuStack = new Stack<IMenuSection>();
    private HotspotId               currentlyShownHotspotId;

    /// <summary>
    /// Assigned in Start. Sections and the not-enough request reach the controller through it.
    /// </summary>
    public static MenuController    singleton;
    /// <summary>
    /// Set at the start of every push and pop, and cleared only by MenuTransitionCompleted from a
    /// section's animation end handler. Section buttons ignore clicks while it is set.
    /// </summary>
    public static bool              isMenuTransitionHappening = false;

    #region Demo data
    /// <summary>
    /// Starts at 1, so the first demo shows the second entry; after that it wraps: 1, 0, 1, 0.
    /// </summary>
    int demoStatesIndex = 1;
    static readonly MergeGoalsPopupMenuState[] demoStates =
    {
        new MergeGoalsPopupMenuState("HotspotTitle_Driveway", new ItemType[] { ItemType.OrangeFlower_01 }, new int[] { 2 }, new int[] { 1 }, HotspotId.DrivewayRemoveTrash1, ItemType.Experience_01),
        new MergeGoalsPopupMenuState("HotspotTitle_Driveway", new ItemType[] { ItemType.OrangeFlower_01, ItemType.Flowerpot_01 }, new int[] { 1, 3 }, new int[] { 1, 2 }, HotspotId.DrivewayRemoveTrash1, ItemType.Experience_01),
    };
    #endregion

    #region Startup and update 

    void Start()
    {
        singleton = this;

        // Popups left open by the scene before went with it: their entries go, and the hotspot
        // clicks they blocked come back.
        if (menuStack.Count > 0)
        {
            menuStack.Clear();
            HotspotClickable.EnableHotspotClicks();
        }

        // Must run before HideAllMenus and before any request below, because those look sections
        // up in menuSections.
        FindAllMenuSections();

        DisableBlockingLayer();

        // Every section, open or not, gets HideMenu(true), its immediate variant.
        HideAllMenus(true);

        // Test scenes open one popup by scene name, so it can be checked without the full game.
        if (SceneManager.GetActiveScene().name == "MergeGoalsTestScene")
        {
            ShowMergeGoalsPopupMenu(HotspotId.DrivewayRemoveTrash1);
        }
        else if (SceneManager.GetActiveScene().name == "PlayerLevelTestScene")
        {
            ShowPlayerLevelPopupMenu();
        }
        else if (SceneManager.GetActiveScene().name == "NotEnoughTestScene")
        {
            ShowNotEnoughSomethingPopupMenu();
        }

        settingsButton.HandleManualEvent("Appear");
    }

    void Update()
    {

    }

    #endregion


    #region Local menu handling

    /// <summary>
    /// menuState may be null, as in ShowDemoMenu. It is stored on the section before ShowMenu runs,
    /// because ShowMenu reads it.
    /// </summary>
    public void PushAndShow(IMenuSection menuToPush, bool hideCurrentFirst, IMenuState menuState = null)
    {
        MenuTransitionStarted();

        if (MapCamera.singleton == null)
        {
            Debug.LogWarning("Cannot find MapCamera singleton, this OK in test scene, but not in Mansion scene");
        }
        else
        {
            MapCamera.singleton.DisableInput(); 
        }

        HotspotClickable.DisableHotspotClicks();

        EnableBlockingLayer();

        // Peek throws InvalidOperationException on an empty stack, so pass true only when a menu
        // is open. The hidden menu stays on the stack under the new one and is reshown when the
        // new one is popped.
        if (hideCurrentFirst)
        {
            IMenuSection currentMenu = menuStack.Peek();
            currentMenu.HideMenu(false);
        }

        menuStack.Push(menuToPush);

        // State goes in before ShowMenu, because the sections read it while filling their
        // elements.
        menuToPush.SetMenuState(menuState);
        menuToPush.ShowMenu(false);

        if (Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        }
        else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }

        // Callbacks get true on every push, even when another menu was already open.
        AnyMenuGoesVisible();
    }

    /// <summary>
    /// Pop throws InvalidOperationException on an empty stack, so this must only follow a push.
    /// </summary>
    public void PopMenuAndShowPrevious()
    {
        MenuTransitionStarted();
        
        IMenuSection popped = menuStack.Pop();
        
        popped.HideMenu(false);

        if (menuStack.Count > 0)
        {
            IMenuSection current = menuStack.Peek();
            // The menu below is shown with the state it was pushed with, since SetMenuState is not
            // called again here.
            current.ShowMenu(false);
        }
        else
        {
            // Input, hotspot clicks and the blocking layer come back only when the last menu
            // closes, never between stacked popups.
            HotspotClickable.EnableHotspotClicks();

            if (MapCamera.singleton == null)
            {
                Debug.LogWarning("Cannot find MapCamera singleton, this OK in test scene, but not in Mansion scene");
            }
            else
            {
                MapCamera.singleton.AllowInput();
            }

            DisableBlockingLayer();

            LastmenuGoesHidden();
        }

        if (Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        }
        else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }
    }

    public static void MenuTransitionStarted()
    {
        isMenuTransitionHappening = true;
    }

    public static void MenuTransitionCompleted()
    {
        isMenuTransitionHappening = false;
    }

    public bool IsMenuOpen()
    {
        return menuStack.Count > 0;
    }

    /// <summary>
    /// Returns null when nothing is open or when the top entry is null.
    /// </summary>
    public string GetNameOfCurrentOpenMenu()
    {
        if (menuStack.Count < 1)
        {
            return null;
        }

        IMenuSection current = menuStack.Peek();

        if (current == null)
        {
            return null;
        }

        return current.GetMenuTag();
    }

    #endregion Individual menu handling

    #region PopupMenuOpen Requests

    public void ShowPlayerLevelPopupMenu(PlayerLevelUpState playerLevelUpState, int playerLevel, int currentExperience, int maxExperience)
    {
        PlayerLevelPopupMenuState playerLevelMenuState = new PlayerLevelPopupMenuState(playerLevelUpState, playerLevel, currentExperience, maxExperience);

        IMenuSection menuSection = FindMenuWithTag(MenuTags.playerLevelPopupMenuTag);

        PushAndShow(menuSection, false, playerLevelMenuState);
    }

    public void ShowLockedAreaPopupMenu(int playerLevel)
    {
        LockedAreaPopupMenuState lockedAreaPopupMenuState = new LockedAreaPopupMenuState(playerLevel);

        IMenuSection menuSection = FindMenuWithTag(MenuTags.lockedAreaPopupMenuTag);

        PushAndShow(menuSection, false, lockedAreaPopupMenuState);
    }

    public void ShowEndOfContentPopupMenu()
    {
        EndOfContentPopupMenuState endOfContentPopupMenuMenuState = new EndOfContentPopupMenuState();

        IMenuSection menuSection = FindMenuWithTag(MenuTags.endOfContentPopupMenuTag);

        PushAndShow(menuSection, false, endOfContentPopupMenuMenuState);
    }

    public void ShowSettingsPopupMenu()
    {
        SettingsPopupMenuState settingsMenuState = new SettingsPopupMenuState();

        IMenuSection menuSection = FindMenuWithTag(MenuTags.settingsPopupMenuTag);

        PushAndShow(menuSection, false, settingsMenuState);
    }

    public void ShowMergeGoalsPopupMenu(HotspotId hotspotId)
    {
        // Recorded before the shortcut below, so GetCurrentlyShownHotspotId reports this hotspot
        // even when no popup opens.
        currentlyShownHotspotId = hotspotId;

        // With this flag on, a hotspot the board can already complete is completed at once and no
        // popup is pushed.
        if (GameStateFlags.completeMergeGoalWithoutOpeningPopup)
        {
            if (UnityBoardController.singleton.HotspotCanBeCompleted(hotspotId))
            {
                HotspotController.singleton.TryToCompleteHotspot(hotspotId);
                Director.singleton.NotifyDirectorThatSomethingHasChanged();
                return;
            }
        }

        HotspotDefinition hotspotDefinition = HotspotDefinitions.definitions[hotspotId];

        // This constructor derives each goal's level from its item definition instead of taking a
        // level array.
        MergeGoalsPopupMenuState mergeGoalsMenuState =
            new MergeGoalsPopupMenuState(hotspotDefinition.titleId, hotspotDefinition.neededItems, hotspotId, hotspotDefinition.rewardItem);

        IMenuSection menuSection = FindMenuWithTag(MenuTags.mergeGoalsPopupMenuTag);

        PushAndShow(menuSection, false, mergeGoalsMenuState);
    }

    public void ShowItemInfoPopupMenu(MergeChainDefinition mergeChain, ItemType itemType)
    {
        ItemInfoPopupMenuState itemState = new ItemInfoPopupMenuState(mergeChain, itemType);

        IMenuSection menuSection = FindMenuWithTag(MenuTags.itemInfoPopupMenuTag);

        PushAndShow(menuSection, false, itemState);
    }

    public void ShowNotEnoughSomethingPopupMenu((Currencies currencyType, int amount) missing)
    {
        NotEnoughSomethingState notEnoughMenuState = new NotEnoughSomethingState(missing);

        IMenuSection menuSection = FindMenuWithTag(MenuTags.notEnoughSomethingPopupMenuTag);

        singleton.PushAndShow(menuSection, false, notEnoughMenuState);
    }
    #endregion PopupMenuOpen Requests

    public HotspotId GetCurrentlyShownHotspotId()
    {
        return currentlyShownHotspotId;
    }

    #region Helpers

    void DisableBlockingLayer()
    {
        blockingLayer.SetActive(false);
    }

    void EnableBlockingLayer()
    {
        blockingLayer.SetActive(true);
    }

    
    /// <summary>
    /// Forwards to the top section's NegativeActionDone; it does nothing when the stack is empty.
    /// </summary>
    public void InputInBlockingLayer()
    {
        Debug.Log("MenuController Blocking layer got input");

        if (menuStack.Count > 0)
        {
            IMenuSection section = menuStack.Peek();
            section.NegativeActionDone();
        }
    }

    private void HideAllMenus(bool hideImmediately)
    {
        foreach (IMenuSection menuSection in menuSections)
        {
            menuSection.HideMenu(hideImmediately);
        }
    }

    /// <summary>
    /// Appends in the order of menus to the list created with this instance, and runs once from
    /// Start.
    /// </summary>
    private void FindAllMenuSections()
    {
        foreach (GameObject menu in menus)
        {
            menuSections.Add(menu.GetComponent<IMenuSection>());
        }
    }

    /// <summary>
    /// Linear search; returns null if no section has the tag.
    /// </summary>
    private IMenuSection FindMenuWithTag(string menuTag)
    {
        return menuSections.Find(item =>
        {
            return item.GetMenuTag() == menuTag;
        });
    }

    /// <summary>
    /// Send callback to receive events when ANY menu goes visible or hidden
    /// </summary>
    public void AddMenuVisibilityCallback(Action<bool> addAction)
    {
        visibilityCallbacks.Add(addAction);
    }

    private void AnyMenuGoesVisible()
    {
        foreach (Action<bool> addAction in visibilityCallbacks)
        {
            addAction(true);
        }
    }

    private void LastmenuGoesHidden()
    {
        foreach (Action<bool> addAction in visibilityCallbacks)
        {
            addAction(false);
        }
    }

    #endregion Helpers

    #region Test methods

    // Test method
    [ContextMenu("Show merge goals demo")]
    public void ShowMergeGoalsPopupMenu()
    {
        // Takes the current demo, then advances the index and wraps it to 0 at the array length.
        MergeGoalsPopupMenuState state = demoStates[demoStatesIndex];

        demoStatesIndex++;

        if (demoStatesIndex >= demoStates.Length)
        {
            demoStatesIndex = 0;
        }


        IMenuSection menuSection = FindMenuWithTag(MenuTags.mergeGoalsPopupMenuTag);

        PushAndShow(menuSection, false, state);
    }

    // Test method
    [ContextMenu("Show player level demo")]
    public void ShowPlayerLevelPopupMenu()
    {
        // Fixed sample values: level 12 with 42 of 124 experience and no level-up available.
        PlayerLevelUpState levelUpSt = PlayerLevelUpState.CanNotLevelUp;
        int levelIn = 12;
        int playerExperience = 42;
        int playerMaxExperience = 124;

        ShowPlayerLevelPopupMenu(levelUpSt, levelIn, playerExperience, playerMaxExperience);
    }

    // Test method
    [ContextMenu("Show nout enough demo")]
    public void ShowNotEnoughSomethingPopupMenu()
    {
        NotEnoughSomethingState notEnoughMenuState = new NotEnoughSomethingState((Currencies.Diamonds, 300));

        IMenuSection menuSection = FindMenuWithTag(MenuTags.notEnoughSomethingPopupMenuTag);

        PushAndShow(menuSection, false, notEnoughMenuState);
    }

    public void ShowDemoMenu()
    {
        IMenuSection menuSection = FindMenuWithTag(MenuTags.demoMenuTag);

        // No state is passed, so the section receives null through SetMenuState.
        PushAndShow(menuSection, false);
    }

    public void ShowGenericPopupMenu()
    {
        IMenuSection menuSection = FindMenuWithTag(MenuTags.genericPopupMenuTag);

        PushAndShow(menuSection, false);
    }

    #endregion
}
