/*
 * An on/off button of the settings popup; ToggleButtonType names what it switches. It shows its
 * state and animates in and out with the popup; the click itself is wired to the popup's handler.
 */
using TMPro;
using UnityEngine;

public class ToggleButton : MonoBehaviour
{
    public ToggleButtonType toggleButtonType;
    public AnimationRunner animationRunner;
    public TextMeshProUGUI label;

    private bool toggledOn;

    public void SetState(bool on)
    {
        toggledOn = on;
        animationRunner.HandleManualEvent(on ? "On" : "Off", "State");
        label.text = $"{toggleButtonType}: {(on ? "On" : "Off")}";
    }

    public bool ToggledOn()
    {
        return toggledOn;
    }

    public void Appear()
    {
        animationRunner.HandleManualEvent("Appear", "Default");
    }

    public void Disappear()
    {
        animationRunner.HandleManualEvent("Disappear", "Default");
    }
}
