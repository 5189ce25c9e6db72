/*
 * Previews one DebrisDefinition outside the controller: Start puts every item into its
 * pre-transition state through the inverse table, after which PlayNormally plays the sequence with
 * its delays and PlayInstant jumps each item straight to its end state.
 */
using UnityEngine;

public class DebrisAnimationTester : MonoBehaviour
{
	public DebrisDefinition debrisDefinition;

	void Start()
	{

		for (int i = 0; i < debrisDefinition.debrisItems.Count; ++i)
		{
			DoInverseFor(debrisDefinition.debrisItems[i]);
		}
	}

	void Update()
	{

	}

	private void DoInverseFor(DebrisItem debrisItem)
	{
		DebrisActions.DoAction(DebrisActionHelper.inverses[debrisItem.action], debrisItem.target, debrisItem.spineEventName, debrisItem.spineTrackName, debrisItem.spineAnimationEndStateName);
	}

	public void PlayNormally()
	{
		// The coroutine is hosted on this MonoBehaviour, and each call starts another independent
		// playback.
		StartCoroutine(DebrisActions.DoActionForGroup(debrisDefinition.debrisItems));
	}

	public void PlayInstant()
	{
		for (int i = 0; i < debrisDefinition.debrisItems.Count; ++i)
		{
			DebrisItem debrisItem = debrisDefinition.debrisItems[i];

			DebrisActions.DoAction(DebrisActionHelper.instants[debrisItem.action], debrisItem.target, debrisItem.spineEventName, debrisItem.spineTrackName, debrisItem.spineAnimationEndStateName);
		}
	}
}
