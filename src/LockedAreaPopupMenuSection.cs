/*
 * Drives the locked-area popup. MenuController hands it a LockedAreaPopupMenuState through
 * SetMenuState and then calls ShowMenu, which fills the texts from the stored player level and
 * starts the Show or Appear animation. HideMenu only starts the Hide or Disappear animation. The
 * Spine end callback registered in Start clears the elements and reports the finished transition
 * to MenuController once Disappear ends, or just reports it after Appear. Closing goes back
 * through MenuController's stack and is refused while a transition is still marked as running.
 */
using UnityEngine;
using Spine;
using TMPro;

public class LockedAreaPopupMenuSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner      genericPopup;
    public SpineHandler         lockedAreaPopup;
    public AnimationRunner      lockedAreaPopupAnimationRunner;
    public TextMeshProUGUI      titleText;
    public TextMeshProUGUI      mainText;
    public TextMeshProUGUI      collectExperienceText;
    public GameObject           buttonClose;
    public GameObject           safeZone;
    public TextMeshProUGUI      playerLevelText;
    
    /// <summary>
    /// Set by SetMenuState before ShowMenu runs; ShowMenu reads playerLevel from it, so ShowMenu
    /// needs a state to be set first.
    /// </summary>
    LockedAreaPopupMenuState    menuState;

    public string GetMenuTag()
    {
        return MenuTags.lockedAreaPopupMenuTag;
    }

    void Start()
    {
        // Only the generic popup's Spine end events are listened to, and AnimationEndEvent uses
        // them to finish transitions and clean up.
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);

        // Starts with every element inactive and every text empty, so nothing shows until
        // ShowMenu.
        ClearAndHideAllElements();
    }

    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        lockedAreaPopup.gameObject.SetActive(true);

        int playerLevel = menuState.playerLevel;

        titleText.gameObject.SetActive(true);
        // The level is part of the localization key, e.g. level 7 looks up LockedArea_Title_Area7.
        titleText.text = LocMan.Get(string.Format("LockedArea_Title_Area{0}" , playerLevel) );
        playerLevelText.gameObject.SetActive(true);
        playerLevelText.text = string.Format("{0}", playerLevel); 

        mainText.gameObject.SetActive(true);
        mainText.text = LocMan.Get("LockedArea_UnlocksAt");

        collectExperienceText.gameObject.SetActive(true);
        collectExperienceText.text = LocMan.Get("LockedArea_CollectExperienceToLevelUp");

        buttonClose.SetActive(true);
        
        safeZone.SetActive(true);

        // Show is the immediate variant and Appear the animated one; AnimationEndEvent matches
        // only Appear and Disappear by name.
        if (showImmediately)
        {
            genericPopup.HandleManualEvent("Show");
        }
        else
        {
            genericPopup.HandleManualEvent("Appear");
        }

        // The locked-area art animates next to the generic frame, but only the frame's end events
        // are handled.
        lockedAreaPopupAnimationRunner.HandleManualEvent("Appear","Default");

        // A missing Director is tolerated so the popup also works in test scenes.
        if(Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        } else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();        
        }   
    }

    /// <summary>
    /// Puts the popup back in the state Start leaves it in. It is called from Start and after
    /// Disappear ends, so texts are emptied before the next ShowMenu refills them.
    /// </summary>
    public void ClearAndHideAllElements()
    {
        buttonClose.SetActive(false);
        safeZone.SetActive(false);
        titleText.gameObject.SetActive(false);
        titleText.text = "";
        playerLevelText.gameObject.SetActive(false);
        playerLevelText.text ="";
        mainText.gameObject.SetActive(false);
        mainText.text = "";
        collectExperienceText.gameObject.SetActive(false);
        collectExperienceText.text = "";

        lockedAreaPopup.gameObject.SetActive(false);

        genericPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only starts animations; the elements stay active until the Disappear end event reaches
    /// AnimationEndEvent.
    /// </summary>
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

        lockedAreaPopupAnimationRunner.HandleManualEvent("Disappear", "Default");
    }

    /// <summary>
    /// After Disappear it first clears the elements and then lifts MenuController's transition
    /// flag. After Appear it only lifts the flag. Any other animation name is ignored.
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
        // Hard cast: a state of any other type throws InvalidCastException, while null is stored
        // as is.
        menuState = (LockedAreaPopupMenuState)state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    /// <summary>
    /// A click while MenuController's static transition flag is set is logged and dropped, so a
    /// click during an animation cannot pop a second menu.
    /// </summary>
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


    /// <summary>
    /// MenuController calls this when the blocking layer behind the popup gets input; it behaves
    /// exactly like the close button.
    /// </summary>
    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }

}
