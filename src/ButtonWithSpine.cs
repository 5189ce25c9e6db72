/*
 * Turns a UI object into a tappable button. On press it plays a "Tapped" animation, through
 * AnimationRunner when that component is present and otherwise through SpineHandler. On click it
 * plays the click sound and invokes the actions set in the Inspector, and both components are
 * looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Scripting;

public class ButtonWithSpine : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler
{
    public Button.ButtonClickedEvent onClickActions;

    private static readonly string tapAnimationName = "Tapped";
    private SpineHandler           spineHandler;
    private AnimationRunner        animationRunner;

    // Start is called before the first frame update
    void Start()
    {
        spineHandler    = GetComponent<SpineHandler>();
        animationRunner = GetComponent<AnimationRunner>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Clicked: " + eventData.pointerCurrentRaycast.gameObject.name);

        // Unity raises the click after the release on the same object, so the sound and actions
        // follow the press animation.
        AudioPlayback.singleton.PlayOneShot(AudioTags.SfxButtonClick01);
        onClickActions?.Invoke();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Mouse/touch Down: " + eventData.pointerCurrentRaycast.gameObject.name);

        // AnimationRunner wins when both components exist; with neither, the press shows no
        // animation.
        if (animationRunner != null)
        {
            animationRunner.HandleManualEvent(tapAnimationName);
        }
        else if (spineHandler != null)
        {
            spineHandler.PlayAnimationOnce(tapAnimationName);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("Mouse/touch Up");
    }
}
