/*
 * Popup listing every item of a merge chain. Start builds 16 frame objects once, each pinned to a
 * bone of the popup skeleton and paired with a separator slot. SetMenuState must supply the state
 * before ShowMenu, which shows one frame per chain item, places a pooled item object in each
 * discovered one and records it. When the disappear animation ends, ClearAndHideAllElements
 * returns the recorded objects to their pools and hides the frames, and then MenuController is
 * told the transition finished.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Vector2 = UnityEngine.Vector2;

public class ItemInfoPopupMenuSection : MonoBehaviour, IMenuSection
{
    public AnimationRunner           genericPopup;
    public SpineHandler              itemInfoPopup;
    public AnimationRunner           itemInfoPopupAnimationRunner;
    public TextMeshProUGUI           titleText;
    public TextMeshProUGUI           buttonLabelText;
    public AnimationRunner           backButtonAnimationRunner;
    public GameObject                buttonClose;
    public GameObject                safeZone;
    public GameObject                infoItemPrefab;
    
    /// <summary>
    /// Pairs each pooled item object with its pool tag so it can go back to the pool it came from;
    /// 20 is only the starting capacity.
    /// </summary>
    private List<(GameObject, string)> allocatedItems = new List<(GameObject, string)>(20);
    
    private ItemInfoPopupMenuState    menuState;
    /// <summary>
    /// Frames and separators share indexes: entry i follows bone Item{i+1}, and its separator is
    /// slot ItemSeparator{i+1}.
    /// </summary>
    private List<InfoItemFrame>       infoItemFrames;
    private List<Slot>                infoItemSeparators;

    public string GetMenuTag()
    {
        return MenuTags.itemInfoPopupMenuTag;
    }

    // Start is called before the first frame update
    void Start()
    {
        genericPopup.GetComponent<SpineHandler>().RegisterForEndEvent(AnimationEndEvent);

        Spine.Unity.SkeletonGraphic skeletonGraphic = itemInfoPopup.GetComponent<SkeletonGraphic>();
        
        // Fixed number of frames; ShowMenu clamps longer chains to it.
        int maxItems = 16;
        infoItemFrames = new List<InfoItemFrame>(maxItems);
        infoItemSeparators = new List<Slot>(maxItems);
        
        for (int i = 0; i < maxItems; i++)
        {
            GameObject        infoItem              = Instantiate(infoItemPrefab, this.transform);
            InfoItemFrame     infoItemFrame         = infoItem.GetComponent<InfoItemFrame>();
            infoItemFrames.Add(infoItemFrame);
            
            // Set bounds for item position.
            
            string boneName = string.Format("Item{0:D2}", i+1);
            
            // The frame tracks a bone of the popup skeleton. D2 pads the number, so i = 0 gives
            // Item01 and i = 15 gives Item16.
            BoneFollowerGraphic boneFollowerGraphic = infoItem.GetComponent<BoneFollowerGraphic>();
            boneFollowerGraphic.skeletonGraphic = skeletonGraphic;
            boneFollowerGraphic.SetBone(boneName);

            string separatorName = string.Format("ItemSeparator{0:D2}", i+1);
            infoItemSeparators.Add(skeletonGraphic.Skeleton.FindSlot(separatorName));
            
            // Labels are set once from the 1-based position; ShowMenu does not relabel frames.
            infoItemFrame.SetLevel(i+1);
            
            infoItem.SetActive(false);
        }

        // Runs after the loop because it walks infoItemFrames.
        ClearAndHideAllElements();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowMenu(bool showImmediately)
    {
        genericPopup.gameObject.SetActive(true);
        itemInfoPopup.gameObject.SetActive(true);

        titleText.gameObject.SetActive(true);
        
        // The close button stays hidden while this popup is open.
        buttonClose.SetActive(false);
        safeZone.SetActive(true);

        if (showImmediately)
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.showAnimationName);
        }
        else
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.appearAnimationName);
        }

        if (Director.singleton == null)
        {
            Debug.LogWarning(
                "Cannot find Director singleton, this OK in test scene, but not in Mansion scene");
        }
        else
        {
            Director.singleton.NotifyDirectorThatSomethingHasChanged();
        }
        
        // Display pertinent info frames.
        
        int itemCount = menuState.mergeChain.GetItemCount();
        // Chains longer than the frame list are cut; for example, 20 items show only the first 16.
        if (itemCount > infoItemFrames.Count)
        {
            itemCount = infoItemFrames.Count;
        }

        string itemCategoryLocalizedKeyName = "";
        
        // Display items in the popup.
        for (int i = 0; i < itemCount; i++)
        {
            ItemType itemType              = menuState.mergeChain.GetItem(i);
            bool     hasItemBeenDiscovered = PlayerDataManager.progressState.HasItemBeenDiscovered(itemType);

            infoItemFrames[i].gameObject.SetActive(true);
            infoItemFrames[i].SetDiscovered(hasItemBeenDiscovered);

            if (hasItemBeenDiscovered)
            {
                Transform parentTransform = infoItemFrames[i].gameObject.transform;
                    
                ItemDefinition itemDefinition = ItemDefinitions.Get(itemType);
                string         itemPoolTag    = itemDefinition.poolTag;
                // This is overwritten for every discovered item, so the title comes from the pool
                // tag of the last discovered item in chain order.
                itemCategoryLocalizedKeyName = itemPoolTag;
                // The pooled object is parented to the frame and reset to its origin at unit
                // scale, so it moves with the frame's bone.
                GameObject itemGameObject = GameObjectPoolManager.singleton.GetFromPool(itemPoolTag);
                itemGameObject.transform.SetParent(parentTransform);
                itemGameObject.transform.localPosition = Vector3.zero;
                itemGameObject.transform.localScale = Vector3.one;
                
                SpineHandler spineHandler = itemGameObject.GetComponent<SpineHandler>();
                spineHandler.ChangeSkin(itemDefinition.skinName);
                
                // Recorded so ClearAndHideAllElements can hand it back.
                allocatedItems.Add((itemGameObject, itemPoolTag));
            }
        }
        
        titleText.text = LocMan.Get($"ItemCategory_{itemCategoryLocalizedKeyName}");
        
        // Hide all remaining info frames.
        for (int i = itemCount; i < infoItemFrames.Count; i++)
        {
            infoItemFrames[i].gameObject.SetActive(false);
        }

        // One fewer separator than visible items is shown: with 5 items, separators 0 to 3 get
        // alpha 1 and separators 4 to 15 get alpha 0.
        for (int i = 0; i < itemCount - 1; i++)
        {
            infoItemSeparators[i].A = 1.0f;
        }
        
        for (int i = itemCount - 1; i < infoItemFrames.Count; i++)
        {
            infoItemSeparators[i].A = 0.0f;
        }
    }

    public void ClearAndHideAllElements()
    {
        buttonClose.SetActive(false);
        safeZone.SetActive(false);

        titleText.gameObject.SetActive(false);
        titleText.text = "";

        itemInfoPopup.gameObject.SetActive(false);
        genericPopup.gameObject.SetActive(false);
        
        // Each recorded object goes back to its own pool. Clearing the list afterwards stops a
        // later call from returning the same object twice.
        foreach ((GameObject itemGameObject, string allocatedItemPoolTag) in allocatedItems)
        {
            GameObjectPoolManager.singleton.ReturnToPool(allocatedItemPoolTag, itemGameObject);
        }
        
        allocatedItems.Clear();
        
        // Hide all info frames.
        for (int i = 0; i < infoItemFrames.Count; i++)
        {
            infoItemFrames[i].gameObject.SetActive(false);
        }
    }

    public void HideMenu(bool hideImmediately)
    {
        if (hideImmediately)
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.hideAnimationName);
        }
        else
        {
            genericPopup.HandleManualEvent(GenericPopupAnimations.disappearAnimationName);
        }
    }

    void AnimationEndEvent(TrackEntry trackEntry)
    {
        // At the end of disappear, pooled items are given back and everything is hidden before
        // completion is reported. The immediate hide animation is not matched here.
        if (trackEntry.Animation.Name == GenericPopupAnimations.disappearAnimationName)
        {
            ClearAndHideAllElements();
            MenuController.MenuTransitionCompleted();
            
            return;
        }
        
        if (trackEntry.Animation.Name == GenericPopupAnimations.appearAnimationName)
        {
            MenuController.MenuTransitionCompleted();
        }
    }

    public void SetMenuState(IMenuState state)
    {
        // Any other IMenuState type throws InvalidCastException here.
        menuState = (ItemInfoPopupMenuState) state;
    }

    public IMenuState GetMenuState()
    {
        return menuState;
    }

    public void CloseMenuWithoutActionButton()
    {
        // Clicks during a running transition are logged and ignored.
        if (MenuController.isMenuTransitionHappening)
        {
            CLog.Log(GetType().Name + " received click before transition was completed!");

            return;
        }

        AudioPlayback.singleton?.PlayOneShot(AudioTags.SfxButtonClick01);
        MenuController.singleton.PopMenuAndShowPrevious();
    }

    public void NegativeActionDone()
    {
        CloseMenuWithoutActionButton();
    }
}
