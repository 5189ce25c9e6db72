/*
 * Shows a merge goal popup: one or two required items with their level and how many the current
 * board holds, a checkmark for each met goal, and a reward icon. ShowMenu takes pooled item
 * objects and parents them under the slots with index-based names. After the Disappear animation,
 * ClearAndHideAllElements finds them by those names and returns them to the pool. The complete
 * button acts only when every goal was met when the popup was shown. In debug mode, holding the
 * button for a second forces completion.
 */
using UnityEngine;
using TMPro;
using Spine;

public class MergeGoalsPopupMenuSection : MonoBehaviour, IMenuSection
{
    /// <summary>
    /// Slot layout events: a single goal uses the offset layout, two goals use the default one.
    /// </summary>
    private static readonly string mergeGoalsDefaultPositions   = "MergeGoalsPositionDefault";
    private static readonly string mergeGoalsOffsetPositions    = "MergeGoalsPositionOffset";
    
    private static readonly string checkmarkAppear              = "Appear";
    private static readonly string checkmarkHide                = "Hide";
    /// <summary>
    /// Only this end event deactivates a checkmark, through the handler registered in Start.
    /// </summary>
    private static readonly string chechmarkIndicatorHide       = "IndicatorHide";

    public AnimationRunner          genericPopup;
    public AnimationRunner          mergeGoalsPopup;

    /// <summary>
    /// These arrays are indexed by goal index, so each needs at least as many entries as the state
    /// has goals.
    /// </summary>
    public GameObject[]             itemParents;
    public TextMeshProUGUI[]        itemNames;
    public TextMeshProUGUI[]        itemLevels;
    public TextMeshProUGUI[]        itemAmounts;
    public GameObject[]             checkmarks;
   
    public TextMeshProUGUI          titleText;             
    public TextMeshProUGUI          buttonLabelText;

    public AnimationRunner          backButtonAnimationRunner;

    public GameObject               buttonClose;
    public GameObject               safeZone;

    public TextMeshProUGUI          rewardText;
    public GameObject               rewardIconParent;

    MergeGoalsPopupMenuState        menuState;
    /// <summary>
    /// Computed once in ShowMenu and not rechecked if the board changes while the popup is open.
    /// </summary>
    bool                            canBeCompleted;

    /// <summary>
    /// Debug-only press-and-hold state, set by the pointer handlers and advanced in Update.
    /// </summary>
    bool                            holdingButton;
    float                           holdDuration;
    

    public string GetMenuTag()
    {
       return MenuTags.mergeGoalsPopupMenuTag;
    }

    void Start()
    {
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);

        foreach (GameObject check in checkmarks)
        {
            // The lambda captures this loop's checkmark, so each checkmark deactivates only
            // itself.
            check.GetComponent<SpineHandler>().RegisterForEndEvent((trackEntry) =>
            {
                if (trackEntry.Animation.Name == chechmarkIndicatorHide)
                {
                    check.SetActive(false);
                }
            });
        }

        ClearAndHideAllElements();
    }

    void Update()
    {
        // The timer grows by frame time until it reaches 1 second. The next frame then forces
        // completion and resets through PointerUpAction, so it fires once per hold.
        if (GameStateFlags.debugMode && holdingButton)
        {
            if (holdDuration < 1)
            {
                holdDuration += Time.deltaTime;
            } else
            {
                ForceCompleteHotspot();
                PointerUpAction();
            }       
        }
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        
        backButtonAnimationRunner.gameObject.transform.parent.gameObject.SetActive(true);
        mergeGoalsPopup.gameObject.SetActive(true);
        
        titleText.gameObject.SetActive(true);
        titleText.text = LocMan.Get(menuState.titleId);

        buttonClose.SetActive(true);
        
        safeZone.SetActive(true);

        foreach (GameObject go in itemParents)
        {
            go.SetActive(true);
        }
        foreach(TextMeshProUGUI textForItem in itemNames)
        {
            textForItem.gameObject.SetActive(true);
        }
        foreach (TextMeshProUGUI textForItem in itemLevels)
        {
            textForItem.gameObject.SetActive(true);
        }
        foreach (TextMeshProUGUI textForItem in itemAmounts)
        {
            textForItem.gameObject.SetActive(true);
        }

        // Any goal count other than one or two sends no slot layout event.
        if (menuState.goalsToShow.Length == 1)
        {
            mergeGoalsPopup.HandleManualEvent(mergeGoalsOffsetPositions, "Slots");
        }
        else if (menuState.goalsToShow.Length == 2)
        {
            mergeGoalsPopup.HandleManualEvent(mergeGoalsDefaultPositions, "Slots");
        }

        // Starts true and is cleared by any goal whose board count falls short.
        canBeCompleted = true;

        for (int i = 0; i < menuState.goalsToShow.Length; i++)
        {
            string poolTag = ItemDefinitions.Get(menuState.goalsToShow[i]).poolTag;

            // The pooled object is placed at the slot's origin with unit scale, so pooled
            // transforms from earlier use do not carry over.
            GameObject otherGo = GameObjectPoolManager.singleton.GetFromPool(poolTag);
            otherGo.transform.SetParent(itemParents[i].transform);
            otherGo.transform.localPosition = Vector3.zero;
            otherGo.transform.localScale = Vector3.one;

            // The skin is named by the level number, e.g. level 3 selects skin "3".
            otherGo.GetComponent<SpineHandler>().ChangeSkin(menuState.levelsToShow[i].ToString());

            // ClearAndHideAllElements finds this object again by this name to return it to the
            // pool.
            otherGo.name = GenerateNameForItem(i);

            itemNames[i].text = LocMan.Get(menuState.goalsToShow[i], (menuState.levelsToShow[i]));
            itemLevels[i].text = string.Format(LocMan.Get("ItemLevel"), menuState.levelsToShow[i]);

            int available = 0;

            if (UnityBoardController.singleton != null)
            {
                available = UnityBoardController.singleton.GetCurrentMergeBoard().CountVisibleItemsOfType(menuState.goalsToShow[i]);
            } else // We are in test scene without Mansion scene present
            {
                // Without a board, each goal counts as one available item.
                available = 1;
            }

            int needed = menuState.amountsToShow[i];

            // Example: available 1 and needed 2 shows "1/2", hides the checkmark and disables
            // completion.
            if (available < needed)
            {
                itemAmounts[i].gameObject.SetActive(true);
                itemAmounts[i].text = $"{available}/{needed}";
                checkmarks[i].SetActive(false);
                canBeCompleted = false;
            }
            else
            {
                checkmarks[i].GetComponent<AnimationRunner>().HandleManualEvent(checkmarkAppear);
                checkmarks[i].SetActive(true);
                itemAmounts[i].gameObject.SetActive(false);
            }

        }

        rewardText.gameObject.SetActive(true);
        rewardText.text = LocMan.Get("MergeGoal_RewardText");
        // The reward's pool tag and skin level both come from its item definition.
        string rewardTag = ItemDefinitions.Get(menuState.rewardItem).poolTag;

        GameObject rewardGo = GameObjectPoolManager.singleton.GetFromPool(rewardTag);
        rewardGo.transform.SetParent(rewardIconParent.transform);
        rewardGo.transform.localPosition = Vector3.zero;
        rewardGo.transform.localScale = Vector3.one;

        SpineHandler rewardSpine = rewardGo.GetComponent<SpineHandler>();
        int rewardLevel = ItemDefinitions.Get(menuState.rewardItem).levelNumber;
        rewardSpine.ChangeSkin(rewardLevel.ToString());
   
        buttonLabelText.text = LocMan.Get("MergeGoal_Complete");

        // The button's look follows canBeCompleted; PositiveActionButton checks the same field.
        if (canBeCompleted)
        {
            backButtonAnimationRunner.HandleManualEvent("Enable", "Default");
        } else
        {
            backButtonAnimationRunner.HandleManualEvent("Disable", "Default");
        }

        if (showImmediately)
        {
            genericPopup.HandleManualEvent("Show");
        } else
        {
            genericPopup.HandleManualEvent("Appear");
        }

        mergeGoalsPopup.HandleManualEvent("Appear", "Default");

        if(Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        } else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();        
        }   
    }

    /// <summary>
    /// Pooled objects are returned only when a state is set, so the call from Start, before any
    /// state, only hides and clears. A missing named child under a slot would fail at
    /// Find(...).gameObject.
    /// </summary>
    public void ClearAndHideAllElements()
    {
        if (menuState != null)
        {
            for (int i = 0; i < menuState.goalsToShow.Length; i++)
            {
                string poolTag = ItemDefinitions.Get(menuState.goalsToShow[i]).poolTag;

                GameObject otherGo = itemParents[i].transform.Find(GenerateNameForItem(i)).gameObject;
                GameObjectPoolManager.singleton.ReturnToPool(poolTag, otherGo);

                itemNames[i].text = "";
                itemLevels[i].text = "";
                itemAmounts[i].text = "";
            }

            // Only the first child is returned, since ShowMenu places one reward object per
            // showing.
            if (rewardIconParent.transform.childCount > 0)
            {
                string rewardTag = ItemDefinitions.Get(menuState.rewardItem).poolTag;

                GameObject rewardGo = rewardIconParent.transform.GetChild(0).gameObject;
                GameObjectPoolManager.singleton.ReturnToPool(rewardTag, rewardGo);
            }
        }

        buttonClose.SetActive(false);

        safeZone.SetActive(false);

        rewardText.gameObject.SetActive(false);
        rewardText.text = "";

        titleText.gameObject.SetActive(false);
        titleText.text = "";

        foreach (TextMeshProUGUI textForItem in itemNames)
        {
            textForItem.text = "";
        }

        foreach (TextMeshProUGUI textForItem in itemLevels)
        {
            textForItem.text = "";
        }

        foreach (TextMeshProUGUI textForItem in itemAmounts)
        {
            textForItem.text = "";
        }

        foreach (GameObject go in checkmarks)
        {
            // Only visible checkmarks get the Hide event.
            if (go.activeSelf)
            {
                go.GetComponent<AnimationRunner>().HandleManualEvent(checkmarkHide);
            }
        }

        foreach (GameObject go in itemParents)
        {
            go.SetActive(false);
        }
        foreach (TextMeshProUGUI textForItem in itemNames)
        {
            textForItem.gameObject.SetActive(false);
        }
        foreach (TextMeshProUGUI textForItem in itemLevels)
        {
            textForItem.gameObject.SetActive(false);
        }
        foreach (TextMeshProUGUI textForItem in itemAmounts)
        {
            textForItem.gameObject.SetActive(false);
        }


        backButtonAnimationRunner.gameObject.transform.parent.gameObject.SetActive(false);

        mergeGoalsPopup.gameObject.SetActive(false);

        genericPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only starts animations; pooled items are returned when Disappear ends.
    /// </summary>
    public void HideMenu(bool hideImmediately)
    {
        if(hideImmediately)
        {
            genericPopup.HandleManualEvent("Hide");
        } else
        {
            genericPopup.HandleManualEvent("Disappear");
        }

        mergeGoalsPopup.HandleManualEvent("Disappear","Default");
    }

    /// <summary>
    /// After Disappear it returns pooled items and clears elements before lifting MenuController's
    /// transition flag; after Appear it only lifts the flag.
    /// </summary>
    void AnimationEndEvent(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == "Disappear")
        {
            ClearAndHideAllElements();

            MenuController.MenuTransitionCompleted();
        }
        else if (trackEntry.Animation.Name == "Appear")
        {
            MenuController.MenuTransitionCompleted();
        }
    }

    public void SetMenuState(IMenuState state)
    {
        // Hard cast: a state of any other type throws InvalidCastException.
        menuState = (MergeGoalsPopupMenuState)state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    public void CloseMenuWithoutActionButton()
    {
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(this.GetType().Name + " received click before transition was completed!");
            return;
        }

        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);

        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void PositiveActionButton()
    {
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(this.GetType().Name + " received click before transition was completed!");
            return;
        }

        // If the goals were not met at show time, the click does nothing and the popup stays open.
        if (canBeCompleted)
        {
            bool completed = HotspotController.singleton.TryToCompleteHotspot(menuState.hotspotId);
            if(completed)
            {
                HotspotController.singleton.RecheckIfVisibleHotspotsCanBeCompleted();

                int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();
                HotspotController.singleton.RecheckIfVisibleHotspotsCanBeUnlocked(playerLevel);

                Director.singleton.NotifyDirectorThatSomethingHasChanged();
            }

            // The popup is popped even when completion failed.
            MenuController.singleton.PopMenuAndShowPrevious();

            // Fly a currency to titlebar while loot spawns, only when the goal was completed
            if (completed)
            {
                // This position is still usable after the pop, because elements are cleared only
                // once Disappear's end event arrives.
                Vector3 worldOrigin = rewardIconParent.transform.position;
                ItemType itemType = menuState.rewardItem;
                (Currencies whatCurrency, int howMuch) = ItemDefinitions.Get(itemType).collectableFeatures.collectCalculator.CalculateCollectValue(itemType);
                TitleBarController.singleton.FlyCurrency(whatCurrency, itemType, worldOrigin, howMuch);
            }
        }
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }

    static string GenerateNameForItem(int zeroBasedIndex)
    {
        // Slot names are one-based, e.g. index 0 gives "Item_1".
        return $"Item_{zeroBasedIndex + 1}";
    }


    // Test method
    [ContextMenu("Do close and open test")]
    void DoCloseAndTryToOpenAgain()
    {
        CloseMenuWithoutActionButton();

        // Closing here starts a transition, so the reopen runs while that flag is still set.
        MenuController.singleton.ShowMergeGoalsPopupMenu();
    }

    public void PointerDownAction()
    {
        if (!GameStateFlags.debugMode)
        {
            return;
        }

        // Holding begins only in debug mode; Update then counts the time.
        holdDuration = 0;
        holdingButton = true;
    }

    public void PointerUpAction()
    {
        if (!GameStateFlags.debugMode)
        {
            return;
        }

        holdDuration = 0;
        holdingButton = false;
    }

    void ForceCompleteHotspot()
    {
        if (!GameStateFlags.debugMode)
        {
            return;
        }

        Debug.Log("FORCE COMPLETED");

        // Follow-up rechecks run only if the forced completion succeeded, but the menu is popped
        // either way.
        if (HotspotController.singleton.ForceCompleteHotspot(menuState.hotspotId))
        {
            HotspotController.singleton.RecheckIfVisibleHotspotsCanBeCompleted();

            int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();
            HotspotController.singleton.RecheckIfVisibleHotspotsCanBeUnlocked(playerLevel);

            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }

        MenuController.singleton.PopMenuAndShowPrevious();
    }

}
