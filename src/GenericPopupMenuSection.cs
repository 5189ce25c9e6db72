/*
 * Generic popup screen driven by MenuController through IMenuSection. ShowMenu and HideMenu play
 * GenericPopupAppear or GenericPopupDisappear on the background Spine, or fast-forward them when
 * asked to act immediately, and switch the back button and topic text at once. Only played
 * transitions are reported to MenuController, when their completion event arrives, and the section
 * keeps no menu state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class GenericPopupMenuSection : MonoBehaviour, IMenuSection
{
    public SpineHandler bgSpine;
    public SpineHandler backButton;
    public GameObject   topicText;

    private static readonly string showAnimationName = "GenericPopupAppear";
    private static readonly string hideAnimationName = "GenericPopupDisappear";

    // Set while a played (not fast-tracked) show or hide runs; only its end ends the transition.
    private bool transitionPlaying;

    public string GetMenuTag()
    {
        return MenuTags.genericPopupMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        bgSpine.RegisterForCompleteEvent(AnimationCompleteEvent);
    }

    private void AnimationCompleteEvent(Spine.TrackEntry trackEntry)
    {
        // The flag filters out completions of unrelated animations and of fast-forwarded
        // transitions. It is cleared before reporting, so each played transition is reported once.
        if (transitionPlaying && (trackEntry.Animation.Name == showAnimationName || trackEntry.Animation.Name == hideAnimationName))
        {
            transitionPlaying = false;
            MenuController.MenuTransitionCompleted();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        if (showImmediately)
        {
            // No flag is set here, so AnimationCompleteEvent reports nothing for an immediate
            // show.
            bgSpine.FastTrackAnimationToTheEnd(showAnimationName);
            backButton.gameObject.SetActive(true);
            topicText.gameObject.SetActive(true);
        }
        else
        {
            bgSpine.PlayAnimationOnce(showAnimationName);
            transitionPlaying = true;
            backButton.gameObject.SetActive(true);
            topicText.gameObject.SetActive(true);
        }
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            bgSpine.FastTrackAnimationToTheEnd(hideAnimationName);
            // The back button and text go away at the start of the hide, before the animation
            // ends.
            backButton.gameObject.SetActive(false);
            topicText.gameObject.SetActive(false);
        }
        else
        {
            bgSpine.PlayAnimationOnce(hideAnimationName);
            transitionPlaying = true;
            backButton.gameObject.SetActive(false);
            topicText.gameObject.SetActive(false);
        }
    }

    public void SetMenuState(IMenuState state)
    {
    }

    public IMenuState GetMenuState()
    {
        return null;
    }

    public void CloseMenuButton()
    {
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void NegativeActionDone()
    {
        CloseMenuButton();
    }
}
