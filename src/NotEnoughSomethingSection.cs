/*
 * Runs the popup that tells the player a currency amount is missing. A menu state set through
 * SetMenuState supplies the currency and amount that ShowMenu formats into the description.
 * ShowMenu and HideMenu start Spine animations on the shared popup, and AnimationEndEvent finishes
 * each animated transition by reporting to MenuController and, after Disappear, hiding every
 * element.
 */
using TMPro;
using UnityEngine;

public class NotEnoughSomethingSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner genericPopup;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI buttonShopLabelText;
    public AnimationRunner positiveButtonAnimationRunner;
    public GameObject safeZone;
    public GameObject buttonShop;
    public GameObject buttonClose;

    /// <summary>
    /// Set by SetMenuState and read by ShowMenu, so a state must be set before the menu is shown.
    /// </summary>
    private NotEnoughSomethingState menuState;

    // Start is called before the first frame update
    void Start()
    {
        // Subscribing here lets AnimationEndEvent see the popup's animation ends; hiding all
        // elements then leaves the popup closed until ShowMenu.
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);
        positiveButtonAnimationRunner.HandleManualEvent("Enable");

        ClearAndHideAllElements();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public string GetMenuTag()
    {
        return MenuTags.notEnoughSomethingPopupMenuTag;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    public void SetMenuState(IMenuState state)
    {
        // The cast throws InvalidCastException for any other IMenuState type.
        menuState = (NotEnoughSomethingState)state;
    }

    public void ShowMenu(bool showImmediately)
    {
        // With "Appear" the description is enabled once the animation ends; "Show" has no such
        // end, so it is enabled at once.
        genericPopup.gameObject.SetActive(true);
        titleText.gameObject.SetActive(true);
        safeZone.SetActive(true);
        buttonShop.SetActive(true);
        buttonClose.SetActive(true);

        // The amount and the currency's enum name fill the two placeholders, so an amount of 50
        // reads You are missing 50 followed by the currency name.
        descriptionText.text = string.Format("You are missing {0} {1}, do you want to buy them from shop?", menuState.missing.amount, menuState.missing.currency);
        buttonShopLabelText.text = "Shop";

        //Show menu
        if (showImmediately)
        {
            genericPopup.HandleManualEvent("Show");
            descriptionText.gameObject.SetActive(true);
        }
        else
        {
            genericPopup.HandleManualEvent("Appear");
        }
    }

    public void ClearAndHideAllElements()
    {
        genericPopup.gameObject.SetActive(false);
        titleText.gameObject.SetActive(false);
        descriptionText.gameObject.SetActive(false);
        safeZone.SetActive(false);
        buttonShop.SetActive(false);
        buttonClose.SetActive(false);
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            // Only the ends of Appear and Disappear are handled, so after Hide the elements stay
            // active and MenuController is not notified here.
            genericPopup.HandleManualEvent("Hide");
        }
        else
        {
            genericPopup.HandleManualEvent("Disappear");
        }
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
            descriptionText.gameObject.SetActive(true);
        }
    }

    public void CloseMenuWithoutActionButton()
    {
        // Clicks during a menu transition are logged and ignored, so the menu stack is not popped
        // mid-animation.
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");
            return;
        }
        // The click sound plays only if an AudioPlayback instance exists.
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

        // This path only pops the menu, without the click sound.
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }
}
