/*
 * Runs the player level popup: ShowMenu fills the level, experience, progress bar, texts and a
 * pooled chest reward from a PlayerLevelPopupMenuState, and picks the level-up or cannot-level-up
 * texts from its level-up state. When level-up was possible, the positive button refreshes the
 * display from player data, plays the reward claim and tells the hotspot controller and the
 * Director. Animated transitions end in AnimationEndEvent, which reports to MenuController and,
 * after Disappear, returns pooled items and hides everything.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PlayerLevelPopupMenuSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner genericPopup;
    public SpineHandler playerLevelPopup;
    public AnimationRunner playerLevelPopupAnimationRunner;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI buttonLabelText;
    public TextMeshProUGUI playerLevelText;
    public TextMeshProUGUI experienceText;
    public TextMeshProUGUI mainText;
    public AnimationRunner backButtonAnimationRunner;
    public GameObject buttonClose;
    public GameObject safeZone;
    public GameObject rewardItem;
    public TextMeshProUGUI rewardText;

    private PlayerLevelPopupMenuState menuState;
    /// <summary>
    /// Holds the chest objects taken from the pool in ShowMenu; ClearAndHideAllElements returns
    /// them and empties the list.
    /// </summary>
    private readonly List<GameObject> rewardItems = new System.Collections.Generic.List<GameObject>(3);
    /// <summary>
    /// Set by ShowMenu from the state and cleared after a claim, so the positive button acts at
    /// most once per showing.
    /// </summary>
    private bool canBeCompleted = false;

    public string GetMenuTag()
    {
        return MenuTags.playerLevelPopupMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);
        ClearAndHideAllElements();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        backButtonAnimationRunner.gameObject.transform.parent.gameObject.SetActive(true);
        playerLevelPopup.gameObject.SetActive(true);
        titleText.gameObject.SetActive(true);

        int playerLevel = menuState.playerLevel;
        playerLevelText.gameObject.SetActive(true);
        playerLevelText.text = string.Format("{0}", playerLevel);

        int currentExperience = menuState.currentExperience;
        int maxExperience = menuState.maxExperience;

        experienceText.gameObject.SetActive(true);
        experienceText.text = string.Format("{0}/{1}", currentExperience, maxExperience);

        // The cast makes the division floating point: 150 of 300 experience gives 0.5, where
        // integer division would give 0, and the progress bar animation is set to that relative
        // position.
        float percentageDone = (float) currentExperience/maxExperience;
        playerLevelPopupAnimationRunner.SetAnimationToRelativePosition("ProgressBar", "ProgressBar", percentageDone);

        ItemType chestBasic = ItemType.ChestBasic_01;
        // Each call takes one more chest from the pool, parented under rewardItem; it stays in
        // rewardItems until ClearAndHideAllElements returns it.
        GameObject go = GetItemFromPool(chestBasic, rewardItem);
        rewardItems.Add(go);

        mainText.gameObject.SetActive(true);
        // Any level-up state other than CanNotLevelUp is shown as able to level up.
        if (menuState.playerLevelUpState == PlayerLevelUpState.CanNotLevelUp)
        {
            mainText.text = LocMan.Get("PlayerLevel_CanNotLevelUp");
            // The button runner gets Disable here and Enable in the other branch, in step with
            // canBeCompleted.
            backButtonAnimationRunner.HandleManualEvent("Disable");
            buttonLabelText.text = LocMan.Get("PlayerLevel_Button_CanNotLevelUp");
            titleText.text = LocMan.Get("PlayerLevel_Title_CanNotLevelUp");
            canBeCompleted = false;
        }
        else
        {
            mainText.text = LocMan.Get("PlayerLevel_CanLevelUp");
            backButtonAnimationRunner.HandleManualEvent("Enable");
            buttonLabelText.text = LocMan.Get("PlayerLevel_Button_CanLevelUp");
            titleText.text = LocMan.Get("PlayerLevel_Title_CanLevelUp");
            canBeCompleted = true;
        }

        rewardText.gameObject.SetActive(true);
        rewardText.text = LocMan.Get("PlayerLevel_Reward_BasicChest");

        buttonClose.SetActive(true);
        safeZone.SetActive(true);

        if (showImmediately)
        {
            genericPopup.HandleManualEvent("Show");
        }
        else
        {
            genericPopup.HandleManualEvent("Appear");
        }

        // Besides the shared popup, the level popup plays Appear on its Default track and the
        // reward animation on its Reward track, whichever way the menu is shown.
        playerLevelPopupAnimationRunner.HandleManualEvent("Appear", "Default");
        playerLevelPopupAnimationRunner.HandleManualEvent("RewardAnimate", "Reward");

        // Without a Director only the notification is skipped; everything above has already been
        // shown.
        if (Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
            return;
        }
        Director.singleton.NotifyDirectorThatSomethingHasChanged();
    }

    public void ClearAndHideAllElements()
    {
        // All chests were taken with the ChestBasic_01 item type, so the same type's pool tag
        // returns them.
        foreach (GameObject go in rewardItems)
        {
            ItemType chestBasic = ItemType.ChestBasic_01;
            ReturnItemToPool(chestBasic, go);
        }
        rewardItems.Clear();

        buttonClose.SetActive(false);
        safeZone.SetActive(false);
        titleText.gameObject.SetActive(false);
        titleText.text = "";
        playerLevelText.gameObject.SetActive(false);
        playerLevelText.text = "";
        experienceText.gameObject.SetActive(false);
        experienceText.text = "";
        mainText.gameObject.SetActive(false);
        mainText.text = "";
        rewardText.gameObject.SetActive(false);
        rewardText.text = "";
        backButtonAnimationRunner.gameObject.transform.parent.gameObject.SetActive(false);
        playerLevelPopup.gameObject.SetActive(false);
        genericPopup.gameObject.SetActive(false);
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            genericPopup.HandleManualEvent("Hide");
        }
        else
        {
            genericPopup.HandleManualEvent("Disappear");
        }
        // The level popup's Disappear on the Default track plays for both immediate and animated
        // hides.
        playerLevelPopupAnimationRunner.HandleManualEvent("Disappear", "Default");
    }

    private void AnimationEndEvent(Spine.TrackEntry trackEntry)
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
        menuState = (PlayerLevelPopupMenuState) state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    private GameObject GetItemFromPool(ItemType itemType, GameObject parent)
    {
        // The item definition gives the pool tag for fetching and the level number used as the
        // skin name.
        ItemDefinition def = ItemDefinitions.Get(itemType);
        string poolTag = def.poolTag;

        GameObject go = GameObjectPoolManager.singleton.GetFromPool(poolTag);
        go.transform.SetParent(parent.transform);
        // Position and scale are reset because a pooled object keeps whatever transform it had
        // before; the skin is then set to the level number as text, so level 1 gives skin name 1.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        SpineHandler spineHandler = go.GetComponent<SpineHandler>();
        spineHandler.ChangeSkin(def.levelNumber.ToString());
        return go;
    }

    private void ReturnItemToPool(ItemType itemType, GameObject gameObject)
    {
        ItemDefinition def = ItemDefinitions.Get(itemType);
        string poolTag = def.poolTag;
        GameObjectPoolManager.singleton.ReturnToPool(poolTag, gameObject);
    }

    public void CloseMenuWithoutActionButton()
    {
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");
            return;
        }
        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void PositiveActionButton()
    {
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");
            return;
        }

        // Only a state that allowed level-up gets past here; otherwise the press does nothing and
        // the popup stays open.
        if (canBeCompleted)
        {
            //Update main text gameobjects
            int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();
            playerLevelText.gameObject.SetActive(true);
            playerLevelText.text = string.Format("{0}", playerLevel);

            // Values now come from player data and PlayerLevelProgression rather than menuState,
            // and experience is a long; the float cast keeps the bar ratio fractional.
            long currentExperience = PlayerDataManager.wallet.GetAmountOfExperience();
            int maxExperience = PlayerLevelProgression.GetExperienceRequiredToLevelUp(playerLevel);

            experienceText.gameObject.SetActive(true);
            experienceText.text = string.Format("{0}/{1}", currentExperience, maxExperience);

            float percentageDone = (float) currentExperience/maxExperience;
            playerLevelPopupAnimationRunner.SetAnimationToRelativePosition("ProgressBar", "ProgressBar", percentageDone);
            // The texts switch to the cannot-level-up set and canBeCompleted clears, so a second
            // press is ignored.
            titleText.text = LocMan.Get("PlayerLevel_Title_CanNotLevelUp");
            mainText.text = LocMan.Get("PlayerLevel_CanNotLevelUp");
            backButtonAnimationRunner.HandleManualEvent("Disable");
            buttonLabelText.text = LocMan.Get("PlayerLevel_Button_CanNotLevelUp");
            canBeCompleted = false;

            // The popup is not closed here; the reward claim plays on the Reward track while it
            // stays open.
            playerLevelPopupAnimationRunner.HandleManualEvent("RewardClaim", "Reward");

            // Hotspots visible for this level are rechecked for unlocking before the Director is
            // notified.
            HotspotController.singleton.RecheckIfVisibleHotspotsCanBeUnlocked(playerLevel);
            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }

}
