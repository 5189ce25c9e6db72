/*
 * Collects every tagged debris group in the scene under its hotspot id, resets all of them to
 * their pre-transition state, and then jumps the groups of already completed merge-goal hotspots
 * to their finished state. StartTransitionFor later plays a hotspot's groups, either animated
 * through coroutines or at once. The static singleton is set in Start, so callers can use it only
 * after that.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebrisController : MonoBehaviour
{
	/// <summary>
	/// One hotspot can own several groups, and groups with id None never enter this map.
	/// </summary>
	private readonly Dictionary<HotspotId, List<DebrisDefinition>> debrisDict = new Dictionary<HotspotId, List<DebrisDefinition>>();
	
	public static DebrisController singleton;

	void Start()
	{
		singleton = this;
		FindAllDebrisGroups();
		// Inverses must run before instant completion, or the reset would undo the groups just
		// completed.
		DoInversesForAll();
		InstantCompleteAlreadyDoneTasks();
	}

	void Update()
	{

	}

	private void FindAllDebrisGroups()
	{
		GameObject[] debrisGroups = GameObject.FindGameObjectsWithTag(DebrisTags.group);
		CLog.Log($"Found total of {debrisGroups.Length} debris groups from current scene");

		foreach (GameObject go in debrisGroups)
		{
			// Each tagged object needs both a DebrisToHotspotBinder and a DebrisDefinition; if
			// either is missing, GetComponent returns null and the member access throws.
			HotspotId id = go.GetComponent<DebrisToHotspotBinder>().hotspotId;
			DebrisDefinition debrisDefinition = go.GetComponent<DebrisDefinition>();

			foreach(DebrisItem item in debrisDefinition.debrisItems) {
				if (!item.target) {
					Debug.LogError($"Error: Debris target game object none for <color=white> {go.name} </color>");
				}
			}

			if (id == HotspotId.None)
			{
				Debug.LogWarning($"Warning: Debris group with hotspot ID None <color=white> {go.transform} </color>");
				continue;
			}

			if (debrisDict.ContainsKey(id))
			{
				debrisDict[id].Add(debrisDefinition);
			}
			else
			{
				debrisDict[id] = new List<DebrisDefinition> { debrisDefinition };
			}
		}

	}

	private void DoInversesForAll()
	{
		foreach (List<DebrisDefinition> debrisDefinitions in debrisDict.Values)
		{
			foreach (DebrisDefinition debrisDefinition in debrisDefinitions)
			{
				foreach (DebrisItem debrisItem in debrisDefinition.debrisItems)
				{
					DebrisActions.DoAction(DebrisActionHelper.inverses[debrisItem.action], debrisItem.target, debrisItem.spineEventName, debrisItem.spineTrackName, debrisItem.spineAnimationEndStateName);
				}
			}
		}
	}

	private void InstantCompleteAlreadyDoneTasks()
	{
		// Only ids that have a MergeGoal hotspot definition are completed; other completed
		// hotspots are skipped.
		foreach(HotspotId id in PlayerDataManager.progressState.GetCompletedHotspots().Keys)
		{
			// Don't play transition for already completed tasks
			// We just need to complete them instantly
			if (!HotspotDefinitions.definitions.ContainsKey(id) || HotspotDefinitions.definitions[id].hotspotType != HotspotType.MergeGoal)
            {
				continue;
			}
			StartTransitionFor(id, false);

		}
	}

	public void StartTransitionFor(HotspotId hotspotId, bool normalTransition = true)
	{
		if(!debrisDict.ContainsKey(hotspotId))
        {
			CLog.Error($"No debris groups for {hotspotId}!");
			return;
        }
		List<DebrisDefinition> debrisDefinitions = debrisDict[hotspotId];

		if (debrisDefinitions == null)
		{
			CLog.Error($"No debris groups for {hotspotId}!");
			return;
		}

		if(normalTransition)
        {
			// All groups of the hotspot start at once as separate coroutines, so groups run in
			// parallel while the items within a group follow their delays.
			foreach (DebrisDefinition debrisDefinition in debrisDefinitions)
			{
				StartCoroutine(DebrisActions.DoActionForGroup(debrisDefinition.debrisItems));
			}
		}
        else // do instant
        {
			// Here every item runs synchronously through the instants table in one frame, ignoring
			// delayBeforeNext.
			foreach (DebrisDefinition debrisDefinition in debrisDefinitions)
			{
				foreach (DebrisItem debrisItem in debrisDefinition.debrisItems)
				{
					DebrisActions.DoAction(normalTransition ? debrisItem.action : DebrisActionHelper.instants[debrisItem.action], debrisItem.target, debrisItem.spineEventName, debrisItem.spineTrackName, debrisItem.spineAnimationEndStateName);
				}
			}
		}
	}
}
