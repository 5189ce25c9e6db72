/*
 * Maps each SpawnStyle to one shared placement instance built once; NoSpawn maps to null, so a
 * lookup result must be null-checked.
 */
using System.Collections.Generic;

public static class SpawnFormulas
{
	public static readonly Dictionary<SpawnStyle, ISpawnPlacement> formulas;

	static SpawnFormulas()
	{
		formulas = new Dictionary<SpawnStyle, ISpawnPlacement>
		{
			{ SpawnStyle.NoSpawn, null },
			{ SpawnStyle.NearHorizontalAndVertical, new ClockwiseNearHorizontalAndVerticalPlacement() },
			{ SpawnStyle.Near3x3, new Clockwise3x3SpawnPlacement() },
			{ SpawnStyle.Near3x3Bigger, new Clockwise3x3BiggerSpawnPlacement() }
		};
	}
}
