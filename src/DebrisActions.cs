/*
 * Plays debris actions on scene objects: a group coroutine walks a list of items in order, calling
 * DoAction for each and then waiting that item's delay, while DoAction turns one action into
 * activation, a Spine event, an alpha fade or a permanent trigger animation.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DebrisActions
{
	public static IEnumerator DoActionForGroup(List<DebrisItem> debrisItems)
	{
		for (int animationIndex = 0; animationIndex < debrisItems.Count; animationIndex++)
		{
			DebrisItem debrisItem = debrisItems[animationIndex];

			if (debrisItem.target)
			{
				DoAction(debrisItem.action, debrisItem.target, debrisItem.spineEventName, debrisItem.spineTrackName, debrisItem.spineAnimationEndStateName);
			}

			// The wait runs even for an item with no target, so its delay still spaces the
			// sequence.
			yield return new WaitForSeconds(debrisItem.delayBeforeNext);
		}
	}

	public static void DoAction(DebrisAction action, GameObject go, string spineEventName, string spineTrackName, string spineAnimationEndState)
	{
		// An item with no target does nothing, wherever it is played from; DebrisController's scan
		// has logged it.
		if (!go)
		{
			return;
		}

		switch (action)
		{
			case DebrisAction.RemoveFast:
				go.SetActive(false);
				break;
			case DebrisAction.RemoveWithAnimation:
				if(!string.IsNullOrEmpty(spineEventName))
				{
					if(go.GetComponent<AnimationRunner>())
					{
						go.GetComponent<AnimationRunner>().HandleManualEvent(spineEventName);
					}
					else
					{
						Debug.LogWarning($"Trying to run Spine event {spineEventName} but AnimationRunner not found on object {go.name}");
					}
				}
				else
				{
					// Without an event name the object stays active and only its skeleton alpha
					// fades from 1 to 0 over 0.75 seconds through DOTween.
					Skeleton skeleton = go.GetComponent<SkeletonAnimation>().skeleton;
					skeleton.A = 1.0f;
					DOTween.To(() => skeleton.A, x => skeleton.A = x, 0.0f, 0.75f);
				}
				break;
			case DebrisAction.AddFast:
				go.SetActive(true);
				break;
			case DebrisAction.AddWithAnimation:
				go.SetActive(true);
				if(!string.IsNullOrEmpty(spineEventName))
				{
					go.GetComponent<AnimationRunner>().HandleManualEvent(spineEventName);
				}
				else
				{
					// The object is activated first so that the fade from alpha 0 to 1 over 0.75
					// seconds is visible.
					Skeleton skeleton = go.GetComponent<SkeletonAnimation>().skeleton;
					skeleton.A = 0.0f;
					DOTween.To(() => skeleton.A, x => skeleton.A = x, 1.0f, 0.75f);
				}
				break;
			case DebrisAction.PlayAnimation:
				// The object name, track, event and end state go to the permanent animation
				// controller as one tuple; None and any other value match no case and do nothing.
				PermanentAnimationController.singleton.PlayTriggerAnimation((go.name, spineTrackName, spineEventName, spineAnimationEndState));
				break;
		}
	}
}
