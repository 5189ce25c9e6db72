/*
 * Runs scripted groups of events against the current merge board, starting and ending each one as
 * its checks pass. Groups and events move from NotRunning through an optional WaitingForStart to
 * Running, then through an optional WaitingForEnd to Ended; delays of 0.1 seconds or more run
 * through coroutines. NotifyDirectorThatSomethingHasChanged re-checks events in the started groups
 * held in currentEventGroupIds, then scans every group for new starts. Update handles first-frame
 * setup, prunes the constant-check lists and polls the entries in them each frame. Ending or
 * removing a group marks it permanently completed through DirectorEventGroups.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Director : MonoBehaviour
{
    /// <summary>
    /// A delay under this value applies its transition in the same call, so 0.05 starts at once. A
    /// delay of 0.1 or more waits in a coroutine with WaitForSeconds.
    /// </summary>
    private const float MIN_DELAY_THRESHOLD = 0.1f;

    /// <summary>
    /// Assigned in Awake; other code reaches the director through this field.
    /// </summary>
    public static Director singleton;

    /// <summary>
    /// Holds ids of groups that were started, including those still waiting on a start delay, and
    /// not yet ended. EndAndMarkCompleted is the only place in this class that removes ids.
    /// </summary>
    private readonly HashSet<DCGroupId> currentEventGroupIds = new HashSet<DCGroupId>();
    /// <summary>
    /// Polled every frame while non-empty. Ended entries stay here until the clean step runs on a
    /// later Update, so the list is never changed during its own foreach.
    /// </summary>
    private readonly List<(DirectorEventGroup, DCGroupId)> groupsRequiringConstantEndCheck = new List<(DirectorEventGroup, DCGroupId)>();
    /// <summary>
    /// Works the same way as the group list, but for events; the clean step is flagged by
    /// EndDirectorEvent.
    /// </summary>
    private readonly List<(DirectorEvent, DCGroupId)> eventsRequiringConstantEndCheck = new List<(DirectorEvent, DCGroupId)>();
    /// <summary>
    /// Starts true so the first Update after initialisation runs one full check of groups and
    /// events.
    /// </summary>
    private bool checkForNewGroupsAndEvents = true;
    private bool initCompleted = false;
    private bool doConstantGroupEndCheckClean = false;
    private bool doConstantEventEndCheckClean = false;

    void Awake()
    {
        singleton = this;
    }

    void Start()
    {
        // Groups already completed in saved progress are ended before any start check can pick
        // them up.
        DirectorEventGroups.EndEventGroupsCompletedEarlier(PlayerDataManager.progressState.GetAllCompletedDirectorEventGroups());
    }

    /// <summary>
    /// Director does updates in the Update method to both ensure that delay lives up to
    /// their expected length and also simplify editing currentEventGroupIds collection.
    /// </summary>
    void Update()
    {
        // The first Update only hides the splash and returns. Group and event checks begin on the
        // following frame.
        if (!initCompleted)
        {
            DialogueRunner.singleton.HideSplash();
            initCompleted = true;
            return;
        }

        if (checkForNewGroupsAndEvents)
        {
            NotifyDirectorThatSomethingHasChanged();
            checkForNewGroupsAndEvents = false;
        }

        // Cleaning runs here rather than inside EndGroup, because EndGroup can be reached from
        // inside DoConstantGroupEndCheck's foreach over the same list.
        if (doConstantGroupEndCheckClean)
        {
            CleanConstantGroupEndChecks();
            doConstantGroupEndCheckClean = false;
        }
        
        if (doConstantEventEndCheckClean)
        {
            CleanConstantEventEndChecks();
            doConstantEventEndCheckClean = false;
        }

        if (groupsRequiringConstantEndCheck.Count > 0)
        {
            DoConstantGroupEndCheck();
        }

        if (eventsRequiringConstantEndCheck.Count > 0)
        {
            DoConstantEventEndCheck();
        }
    }

    /// <summary>
    /// Only NotRunning groups are considered, so a group that has ended is never started again. The
    /// remove check runs before the start check. A removed group goes straight to Ended and is
    /// marked completed without ever running.
    /// </summary>
    private void CheckIfNewDirectorGroupsShouldStart()
    {
        foreach(var groupKVP in DirectorEventGroups.groups)
        {
            DirectorEventGroup group = groupKVP.Value;
            if (group.state == DirectorGroupState.NotRunning)
            {
                // shouldRemove is optional; when it is null, only the start check is evaluated.
                if (group.shouldRemove != null && group.shouldRemove(UnityBoardController.singleton.GetCurrentMergeBoard()))
                {
                    Debug.Log($"<color=cyan>-Director-</color> Frame: {Time.frameCount} - Removing group: {groupKVP.Key}");
                    EndAndMarkCompleted(groupKVP.Key, groupKVP.Value);
                    continue;
                }
                else if (group.shouldGroupStartCheck(UnityBoardController.singleton.GetCurrentMergeBoard()))
                {
                    StartGroupTask(groupKVP.Key, groupKVP.Value);
                    // The id is added even while a start delay is pending, so a forced end also
                    // ends a group that is still waiting.
                    currentEventGroupIds.Add(groupKVP.Key);
                }
            }
        }
    }

    /// <summary>
    /// Routes a group by delay. With startDelay 0 it starts now; with 2.0 it becomes
    /// WaitingForStart and starts after two seconds.
    /// </summary>
    private void StartGroupTask(DCGroupId groupId, DirectorEventGroup group)
    {
        if (group.startDelay < MIN_DELAY_THRESHOLD)
        {
            StartGroup(groupId, group);
        }
        else
        {
            group.state = DirectorGroupState.WaitingForStart;
            StartCoroutine(StartGroupAfterDelay(groupId, group, group.startDelay));
        }
    }

    private IEnumerator StartGroupAfterDelay(DCGroupId groupId, DirectorEventGroup group, float delayInSeconds)
    {
        yield return new WaitForSeconds(delayInSeconds);
        // A group ended while it waited stays ended.
        if (group.state == DirectorGroupState.WaitingForStart)
        {
            StartGroup(groupId, group);
        }
    }

    /// <summary>
    /// Registers the group for polling if it needs constant end checks. It then evaluates its
    /// events straight away, so an event whose start condition already holds starts in the same
    /// call.
    /// </summary>
    private void StartGroup(DCGroupId groupId, DirectorEventGroup group)
    {
        group.state = DirectorGroupState.Running;
        Debug.Log($"<color=cyan>-Director-</color> Frame: {Time.frameCount} - Starting group: {groupId}");
        if (group.requiresConstantEndChecks)
        {
            groupsRequiringConstantEndCheck.Add((group, groupId));
        }
        CheckIfEventsInGroupShouldStart(groupId);
    }

    private void EndGroupTask(DCGroupId groupId, DirectorEventGroup group)
    {
        if (group.endDelay < MIN_DELAY_THRESHOLD)
        {
            EndGroup(groupId, group);
        }
        else
        {
            group.state = DirectorGroupState.WaitingForEnd;
            StartCoroutine(EndGroupAfterDelay(groupId, group, group.endDelay));
        }
    }

    private IEnumerator EndGroupAfterDelay(DCGroupId groupId, DirectorEventGroup group, float delayInSeconds)
    {
        yield return new WaitForSeconds(delayInSeconds);
        // EndGroup returns early if the group was already ended during the wait.
        EndGroup(groupId, group);
    }

    private void EndGroup(DCGroupId groupId, DirectorEventGroup group)
    {
        // This guard makes ending safe to call more than once. EndGroup is reached from force end,
        // delayed coroutines, constant checks and events that end their group.
        if (group.state == DirectorGroupState.Ended) return;
        if (group.requiresConstantEndChecks)
        {
            // Only a flag is set here; Update removes the entry later, outside the list's
            // iteration.
            doConstantGroupEndCheckClean = true;
        }
        Debug.Log($"<color=cyan>-Director-</color> Frame: {Time.frameCount} - Ending group: {groupId}");
        EndAndMarkCompleted(groupId, group);
    }

    private void EndAndMarkCompleted(DCGroupId groupId, DirectorEventGroup group)
    {
        group.state = DirectorGroupState.Ended;
        currentEventGroupIds.Remove(groupId);
        DirectorEventGroups.MarkEventGroupPermanentlyCompleted(groupId, false);
    }

    private void ForceEndAllActiveEventGroups()
    {
        // A copy is iterated because EndGroup removes ids from currentEventGroupIds. Calling
        // EndGroup directly skips any group endDelay.
        HashSet<DCGroupId> groupsCopy = new HashSet<DCGroupId>(currentEventGroupIds);

        foreach (DCGroupId groupId in groupsCopy)
        {
            DirectorEventGroup group = DirectorEventGroups.groups[groupId];
            EndGroup(groupId, group);
        }
    }

    private void CheckFromAllGroupsIfNewDirectorEventsShouldStart()
    {
        foreach(var groupKVP in DirectorEventGroups.groups)
        {
            if (groupKVP.Value.state == DirectorGroupState.Running)
            {
                CheckIfEventsInGroupShouldStart(groupKVP.Key);
            }
        }
    }

    private void CheckIfEventsInGroupShouldStart(DCGroupId groupId)
    {
        DirectorEventGroup group = DirectorEventGroups.groups[groupId];

        foreach(DirectorEvent directorEvent in group.directorEvents)
        {
            if (directorEvent.state == DirectorEventState.NotRunning)
            {
                if (directorEvent.shouldEventStartCheck(UnityBoardController.singleton.GetCurrentMergeBoard()))
                {
                    StartDirectorEventTask(groupId, directorEvent);
                }
            }
        }
    }

    /// <summary>
    /// Only Running events are tested for their end. When at least one ends here, the group ends if
    /// every event has reached Ended. An event given an end delay is still WaitingForEnd at this
    /// point, so it does not count as Ended.
    /// </summary>
    private void CheckIfEventsInGroupAreEnding(DCGroupId groupId)
    {
        DirectorEventGroup group = DirectorEventGroups.groups[groupId];
        bool checkIfGroupShouldEnd = false;

        foreach (DirectorEvent directorEvent in group.directorEvents)
        {
            if (directorEvent.state == DirectorEventState.Running)
            {
                if (directorEvent.shouldEventEndCheck(UnityBoardController.singleton.GetCurrentMergeBoard()))
                {
                    EndDirectorEventTask(groupId, directorEvent);
                    checkIfGroupShouldEnd = true;
                }
            }
        }

        if (checkIfGroupShouldEnd && CheckIfAllEventsInGroupAreCompleted(group))
        {
            EndGroupTask(groupId, group);
        }
    }

    /// <summary>
    /// Returns true for a group with no events.
    /// </summary>
    private bool CheckIfAllEventsInGroupAreCompleted(DirectorEventGroup group)
    {
        foreach (DirectorEvent directorEvent in group.directorEvents)
        {
            if (directorEvent.state != DirectorEventState.Ended)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Follows the same delay routing as groups, using the event's own start delay.
    /// </summary>
    private void StartDirectorEventTask(DCGroupId groupId, DirectorEvent directorEvent)
    {
        if (directorEvent.delayBeforeEventStarts < MIN_DELAY_THRESHOLD)
        {
            StartDirectorEvent(groupId, directorEvent);
        }
        else
        {
            directorEvent.state = DirectorEventState.WaitingForStart;
            StartCoroutine(StartDirectorEventAfterDelay(groupId, directorEvent, directorEvent.delayBeforeEventStarts));
        }
    }

    private IEnumerator StartDirectorEventAfterDelay(DCGroupId groupId, DirectorEvent directorEvent, float delayInSeconds)
    {
        yield return new WaitForSeconds(delayInSeconds);
        StartDirectorEvent(groupId, directorEvent);
    }

    private void StartDirectorEvent(DCGroupId groupId, DirectorEvent directorEvent)
    {
        // Covers a delayed start whose group was completed while the coroutine waited.
        if (DirectorEventGroups.IsCompleted(groupId))
        {
            return;
        }
        directorEvent.state = DirectorEventState.Running;
        Debug.Log($"<color=cyan>-Director-</color> Frame: {Time.frameCount} - Starting event in group: {groupId}");
        if (directorEvent.requiresConstantEndChecks)
        {
            eventsRequiringConstantEndCheck.Add((directorEvent, groupId));
        }
        // The start action runs last, after the state and polling registration are already set.
        directorEvent.actionToDoAfterStart(UnityBoardController.singleton.GetCurrentMergeBoard());
    }

    private void EndDirectorEventTask(DCGroupId groupId, DirectorEvent directorEvent)
    {
        if (directorEvent.delayBeforeEventEnds < MIN_DELAY_THRESHOLD)
        {
            EndDirectorEvent(groupId, directorEvent);
        }
        else
        {
            directorEvent.state = DirectorEventState.WaitingForEnd;
            StartCoroutine(EndDirectorEventAfterDelay(groupId, directorEvent, directorEvent.delayBeforeEventEnds));
        }
    }

    private IEnumerator EndDirectorEventAfterDelay(DCGroupId groupId, DirectorEvent directorEvent, float delayInSeconds)
    {
        yield return new WaitForSeconds(delayInSeconds);
        EndDirectorEvent(groupId, directorEvent);
    }

    private void EndDirectorEvent(DCGroupId groupId, DirectorEvent directorEvent)
    {
        // Only Running or WaitingForEnd events may end, so a second call for the same event does
        // nothing.
        if (directorEvent.state != DirectorEventState.Running && directorEvent.state != DirectorEventState.WaitingForEnd)
        {
            return;
        }
        directorEvent.state = DirectorEventState.Ended;
        Debug.Log($"<color=cyan>-Director-</color> Frame: {Time.frameCount} - Ending event in group: {groupId}");
        if (directorEvent.requiresConstantEndChecks)
        {
            doConstantEventEndCheckClean = true;
        }
        directorEvent.actionToDoAfterEnd();
        // Goes through EndGroupTask, so the group's endDelay still applies when one event ends the
        // whole group.
        if (directorEvent.completionEndsWholeGroup)
        {
            DirectorEventGroup group = DirectorEventGroups.groups[groupId];
            EndGroupTask(groupId, group);
        }
    }

    private void DoConstantGroupEndCheck()
    {
        foreach ((DirectorEventGroup, DCGroupId) groupTuple in groupsRequiringConstantEndCheck)
        {
            DirectorEventGroup group = groupTuple.Item1;
            DCGroupId groupId = groupTuple.Item2;
            // Only Running groups are tested. EndGroupTask changes state or starts a coroutine but
            // never edits this list, so the foreach stays valid.
            if (group.state == DirectorGroupState.Running && group.shouldGroupEndCheck(UnityBoardController.singleton.GetCurrentMergeBoard()))
            {
                EndGroupTask(groupId, group);
            }
        }
    }

    private void DoConstantEventEndCheck()
    {
        foreach ((DirectorEvent, DCGroupId) eventTuple in eventsRequiringConstantEndCheck)
        {
            DirectorEvent directorEvent = eventTuple.Item1;
            DCGroupId groupId = eventTuple.Item2;
            if (directorEvent.state == DirectorEventState.Running && directorEvent.shouldEventEndCheck(UnityBoardController.singleton.GetCurrentMergeBoard()))
            {
                EndDirectorEventTask(groupId, directorEvent);
                DirectorEventGroup group = DirectorEventGroups.groups[groupId];
                // The group ends here only if all its events are already Ended. An event with an
                // end delay is still WaitingForEnd at this point.
                if (CheckIfAllEventsInGroupAreCompleted(group))
                {
                    EndGroupTask(groupId, group);
                }
            }
        }
    }

    private void CleanConstantGroupEndChecks()
    {
        // Drops every ended group, whichever path ended it.
        groupsRequiringConstantEndCheck.RemoveAll(e => e.Item1.state == DirectorGroupState.Ended);
    }

    private void CleanConstantEventEndChecks()
    {
        eventsRequiringConstantEndCheck.RemoveAll(e => e.Item1.state == DirectorEventState.Ended);
    }

    /// <summary>
    /// Public entry point that re-runs starts and ends of events in started groups, then looks for
    /// new groups to start.
    /// </summary>
    public void NotifyDirectorThatSomethingHasChanged()
    {
        // Group checks can add or remove ids in currentEventGroupIds, so a copy is iterated. A group
        // still waiting out its start delay checks its events once it starts.
        HashSet<DCGroupId> groupIdsCopy = new HashSet<DCGroupId>(currentEventGroupIds);
        foreach (DCGroupId groupId in groupIdsCopy)
        {
            // Groups waiting on a start delay are skipped; StartGroup evaluates their events once
            // the wait ends.
            if (DirectorEventGroups.groups[groupId].state == DirectorGroupState.WaitingForStart)
            {
                continue;
            }
            CheckIfEventsInGroupShouldStart(groupId);
            CheckIfEventsInGroupAreEnding(groupId);
        }
        // New groups are checked last, so a group started here has its events checked inside
        // StartGroup rather than in the loop above.
        CheckIfNewDirectorGroupsShouldStart();
    }

    public void ForceCompleteCurrentGroups()
    {
        // Ends each group in currentEventGroupIds at once and marks it completed.
        ForceEndAllActiveEventGroups();
    }
}
