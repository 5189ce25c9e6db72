// The "Loading" scene: it sets the frame rate, shows the FPS counter and loads the Mansion.
using UnityEngine;

public static class LoadingScene
{
    public static void Build()
    {
        var loader = Scenes.Object("SceneLoader", null, typeof(SetFPS), typeof(LoadMansionSceneAfterDelay));
        var fps = Scenes.Object("FPSCounter", null, typeof(TextMesh), typeof(FPScounter));
        fps.transform.position = new Vector3(40, 1880, 0);
    }
}
