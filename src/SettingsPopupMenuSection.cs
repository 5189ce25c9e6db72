/*
 * Runs the settings popup: ShowMenu fills the title and version text, sets the music and sound
 * effect toggles from AudioPlayback's current state, and plays the appear animations. The toggle
 * handlers flip a toggle and write its new state back to AudioPlayback. Animated hides end in
 * AnimationEndEvent, which hides every element and reports the finished transition to
 * MenuController.
 */
using System;
using TMPro;
using UnityEngine;

public class SettingsPopupMenuSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner genericPopup;
    public SpineHandler settingsPopup;
    public AnimationRunner settingsPopupAnimationRunner;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI versionText;
    public ToggleButton musicToggle;
    public ToggleButton soundEffectsToggle;
    public IconLabelButton privacyPolicyButton;
    public GameObject buttonClose;
    public GameObject safeZone;

    private SettingsPopupMenuState menuState;

    public string GetMenuTag()
    {
        return MenuTags.settingsPopupMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Subscribing here lets AnimationEndEvent receive the shared popup's animation ends;
        // hiding all elements then keeps the popup closed until ShowMenu.
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);
        ClearAndHideAllElements();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        settingsPopup.gameObject.SetActive(true);
        titleText.gameObject.SetActive(true);
        titleText.text = LocMan.Get("Settings_Title");

        musicToggle.gameObject.SetActive(true);
        // Each toggle gets its state before Appear, so it appears already showing the current
        // audio setting.
        musicToggle.SetState(AudioPlayback.singleton.GetMusicOn());
        musicToggle.Appear();

        soundEffectsToggle.gameObject.SetActive(true);
        soundEffectsToggle.SetState(AudioPlayback.singleton.GetSoundEffectsOn());
        soundEffectsToggle.Appear();

        privacyPolicyButton.gameObject.SetActive(true);
        privacyPolicyButton.SetLabelText(LocMan.Get("Settings_PrivacyPolicy"));
        privacyPolicyButton.SetEnabled(true);

        versionText.gameObject.SetActive(true);
        // Application.version is the application's version string from the player settings.
        versionText.text = "Version " + UnityEngine.Application.version;

        buttonClose.SetActive(true);
        safeZone.SetActive(true);

        if (showImmediately)
        {
            genericPopup.HandleManualEvent("Show");
        }
        else
        {
            genericPopup.HandleManualEvent("Appear");
        }
        settingsPopupAnimationRunner.HandleManualEvent("Appear", "Default");

        if (Director.singleton == null)
        {
            Debug.LogWarning("Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
            return;
        }
        Director.singleton.NotifyDirectorThatSomethingHasChanged();
    }

    public void ClearAndHideAllElements()
    {
        buttonClose.SetActive(false);
        safeZone.SetActive(false);
        titleText.gameObject.SetActive(false);
        titleText.text = "";
        versionText.gameObject.SetActive(false);
        versionText.text = "";
        musicToggle.gameObject.SetActive(false);
        soundEffectsToggle.gameObject.SetActive(false);
        privacyPolicyButton.gameObject.SetActive(false);
        settingsPopup.gameObject.SetActive(false);
        genericPopup.gameObject.SetActive(false);
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            genericPopup.HandleManualEvent("Hide");
        }
        else
        {
            // On an animated hide the toggles also play Disappear; an immediate hide skips their
            // animation.
            genericPopup.HandleManualEvent("Disappear");
            musicToggle.Disappear();
            soundEffectsToggle.Disappear();

        }
        // The settings popup's Disappear on the Default track plays for both kinds of hide.
        settingsPopupAnimationRunner.HandleManualEvent("Disappear", "Default");
    }

    private void AnimationEndEvent(Spine.TrackEntry trackEntry)
    {
        // Only the Disappear and Appear ends are handled; other animation ends, such as Hide,
        // leave the elements as they are.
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
        menuState = (SettingsPopupMenuState) state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    public void CloseMenuWithoutActionButton()
    {
        // Clicks during a menu transition are logged and ignored.
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");
            return;
        }
        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void ToggleSoundEffects()
    {
        // Flipping the toggle first and then reading it back keeps AudioPlayback equal to what the
        // toggle shows: on becomes off, and SetSoundEffectsOn(false) follows.
        soundEffectsToggle.SetState(!soundEffectsToggle.ToggledOn());
        AudioPlayback.singleton.SetSoundEffectsOn(soundEffectsToggle.ToggledOn());
    }

    public void ToggleMusic()
    {
        // Same order as for sound effects, applied to music.
        musicToggle.SetState(!musicToggle.ToggledOn());
        AudioPlayback.singleton.SetMusicOn(musicToggle.ToggledOn());
    }

    public void OpenPrivacyPolicy()
    {
        // Opens the privacy policy address in the platform's browser or handler through
        // Application.OpenURL.
        Application.OpenURL("https://studio.example/privacy-policy/");
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }

}
