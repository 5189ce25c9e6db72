/*
 * A button with an icon and a label that can be disabled.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IconLabelButton : MonoBehaviour
{
    public TextMeshProUGUI label;
    public AnimationRunner animationRunner;

    public void SetLabelText(string text)
    {
        label.text = text;
    }

    public void SetEnabled(bool enabled)
    {
        var button = GetComponent<Button>();
        if (button != null)
        {
            button.interactable = enabled;
        }
        animationRunner.HandleManualEvent(enabled ? "Enable" : "Disable");
    }
}
