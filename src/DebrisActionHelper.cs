/*
 * Maps each DebrisAction to a related action through two lookup tables, which the debris player
 * and controller index by an item's action; a value without an entry makes the indexer throw
 * KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DebrisActionHelper
{
	/// <summary>
	/// Removals invert to AddFast and additions to RemoveFast, so a reset shows what will be
	/// removed and hides what will be added.
	/// </summary>
	public static readonly Dictionary<DebrisAction, DebrisAction> inverses = new Dictionary<DebrisAction, DebrisAction> {
		{ DebrisAction.None, DebrisAction.None },
		{ DebrisAction.RemoveFast, DebrisAction.AddFast },
		{ DebrisAction.RemoveWithAnimation, DebrisAction.AddFast },
		{ DebrisAction.AddFast, DebrisAction.RemoveFast },
		{ DebrisAction.AddWithAnimation, DebrisAction.RemoveFast },
		{ DebrisAction.PlayAnimation, DebrisAction.None }
	};

	/// <summary>
	/// Animated variants collapse to their Fast form, and PlayAnimation maps to None, so instant
	/// completion plays no trigger animation.
	/// </summary>
	public static readonly Dictionary<DebrisAction, DebrisAction> instants = new Dictionary<DebrisAction, DebrisAction> {
		{ DebrisAction.None, DebrisAction.None },
		{ DebrisAction.RemoveFast, DebrisAction.RemoveFast },
		{ DebrisAction.RemoveWithAnimation, DebrisAction.RemoveFast },
		{ DebrisAction.AddFast, DebrisAction.AddFast },
		{ DebrisAction.AddWithAnimation, DebrisAction.AddFast },
		{ DebrisAction.PlayAnimation, DebrisAction.None }
	};
}
