/*
 * Demo menu screen driven by MenuController through IMenuSection. ShowMenu and HideMenu play or
 * fast-forward the background Spine transition and switch the back button and topic text at once.
 * When a played transition finishes, the completion handler registered in Start reports
 * MenuController.MenuTransitionCompleted. Fast-forwarded transitions set no flag and so are not
 * reported from here, and the section keeps no menu state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class DemoMenuSection : MonoBehaviour, IMenuSection
{
    public SpineHandler bgSpine;
    public SpineHandler backButton;
    public GameObject   topicText;

    // Set while a played (not fast-tracked) show or hide runs; only its end ends the transition.
    private bool transitionPlaying;

    public string GetMenuTag()
    {
        return MenuTags.demoMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        bgSpine.RegisterForCompleteEvent(AnimationCompleteEvent);
    }

    private void AnimationCompleteEvent(Spine.TrackEntry trackEntry)
    {
        // Completion events for other animations, or for fast-forwarded transitions, are ignored;
        // clearing the flag first means each played transition is reported once.
        if (transitionPlaying && (trackEntry.Animation.Name == "TransitionIn" || trackEntry.Animation.Name == "TransitionOut"))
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
            bgSpine.FastTrackAnimationToTheEnd("TransitionIn");
            backButton.gameObject.SetActive(true);
            topicText.gameObject.SetActive(true);
        }
        else
        {
            bgSpine.PlayAnimationOnce("TransitionIn");
            transitionPlaying = true;
            backButton.gameObject.SetActive(true);
            topicText.gameObject.SetActive(true);
        }
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            bgSpine.FastTrackAnimationToTheEnd("TransitionOut");
            // The back button and text disappear right away, not at the end of the out animation.
            backButton.gameObject.SetActive(false);
            topicText.gameObject.SetActive(false);
        }
        else
        {
            bgSpine.PlayAnimationOnce("TransitionOut");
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
