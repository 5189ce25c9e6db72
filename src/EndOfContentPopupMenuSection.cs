/*
 * Popup shown when there is nothing left to do, built from a generic popup frame and its own Spine
 * content. ShowMenu activates every element, fills the title and text from LocMan and starts the
 * frame's opening animation; HideMenu starts the closing one. The end handler registered in Start
 * on the frame's SpineHandler finishes each transition. After the disappear animation it clears
 * and deactivates everything, and after appear it only reports completion to MenuController.
 */
using Spine;
using TMPro;
using UnityEngine;

public class EndOfContentPopupMenuSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner  genericPopup;
    public SpineHandler     endOfContentPopup;
    public AnimationRunner  endOfContentPopupAnimationRunner;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI mainText;
    public GameObject buttonClose;
    public GameObject safeZone;

    private EndOfContentPopupMenuState menuState;

    public string GetMenuTag()
    {
        return MenuTags.endOfContentPopupMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);
        // Starts hidden with empty texts until ShowMenu is called.
        ClearAndHideAllElements();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        endOfContentPopup.gameObject.SetActive(true);

        titleText.gameObject.SetActive(true);
        titleText.text = LocMan.Get("EndOfContent_Title");

        mainText.gameObject.SetActive(true);
        mainText.text = LocMan.Get("EndOfContent_Description");

        buttonClose.SetActive(true);
        safeZone.SetActive(true);

        // Immediate shows use the show animation, which AnimationEndEvent does not match, so only
        // the animated appear reports a finished transition from here.
        if (showImmediately)
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.showAnimationName);
        }
        else
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.appearAnimationName);
        }

        // The content runner plays appear whichever way showImmediately is set.
        endOfContentPopupAnimationRunner.HandleManualEvent(GenericPopupAnimations.appearAnimationName, "Default");

        // This is because this popup appears when there is nothing to do (vs all other popups, which pouts up because something has been taped).
        if (Director.singleton == null)
        {
            Debug.LogWarning(
                "Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        }
        else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }
    }

    /// <summary>
    /// Also called from AnimationEndEvent after disappear, so an animated hide leaves the popup
    /// inactive and its texts empty.
    /// </summary>
    public void ClearAndHideAllElements()
    {
        buttonClose.SetActive(false);
        safeZone.SetActive(false);

        titleText.gameObject.SetActive(false);
        titleText.text = "";

        mainText.gameObject.SetActive(false);
        mainText.text = "";

        endOfContentPopup.gameObject.SetActive(false);
        genericPopup.gameObject.SetActive(false);
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            // The hide animation is not matched in AnimationEndEvent, so an immediate hide does
            // not trigger that handler's cleanup or completion report.
            genericPopup.HandleManualEvent(GenericPopupAnimations.hideAnimationName);
        }
        else
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.disappearAnimationName);
        }

        endOfContentPopupAnimationRunner.HandleManualEvent(GenericPopupAnimations.disappearAnimationName,
            "Default");
    }

    void AnimationEndEvent(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == GenericPopupAnimations.disappearAnimationName)
        {
            ClearAndHideAllElements();
            MenuController.MenuTransitionCompleted();
            return;
        }
        if (trackEntry.Animation.Name == GenericPopupAnimations.appearAnimationName)
        {
            MenuController.MenuTransitionCompleted();
        }
    }

    public void SetMenuState(IMenuState state)
    {
        // Throws InvalidCastException for any other IMenuState type.
        menuState = (EndOfContentPopupMenuState)state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    public void CloseMenuWithoutActionButton()
    {
        // Clicks during a running transition are logged and dropped, so the menu is not popped
        // mid-animation.
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");

            return;
        }

        // The click sound is skipped when no AudioPlayback exists.
        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }
}
