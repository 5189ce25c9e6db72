// The "Mansion" scene, the game itself: its managers, the map and the merge board screen.
using UnityEngine;

public static class MansionScene
{
    public static void Build()
    {
        var camera = Scenes.Object("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(-2, -10, -10);

        var managers = Scenes.Object("Managers", null);
        Scenes.Object("AutomaticSaver", managers.transform, typeof(AutomaticSaver));
    }
}
