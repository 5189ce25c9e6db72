/*
 * The title bar over the map and the board: coins, diamonds, experience towards the next level and
 * the level, kept current from the wallet and the saved progress. Its level button opens the player
 * level popup, and merge-goal rewards fly into it.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class TitleBarController : MonoBehaviour
{
    public static TitleBarController singleton;

    public TextMeshProUGUI coinsText;
    public TextMeshProUGUI diamondsText;
    public TextMeshProUGUI experienceText;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI flyingRewardText;

    private (long coins, long diamonds, long experience, int level) shown = (-1, -1, -1, -1);

    private void Awake()
    {
        singleton = this;
    }

    private void Start()
    {
        flyingRewardText.gameObject.SetActive(false);
    }

    private void Update()
    {
        var wallet = PlayerDataManager.wallet;
        var now = (wallet.GetAmountOfCoins(), wallet.GetAmountOfDiamonds(), wallet.GetAmountOfExperience(),
            PlayerDataManager.progressState.GetCurrentPlayerLevel());
        if (now == shown)
        {
            return;
        }

        shown = now;
        coinsText.text = $"{now.Item1} {Currencies.Coins}";
        diamondsText.text = $"{now.Item2} {Currencies.Diamonds}";
        experienceText.text = $"{now.Item3}/{PlayerLevelProgression.GetExperienceRequiredToLevelUp(now.Item4)} {Currencies.Experience}";
        levelText.text = string.Format(LocMan.Get("ItemLevel"), now.Item4);
    }

    /// <summary>
    /// Adds the reward to the wallet and shows it fly from where it was won to its counter.
    /// </summary>
    public void FlyCurrency(Currencies currency, ItemType itemType, Vector3 worldOrigin, int amount)
    {
        PlayerDataManager.wallet.AddCurrency((currency, amount));

        var counter = currency == Currencies.Coins ? coinsText : currency == Currencies.Diamonds ? diamondsText : experienceText;
        flyingRewardText.gameObject.SetActive(true);
        flyingRewardText.text = $"+{amount} {currency}";
        flyingRewardText.transform.position = worldOrigin;
        flyingRewardText.transform.DOMove(counter.transform.position, 0.75f).OnComplete(() =>
        {
            flyingRewardText.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Shows the player level popup. Once the experience reaches the next level's requirement the
    /// popup offers the level up: the level rises and its reward chest goes onto the board.
    /// </summary>
    public void OpenPlayerLevelPopup()
    {
        if (MenuController.isMenuTransitionHappening)
        {
            return;
        }

        int level = PlayerDataManager.progressState.GetCurrentPlayerLevel();
        long experience = PlayerDataManager.wallet.GetAmountOfExperience();
        int required = PlayerLevelProgression.GetExperienceRequiredToLevelUp(level);
        bool canLevelUp = experience >= required;

        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);
        MenuController.singleton.ShowPlayerLevelPopupMenu(canLevelUp ? PlayerLevelUpState.CanLevelUp : PlayerLevelUpState.CanNotLevelUp,
            level, (int)experience, required);

        if (canLevelUp)
        {
            PlayerDataManager.progressState.SetCurrentPlayerLevel(level + 1);
            var board = UnityBoardController.singleton.GetCurrentMergeBoard();
            var emptySlot = board.FindFirstEmptySlot();
            if (emptySlot != Coordinate.Invalid)
            {
                board.SetItemAtPosition(emptySlot, ItemFactory.CreateItem(ItemType.ChestBasic_01,
                    Timer.GetCurrentTimeInUnixMilliseconds(), ItemVisibility.Visible, false));
            }
        }
    }
}
