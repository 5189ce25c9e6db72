// The scenes that try one part of the game alone: the menus (as MenuController.Start expects), the
// jukebox, and the developer test benches, each named after what it tries.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class TestScenes
{
    /// <summary>
    /// The menus alone, with the audio and pools their sections use; MenuController.Start opens
    /// the popup that the scene's name asks for.
    /// </summary>
    public static void Menus()
    {
        var controller = Scenes.Component<MenuController>("MenuController", null);
        AudioPart.Build();
        Pools.Build(4);
        global::Menus.Build(controller);
        var hud = Scenes.Canvas("HUD");
        controller.settingsButton = Scenes.SpineButton("SettingsButton", hud.transform, 1010, 1850, controller, nameof(MenuController.ShowSettingsPopupMenu));
        controller.transform.SetAsLastSibling();
    }

    public static void Jukebox()
    {
        AudioPart.Build();
        Scenes.Object("Jukebox", null, typeof(JukeboxControls));
    }

    /// <summary>
    /// ItemEffectTester's items on a canvas, with a button named after each of its public methods.
    /// </summary>
    public static void ItemEffects()
    {
        AudioPart.Build();
        Pools.Build(8);
        var canvas = Scenes.Canvas("ItemEffectCanvas");
        canvas.transform.position = new Vector3(540, 960, 0);
        var tester = Scenes.Component<ItemEffectTester>("ItemEffectTester", null);
        tester.canvasGO = canvas;
        var methods = typeof(ItemEffectTester).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.GetParameters().Length == 0).Select(m => m.Name).ToList();
        for (int i = 0; i < methods.Count; i++)
        {
            Scenes.TapButton(methods[i], canvas.transform, 140 + (i % 4) * 260, 400 - (i / 4) * 100, tester, methods[i], methods[i]);
        }
    }

    public static void PoolPerformance()
    {
        Pools.Build(16);
        var canvas = Scenes.Canvas("PoolCanvas");
        Scenes.Ui("PoolPerformanceTester", canvas.transform, 540, 960, typeof(PoolPerformanceTester));
    }

    public static void SerializationPerformance()
    {
        Scenes.Object("SerializationPerformanceTester", null, typeof(SerializationPerformanceTester));
    }

    /// <summary>
    /// One debris group on a map, with buttons to play it animated and instantly.
    /// </summary>
    public static void DebrisAnimation()
    {
        AudioPart.Build();
        var camera = Scenes.Object("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        var group = MansionScene.DebrisGroup(HotspotId.DrivewayRemoveTrash1, Scenes.Object("Map", null).transform, Vector3.zero, (null, null, null));
        var tester = Scenes.Component<DebrisAnimationTester>("DebrisAnimationTester", null);
        tester.debrisDefinition = group.GetComponent<DebrisDefinition>();
        var canvas = Scenes.Canvas("DebrisCanvas");
        Scenes.TapButton("PlayNormally", canvas.transform, 300, 200, tester, nameof(DebrisAnimationTester.PlayNormally), "Play normally");
        Scenes.TapButton("PlayInstant", canvas.transform, 780, 200, tester, nameof(DebrisAnimationTester.PlayInstant), "Play instant");
    }
}
