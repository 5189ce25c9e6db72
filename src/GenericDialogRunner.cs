/*
 * Runs a two-sided dialog layout by sending the same named manual event to a front and a back
 * animation runner, so the two stay in step. Start builds the lookup tables that every later call
 * depends on, so Start must run before any public method is called. Each side remembers which
 * character it shows. Swapping a character hides the old one, shows the new one pinned to a slot
 * bone, and sets its localized name. Bubble text can be applied at once or held until the front
 * skeleton fires a text event. The skip button's chosen state is stored so that layout events can
 * restore it.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;

public class GenericDialogRunner : MonoBehaviour, IDialogueRunner
{
	private static readonly string transitionInEvent = "TransitionIn";
	private static readonly string transitionOutEvent = "TransitionOut";

	public DialogueCharacter maddieDialogueCharacter;
	public DialogueCharacter grandmaDialogueCharacter;
	public DialogueCharacter roddyDialogueCharacter;
	/// <summary>
	/// A character is recorded on at most one side: moving it to one side clears the other side's
	/// record.
	/// </summary>
	private DialogCharacterType leftCharacterType = DialogCharacterType.None;
	private DialogCharacterType rightCharacterType = DialogCharacterType.None;
	/// <summary>
	/// Built in Start, with only the three named characters as keys.
	/// </summary>
	private Dictionary<DialogCharacterType, DialogueCharacter> characterToAnimationRunner;
	/// <summary>
	/// Routes each layout event to the track it plays on; an event not listed here throws
	/// KeyNotFoundException in HandleDialogLayoutEvent.
	/// </summary>
	private Dictionary<DialogLayoutEvent, string> dialogLayoutEventToTrack;

	public TextMeshProUGUI leftSideNameText;
	public TextMeshProUGUI rightSideNameText;
	public TextMeshProUGUI bubbleText;
	public TextMeshProUGUI skipText;
	
	public AnimationRunner dialogueAnimationRunnerFront;
	public AnimationRunner dialogueAnimationRunnerBack;
	
	public GenericDialogSlotsAndBones genericDialogSlotsAndBones;

	private SkeletonGraphic textEventSkeletonGraphic;
	private SkeletonAnimation textEventSkeletonAnimation;
	/// <summary>
	/// Text waiting for the next TextDialogNew event.
	/// </summary>
	private string nextSpeechBubbleText;

	private const string defaultTrack = "Default";
	private const string skipTrack = "Skip";
	private const string leftCharacterAppearTrack = "LeftCharacterAppearance";
	private const string leftCharacterTrack = "LeftCharacter";
	private const string rightCharacterAppearTrack = "RightCharacterAppearance";
	private const string rightCharacterTrack = "RightCharacter";
	private const string speechBubbleTrack = "SpeechBubble";

	/// <summary>
	/// The last chosen skip state, reapplied after every layout event.
	/// </summary>
	private DialogSkipButtonState skipButtonState;

	// Start is called before the first frame update
	void Start()
	{
	    characterToAnimationRunner = new Dictionary<DialogCharacterType, DialogueCharacter>
	    {
		    { DialogCharacterType.Maddie, maddieDialogueCharacter },
		    { DialogCharacterType.Grandma, grandmaDialogueCharacter },
		    { DialogCharacterType.Roddy, roddyDialogueCharacter }
	    };
	    
	    dialogLayoutEventToTrack = new Dictionary<DialogLayoutEvent, string>
	    {
		    { DialogLayoutEvent.LeftCharacterAppear, leftCharacterAppearTrack },
		    { DialogLayoutEvent.LeftCharacterAppearListening, leftCharacterAppearTrack },
		    { DialogLayoutEvent.LeftCharacterAppearSpeaking, leftCharacterAppearTrack },
		    { DialogLayoutEvent.LeftCharacterDisappear, leftCharacterAppearTrack },
		    { DialogLayoutEvent.LeftCharacterListening, leftCharacterTrack },
		    { DialogLayoutEvent.LeftCharacterSpeaking, leftCharacterTrack },
		    { DialogLayoutEvent.RightCharacterAppear, rightCharacterAppearTrack },
		    { DialogLayoutEvent.RightCharacterAppearListening, rightCharacterAppearTrack },
		    { DialogLayoutEvent.RightCharacterAppearSpeaking, rightCharacterAppearTrack },
		    { DialogLayoutEvent.RightCharacterDisappear, rightCharacterAppearTrack },
		    { DialogLayoutEvent.RightCharacterListening, rightCharacterTrack },
		    { DialogLayoutEvent.RightCharacterSpeaking, rightCharacterTrack },
		    { DialogLayoutEvent.SpeechBubbleAppearLeft, speechBubbleTrack },
		    { DialogLayoutEvent.SpeechBubbleAppearRight, speechBubbleTrack },
		    { DialogLayoutEvent.SpeechBubbleDisappearLeft, speechBubbleTrack },
		    { DialogLayoutEvent.SpeechBubbleDisappearRight, speechBubbleTrack },
		    { DialogLayoutEvent.SpeechBubbleNext, speechBubbleTrack },
	    };
	    
	    // Both component kinds are checked, so the text event hook works whether the front runner
	    // uses a UI graphic or a world-space skeleton.
	    textEventSkeletonAnimation = dialogueAnimationRunnerFront.GetComponent<SkeletonAnimation>();
	    textEventSkeletonGraphic = dialogueAnimationRunnerFront.GetComponent<SkeletonGraphic>();
	    if (textEventSkeletonAnimation != null)
	    {
		    textEventSkeletonAnimation.AnimationState.Event += HandleAnimationEvent;
	    }

	    if (textEventSkeletonGraphic != null)
	    {
		    textEventSkeletonGraphic.AnimationState.Event += HandleAnimationEvent;
	    }

	    skipText.text = LocMan.Get("DialogText_Skip");
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void ShowDialog()
    {
	    // Front and back always receive the same event on the same track.
	    dialogueAnimationRunnerFront.HandleManualEvent(transitionInEvent, defaultTrack);
	    dialogueAnimationRunnerBack.HandleManualEvent(transitionInEvent, defaultTrack);
	    ShowSkipButtonDefault();
    }

    public void HideDialog()
    {
	    dialogueAnimationRunnerFront.HandleManualEvent(transitionOutEvent, defaultTrack);
	    dialogueAnimationRunnerBack.HandleManualEvent(transitionOutEvent, defaultTrack);
    }

    /// <summary>
    /// Both runners must report looping or no animation, so callers can poll this before sending
    /// the next event.
    /// </summary>
    public bool ReadyForNextEvent()
    {
	    return dialogueAnimationRunnerBack.StateLoopingOrNoAnimation() && dialogueAnimationRunnerFront.StateLoopingOrNoAnimation();
    }

    public void HandleDialogLayoutEvent(DialogLayoutEvent handleEvent)
    {
	    // The enum name is the event name, for example LeftCharacterSpeaking is sent as
	    // "LeftCharacterSpeaking" on the LeftCharacter track.
	    dialogueAnimationRunnerFront.HandleManualEvent(handleEvent.ToString(), dialogLayoutEventToTrack[handleEvent]);
	    dialogueAnimationRunnerBack.HandleManualEvent(handleEvent.ToString(), dialogLayoutEventToTrack[handleEvent]);
	    // A hidden skip button stays hidden, while a highlighted one drops back to default.
	    ReturnSkipButtonToWantedState();
    }

    /// <summary>
    /// wantedCharacter must be one of the three named characters, because the lookup at SetLeft has
    /// no entry for None.
    /// </summary>
    public void ChangeLeftCharacterIfNeeded(DialogCharacterType wantedCharacter)
    {
	    if (leftCharacterType == wantedCharacter)
	    {
		    return;
	    }
		// Example: Maddie on the right and Grandma on the left, then ChangeLeft(Maddie) clears the
		// right record, hides Grandma, and moves Maddie to the left bone.
		if (rightCharacterType == wantedCharacter)
	    {
		    rightCharacterType = DialogCharacterType.None;
	    }

	    ChangeCharacter(leftCharacterType, wantedCharacter, genericDialogSlotsAndBones.leftCharacterSlot);
	    characterToAnimationRunner[wantedCharacter].SetLeft();
	    leftSideNameText.text = LocMan.Get(wantedCharacter);
	    leftCharacterType = wantedCharacter;
    }
    
    /// <summary>
    /// Mirror of the left-side method, with the same precondition on wantedCharacter.
    /// </summary>
    public void ChangeRightCharacterIfNeeded(DialogCharacterType wantedCharacter)
    {
	    if (rightCharacterType == wantedCharacter)
	    {
		    return;
	    }
		if (leftCharacterType == wantedCharacter)
	    {
		    leftCharacterType = DialogCharacterType.None;
	    }
	    
	    ChangeCharacter(rightCharacterType, wantedCharacter, genericDialogSlotsAndBones.rightCharacterSlot);
	    characterToAnimationRunner[wantedCharacter].SetRight();
	    rightSideNameText.text = LocMan.Get(wantedCharacter);
	    rightCharacterType = wantedCharacter;
    }
    
    /// <summary>
    /// A type missing from the lookup (None) is skipped, so an empty side is neither hidden nor
    /// shown. The wanted character's object must carry a BoneFollowerGraphic.
    /// </summary>
    private void ChangeCharacter(DialogCharacterType currentCharacterType, DialogCharacterType wantedCharacter, string boneToFollow)
    {
	    if (characterToAnimationRunner.ContainsKey(currentCharacterType)) {
		    characterToAnimationRunner[currentCharacterType].DisableRendering();
	    }
	    
	    if (characterToAnimationRunner.ContainsKey(wantedCharacter))
	    {
		    characterToAnimationRunner[wantedCharacter].EnableRendering();
		    characterToAnimationRunner[wantedCharacter].transform.GetComponent<BoneFollowerGraphic>().SetBone(boneToFollow);
	    }
    }
    
    /// <summary>
    /// The side must hold a character, since ChangeCharacterState looks up the current type and
    /// None has no entry.
    /// </summary>
    public void ChangeLeftCharacterState(DialogCharacterState state)
    {
	    if (state == DialogCharacterState.NoChange)
	    {
		    return;
	    }

	    ChangeCharacterState(leftCharacterType, state);
    }
    
    
    public void ChangeRightCharacterState(DialogCharacterState state)
    {
	    if (state == DialogCharacterState.NoChange)
	    {
		    return;
	    }

	    ChangeCharacterState(rightCharacterType, state);
    }

    private void ChangeCharacterState(DialogCharacterType characterType, DialogCharacterState state)
    {
	    characterToAnimationRunner[characterType].ChangeState(state);
    }
    
    /// <summary>
    /// Resets the label because HideSkipButton blanks it.
    /// </summary>
    public void ShowSkipButtonDefault()
    {
	    skipText.text = LocMan.Get("DialogText_Skip");
	    dialogueAnimationRunnerFront.HandleManualEvent("SkipDefault", skipTrack);
	    skipButtonState = DialogSkipButtonState.Visible;
    }

    private void ReturnSkipButtonToWantedState()
    {
	    if (skipButtonState != DialogSkipButtonState.Hidden)
	    {
		    ShowSkipButtonDefault();
	    }
    }

    /// <summary>
    /// Large lasts only until the next layout event resets it to Visible.
    /// </summary>
    public void ShowSkipButtonHighlight()
    {
	    dialogueAnimationRunnerFront.HandleManualEvent("SkipHighlight", skipTrack);
	    skipButtonState = DialogSkipButtonState.Large;
    }

    public void HideSkipButton()
    {
	    skipText.text = "";
	    dialogueAnimationRunnerFront.HandleManualEvent("SkipHide", skipTrack);
	    skipButtonState = DialogSkipButtonState.Hidden;
    }

    public DialogSkipButtonState GetSkipButtonState()
    {
	    return skipButtonState;
    }

    /// <summary>
    /// Applies the text at once, bypassing the animation-timed path.
    /// </summary>
    public void SetSpeechBubbleText(string text)
    {
	    bubbleText.text = text;
    }
    
    /// <summary>
    /// The text is shown only when the front skeleton fires TextDialogNew, so it appears in time
    /// with the bubble animation. A second call before that event overwrites the first.
    /// </summary>
    public void SetSpeechBubbleTextInAnimationEvent(string text)
    {
	    nextSpeechBubbleText = text;
    }

    /// <summary>
    /// Called for every Spine event on the front skeleton; names other than TextDialogNew are
    /// ignored.
    /// </summary>
    void HandleAnimationEvent(TrackEntry trackEntry, Event spineEvent)
    {
	    if (spineEvent.Data.Name == "TextDialogNew")
	    {
		    bubbleText.text = nextSpeechBubbleText;
		    // A later TextDialogNew with no new text set shows an empty bubble.
		    nextSpeechBubbleText = string.Empty;
	    }
    }
}
