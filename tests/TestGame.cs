using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a scene of the game as the start does, on a new player, with frames run as fast as
/// they go; the game's static state is put back as a fresh start would find it.
/// </summary>
public static class TestGame
{
    public static Commands Start(string scene = "Mansion", bool dialogs = false, MergeBoard board = null)
    {
        PlayerDataManager.CreateNewPlayer();
        if (board != null)
        {
            PlayerDataManager.garageMergeBoard = board;
        }
        return Load(scene, dialogs);
    }

    /// <summary>
    /// Saves, then starts the scene again on what was saved, as a second start of the game does.
    /// </summary>
    public static Commands Restart(string scene = "Mansion", bool dialogs = false)
    {
        PlayerDataManager.SaveEverythingToDisk();
        PlayerDataManager.LoadEverythingFromDisk();
        return Load(scene, dialogs);
    }

    /// <summary>
    /// Loads the scene and runs its first frame, then, when settle, a second and a half more.
    /// </summary>
    public static Commands Load(string scene, bool dialogs = false, bool settle = true)
    {
        GameStateFlags.dontShowDialogue = !dialogs;
        Scenes.RegisterAll();
        foreach (var group in DirectorEventGroups.groups.Values)
        {
            group.state = DirectorGroupState.NotRunning;
            foreach (var directorEvent in group.directorEvents)
            {
                directorEvent.state = DirectorEventState.NotRunning;
            }
        }
        MenuController.isMenuTransitionHappening = false;

        var commands = new Commands(() => Engine.RunFrame(Program.FrameTime));
        SceneManager.LoadScene(scene);
        commands.RunFrame();
        if (settle)
        {
            commands.Execute("wait 1.5");
        }
        return commands;
    }

    /// <summary>
    /// A board with these items from the first cell on, the rest empty.
    /// </summary>
    public static MergeBoard Board(params (ItemType, ItemVisibility)[] items)
    {
        return new MergeBoard(7, 9, Timer.GetCurrentTimeInUnixMilliseconds(), items.ToList());
    }

    public static string Screen(string under = null) => Commands.Screen(under);
}
