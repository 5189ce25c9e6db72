/*
 * One dialog character's view: it faces left or right by its side, shows a mood, and is drawn
 * only while it takes part in the dialog. GenericDialogRunner moves it onto its side's bone.
 */
using UnityEngine;

public class DialogueCharacter : MonoBehaviour
{
    public AnimationRunner animationRunner;

    private void Start()
    {
        DisableRendering();
    }

    public void SetLeft()
    {
        animationRunner.HandleManualEvent("FaceRight", "Side");
    }

    public void SetRight()
    {
        animationRunner.HandleManualEvent("FaceLeft", "Side");
    }

    public void DisableRendering()
    {
        animationRunner.GetComponent<SpineHandler>().DisableRendering();
    }

    public void EnableRendering()
    {
        animationRunner.GetComponent<SpineHandler>().EnableRendering();
    }

    public void ChangeState(DialogCharacterState state)
    {
        animationRunner.HandleManualEvent(state.ToString(), "Default");
    }
}
