/*
 * Places six board items on a canvas when the scene starts and exposes public methods that play or
 * stop effect animations on them, so effects can be tried outside a real board. Start must run
 * before any Play or Stop method, because those methods call into the handlers that Start stores,
 * and each handler is reached only through its own field.
 */
using UnityEngine;

public class ItemEffectTester : MonoBehaviour {

    public GameObject canvasGO;

    /// <summary>
    /// Starts as the seed bag; StartTransformOutEffect flips it between SeedBag_04 and Flower_01
    /// before each transform, so the first call turns the item into Flower_01.
    /// </summary>
    private ItemType currentTransformItem = ItemType.SeedBag_04;

    private BoardItemHandler tapHintTest;
    private BoardItemHandler autoSpawnedTest;
    private BoardItemHandler autoSpawnedAndTapHint;
    private BoardItemHandler mergeHint;
    private BoardItemHandler transformsTest;
    private BoardItemHandler multiAnimationTest;
    // Use this for initialization
    void Start () {
        // Each item gets its own y (0 to 5) with x fixed at 0, so the name and start coordinate
        // set in CreateItemForUI differ per item, while localPos only places it on the canvas.
        tapHintTest = CreateItemForUI(0, 0, ItemType.GardenToolBarrel_04, new Vector2(-280, 0), ItemVisibility.Visible);
        autoSpawnedTest = CreateItemForUI(0, 1, ItemType.GardenTools_01, new Vector2(100, 0), ItemVisibility.Visible);
        multiAnimationTest = CreateItemForUI(0, 5, ItemType.Lamp_05, new Vector2(-100, 0), ItemVisibility.Visible);

        autoSpawnedAndTapHint = CreateItemForUI(0, 2, ItemType.Flower_04, new Vector2(280,0), ItemVisibility.Visible);
        mergeHint = CreateItemForUI(0, 3, ItemType.Bottle_02, new Vector2(-190, 190), ItemVisibility.Visible);
        transformsTest = CreateItemForUI(0, 4, currentTransformItem, new Vector2(190, 260), ItemVisibility.Visible);
    }

    // Update is called once per frame
    void Update () {
    }

    public void PlayTapHint() {
        tapHintTest.PlayTapHintAnimation(false);
    }

    public void StopTapHint() {
        tapHintTest.StopTapHintAnimation();
    }

    public void PlayAutoSpawned() {
        autoSpawnedTest.PlayAutoSpawnedAnimation();
    }

    public void PlayAutoSpawnedAndTapHint() {
        autoSpawnedAndTapHint.PlayTapHintAnimation(false);
        autoSpawnedAndTapHint.PlayAutoSpawnedAnimation();
    }

    public void StopAutoSpawnedAndTapHint() {
        autoSpawnedAndTapHint.StopTapHintAnimation();
    }

    /// <summary>
    /// Starts four effects on one item in a row to see how they combine; only the tap hint, the one
    /// of the four marked needsStop, is stopped by StopMultiAnimationTest.
    /// </summary>
    public void PlayMultiAnimationTest() {
        multiAnimationTest.PlaySelectAnimation();
        multiAnimationTest.PlayTapHintAnimation(false);
        multiAnimationTest.PlayManuallySpawnedAnimation();
        multiAnimationTest.PlayAutoSpawnedAnimation();
    }

    public void StopMultiAnimationTest() {
        multiAnimationTest.StopTapHintAnimation();
    }

    public void PlayAll() {
        PlayTapHint();
        PlayAutoSpawned();
        PlayAutoSpawnedAndTapHint();
    }

    public void MergeHintOn() {
        mergeHint.PlayMergeHintAnimation();
    }

    public void MergeHintOff() {
        mergeHint.StopMergeHintAnimation();
    }

    public void StartFlowerEffect() {
    }

    public void StopFlowerEffect() {
    }

    public void StartSpawnEffect() {
        var definition = ItemEffectDefinitions.effects[ItemEffect.AutoSpawn];
    }

    /// <summary>
    /// Toggles currentTransformItem between the seed bag and the flower and turns the item into it.
    /// </summary>
    public void StartTransformOutEffect() {
        if(currentTransformItem == ItemType.SeedBag_04) {
            currentTransformItem = ItemType.Flower_01;
        } else {
            currentTransformItem = ItemType.SeedBag_04;
        }
        transformsTest.PlayTransformOut(currentTransformItem, ItemVisibility.Visible);
    }

    private BoardItemHandler CreateItemForUI(int x, int y, ItemType itemType, Vector2 localPos, ItemVisibility itemVisibility) {
        // The panel is taken from GameObjectPoolManager by the itemRoot tag, and its name, parent,
        // scale, position and start coordinate are all set here before the item is created on it.
        GameObject bufferPanel = GameObjectPoolManager.singleton.GetFromPool(ItemTags.itemRoot);

        //BoardController passes coordinate to the GO transform through the item.transform.name
        bufferPanel.name = string.Format("{0}-{1}", x, y);

        bufferPanel.transform.SetParent(canvasGO.transform);
        bufferPanel.transform.localScale = Vector3.one;
        bufferPanel.GetComponent<RectTransform>().localPosition = localPos;
        bufferPanel.GetComponent<Draggable>().SetStartCoordinate(x, y);

        bufferPanel.GetComponent<BoardItemHandler>().CreateItem(itemType, itemVisibility, false);

        return bufferPanel.GetComponent<BoardItemHandler>();
    }
}
