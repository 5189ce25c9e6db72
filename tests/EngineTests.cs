using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoopRecorder : MonoBehaviour
{
    public static readonly List<string> calls = new List<string>();
    public LoopRecorder partner;

    private void Awake() => calls.Add("Awake " + (partner != null));
    private void OnEnable() => calls.Add("OnEnable");
    private void Start()
    {
        calls.Add("Start");
        StartCoroutine(WaitThenNote());
    }
    private void Update() => calls.Add("Update " + Time.frameCount);
    private IEnumerator WaitThenNote()
    {
        yield return new WaitForSeconds(0.1f);
        calls.Add("Resumed " + Time.frameCount);
    }
}

public class EngineTests
{
    private static void Load(string name, System.Action builder)
    {
        SceneManager.RegisterScene(name, builder);
        SceneManager.LoadScene(name);
        Engine.RunFrame(1f / 30f);
    }

    [Fact]
    public void AwakeComesBeforeStartBeforeUpdateAndACoroutineWaitsItsSeconds()
    {
        LoopRecorder.calls.Clear();
        int first = Time.frameCount + 1;
        Load("LoopTest", () =>
        {
            var a = new GameObject("A").AddComponent<LoopRecorder>();
            var b = new GameObject("B").AddComponent<LoopRecorder>();
            a.partner = b;
        });
        Engine.RunFrame(0.04f);
        Engine.RunFrame(0.04f);
        Engine.RunFrame(0.04f);

        Assert.Equal(new[] { "Awake True", "OnEnable", "Awake False", "OnEnable", "Start", "Start" }, LoopRecorder.calls.GetRange(0, 6));
        Assert.Equal("Update " + first, LoopRecorder.calls[6]);
        Assert.Contains("Resumed " + (first + 3), LoopRecorder.calls);
        Assert.DoesNotContain("Resumed " + (first + 2), LoopRecorder.calls);
    }

    [Fact]
    public void InstantiateCopiesTheHierarchyAndRepointsReferencesInsideIt()
    {
        LoopRecorder original = null, outside = null;
        Load("CopyTest", () =>
        {
            outside = new GameObject("Outside").AddComponent<LoopRecorder>();
            original = new GameObject("Prefab").AddComponent<LoopRecorder>();
            var child = new GameObject("Child").AddComponent<LoopRecorder>();
            child.transform.SetParent(original.transform);
            original.partner = child;
            child.partner = outside;
        });

        var copy = Object.Instantiate(original.gameObject, outside.transform);
        var copiedChild = copy.transform.GetChild(0).GetComponent<LoopRecorder>();

        Assert.Equal("Prefab(Clone)", copy.name);
        Assert.Same(copiedChild, copy.GetComponent<LoopRecorder>().partner);
        Assert.NotSame(original.partner, copiedChild);
        Assert.Same(outside, copiedChild.partner);
        Assert.Same(outside.transform, copy.transform.parent);

        Object.Destroy(copy);
        Engine.RunFrame(1f / 30f);
        Assert.True(copy == null);
        Assert.Null(GameObject.Find("Prefab(Clone)"));
    }

    [Fact]
    public void PlayerDataIsSavedAndLoadedBackFromTheSaveFolder()
    {
        PlayerDataManager.CreateNewPlayer();
        PlayerDataManager.wallet.AddCoins(5);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(4);
        Assert.True(PlayerDataManager.SaveEverythingToDisk());

        PlayerDataManager.wallet.AddCoins(100);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(9);
        var (loaded, message) = PlayerDataManager.LoadEverythingFromDisk();

        Assert.True(loaded, message);
        Assert.Equal(StartupValues.coinsAtStart + 5, PlayerDataManager.wallet.GetAmountOfCoins());
        Assert.Equal(4, PlayerDataManager.progressState.GetCurrentPlayerLevel());
        Assert.True(File.Exists(Path.Combine(System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "wallet.json")));
    }
}
