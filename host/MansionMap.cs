// The Mansion scene's map: its areas, the objects whose animations the story stores, a marker
// for every hotspot, a debris group for every merge goal, the camera targets and the bounds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class MansionScene
{
    /// <summary>
    /// These camera targets have a fixed point, and four of the five match a map object placed in
    /// BuildMap, such as GrandmasHouse at the house's (-8,-5). Any other target name takes the
    /// position of the hotspot marker with that name.
    /// </summary>
    private static readonly Dictionary<CameraTargetName, Vector3> cameraTargets = new Dictionary<CameraTargetName, Vector3>
    {
        { CameraTargetName.GrandmasHouse, new Vector3(-8, -5, 0) },
        { CameraTargetName.Gate, new Vector3(-5, -7, 0) },
        { CameraTargetName.MansionOverview, new Vector3(-1, -9, 0) },
        { CameraTargetName.Garage, new Vector3(3, -13, 0) },
        { CameraTargetName.RoddyFirstAppearance, new Vector3(-3, -11, 0) },
    };

    /// <summary>
    /// Markers stand in a grid over the map, in the order of HotspotDefinitions.
    /// </summary>
    public static Vector3 HotspotPosition(int index)
    {
        // Markers run eight per row, 1.8 apart going right, with rows 1.4 apart going down. Index
        // 0 is at (-9,-5). Index 10 is column 2, row 1, which is (-5.4,-6.4).
        return new Vector3(-9 + (index % 8) * 1.8f, -5 - (index / 8) * 1.4f, 0);
    }

    /// <summary>
    /// Builds the map objects first, then the markers, then the camera targets, which read marker
    /// positions, and last the bounds markers.
    /// </summary>
    private static void BuildMap(MansionHandler mansionHandler)
    {
        var map = Scenes.Object("Map", null).transform;

        var grannysHouse = MapObject("GrannysHouse", map, new Vector3(-8, -5, 0), "MapArea", null).AddComponent<GrannysHouseSlotsAndBones>();
        grannysHouse.dialogSpot = "DialogSpot";
        grannysHouse.gateSpot = "GateSpot";
        MapObject("MansionMansion", map, new Vector3(-1, -9, 0), "MapArea", null).AddComponent<MansionMansionSlotsAndBones>().mansionOverview = "MansionOverview";
        var gardenRight = MapObject("GardenRight1", map, new Vector3(2, -10, 0), "MapArea", null);
        var gardenSlots = gardenRight.AddComponent<GardenRight1SlotsAndBones>();
        gardenSlots.drivewayFlower1 = "DrivewayFlower1";
        gardenSlots.drivewayFlower2 = "DrivewayFlower2";
        gardenSlots.fountainHotspot = "FountainHotspot";
        // Garden right is the only area that also gets a SpineColorChanger, with alpha 1.
        gardenRight.AddComponent<SpineColorChanger>().alpha = 1f;

        MapObject(GameObjectNames.drivewayGate, map, new Vector3(-5, -7, 0), "DrivewayGate", "DrivewayGate");
        MapObject(GameObjectNames.roddyEvent, map, new Vector3(-3, -11, 0), "RoddyEvent", "RoddyEvent");
        // The statue and the fountain are kept in variables because two merge goals below play an
        // animation on them.
        var statue = MapObject(GameObjectNames.drivewayStatue, map, new Vector3(-6, -12, 0), "DrivewayStatue", "DrivewayStatue");
        var fountain = MapObject(GameObjectNames.gardenRightStatue, map, new Vector3(2, -9, 0), "GardenFountain", "GardenFountain");

        var hotspots = Scenes.Object("Hotspots", map).transform;
        var debris = Scenes.Object("Debris", map).transform;
        // The index counts every definition, not only merge goals, so a marker's place follows its
        // position in the definitions' order.
        int index = 0;
        foreach (var pair in HotspotDefinitions.definitions)
        {
            var marker = Scenes.Object(pair.Key.ToString(), hotspots, typeof(HotspotMarker));
            marker.tag = "Hotspots";
            marker.transform.position = HotspotPosition(index++);
            marker.GetComponent<HotspotMarker>().uniqueId = pair.Key;
            marker.GetComponent<HotspotMarker>().hotspotType = pair.Value.hotspotType;

            if (pair.Value.hotspotType == HotspotType.MergeGoal)
            {
                // Two goals act on a map object: removing the tarpaulin plays Uncover on the
                // statue, ending in Uncovered, and placing the fountain top plays Fix, ending in
                // Fixed. Every other merge goal gets a null target and no extra item.
                var extra = pair.Key == HotspotId.DrivewayStatueRemoveTarpaulin ? (statue, "Uncover", "Uncovered")
                    : pair.Key == HotspotId.GardenRightFountainPlaceTop ? (fountain, "Fix", "Fixed") : ((GameObject)null, null, null);
                DebrisGroup(pair.Key, debris, marker.transform.position, extra);
            }
        }

        var targets = Scenes.Object("CameraTargets", map).transform;
        foreach (CameraTargetName name in System.Enum.GetValues(typeof(CameraTargetName)))
        {
            if (name == CameraTargetName.None)
            {
                continue;
            }
            var target = Scenes.Object("CameraTarget_" + name, targets, typeof(CameraMoveTarget));
            target.tag = "CameraMoveTarget";
            target.GetComponent<CameraMoveTarget>().cameraTargetName = name;
            // Markers are looked up by name under Hotspots, and DrivewayTrash1 uses the
            // DrivewayRemoveTrash1 marker. A name with neither an entry nor a marker of that name
            // makes Find return null, and reading its position throws.
            target.transform.position = cameraTargets.TryGetValue(name, out var position) ? position
                : hotspots.Find(name == CameraTargetName.DrivewayTrash1 ? HotspotId.DrivewayRemoveTrash1.ToString() : name.ToString()).position;
        }

        // The map corners for mansionHandler are top left (-10,-4) and bottom right (5,-18). The
        // marker grid stays inside them up to index 79, whose row 9 lies at y -17.6.
        mansionHandler.topLeftMarker = Scenes.Object("MapBoundsTopLeft", map);
        mansionHandler.topLeftMarker.transform.position = new Vector3(-10, -4, 0);
        mansionHandler.botRightMarker = Scenes.Object("MapBoundsBottomRight", map);
        mansionHandler.botRightMarker.transform.position = new Vector3(5, -18, 0);
    }

    private static GameObject MapObject(string name, Transform parent, Vector3 position, string skeleton, string states)
    {
        var go = Scenes.Object(name, parent);
        go.transform.position = position;
        // A null states name falls back to the skeleton name, so map areas use MapArea for both.
        Scenes.Animate(go, states ?? skeleton, false, skeleton);
        return go;
    }

    /// <summary>
    /// What completing a merge goal does to the map: its mess goes with an animation and the
    /// cleared look comes in; some goals also play a stored animation on a map object.
    /// </summary>
    public static GameObject DebrisGroup(HotspotId hotspotId, Transform parent, Vector3 position, (GameObject target, string spineEvent, string endState) extra)
    {
        // The group sits at the marker's position, and its mess and cleared objects are made there
        // too, as its children.
        var group = Scenes.Object("Debris_" + hotspotId, parent, typeof(DebrisDefinition), typeof(DebrisToHotspotBinder));
        group.tag = DebrisTags.group;
        group.transform.position = position;
        group.GetComponent<DebrisToHotspotBinder>().hotspotId = hotspotId;

        var mess = MapObject(hotspotId + "_Mess", group.transform, position, "Debris", "Debris");
        mess.AddComponent<SortableObject>();
        var cleared = MapObject(hotspotId + "_Cleared", group.transform, position, "Debris", "Debris");
        // The items are listed in order: the mess is removed with its Remove event, then the
        // cleared look is added with Appear, each followed by 0.5 seconds.
        var items = new List<DebrisItem>
        {
            new DebrisItem { target = mess, action = DebrisAction.RemoveWithAnimation, spineEventName = "Remove", delayBeforeNext = 0.5f },
            new DebrisItem { target = cleared, action = DebrisAction.AddWithAnimation, spineEventName = "Appear", delayBeforeNext = 0.5f },
        };
        // The stored animation is added last, on the Default track, with the tuple's event and end
        // state names.
        if (extra.target != null)
        {
            items.Add(new DebrisItem { target = extra.target, action = DebrisAction.PlayAnimation, spineTrackName = "Default",
                spineEventName = extra.spineEvent, spineAnimationEndStateName = extra.endState });
        }
        group.GetComponent<DebrisDefinition>().debrisItems = items;
        return group;
    }
}
