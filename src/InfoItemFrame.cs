/*
 * One slot of the item info popup: it shows a level number and switches its Spine look between
 * discovered and undiscovered states through AnimationRunner.
 */
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfoItemFrame : MonoBehaviour
{
    public AnimationRunner    animationRunner;
    public SpineHandler       spineHandler;
    public TextMeshProUGUI    levelText;
    
    private int               currentLevel;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetLevel(int level)
    {
        // currentLevel starts at 0, so SetLevel(0) on a fresh frame leaves the text untouched; a
        // repeated value skips the text rebuild.
        if (level != currentLevel)
        {
            levelText.text = $"{level}";
            currentLevel = level;
        }
    }

    public void SetDiscovered(bool discovered)
    {
        if (discovered)
        {
            animationRunner.HandleManualEvent(ItemInfoGUIAnimations.discoveredItemStateName);
        }
        else
        {
            animationRunner.HandleManualEvent(ItemInfoGUIAnimations.notDiscoveredItemStateName);
        }
    }
}
