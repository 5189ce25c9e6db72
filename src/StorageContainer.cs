/*
 * A capped counter of stored spawns that Newtonsoft.Json saves through its private fields; adds
 * and takes are clamped, and each returns how many actually moved.
 */
using System;
using Newtonsoft.Json;

public class StorageContainer
{
	[JsonProperty] private int maxLimit;

	[JsonProperty] private int currentAmount;

	public StorageContainer()
	{
	}

	public StorageContainer(int max)
	{
		maxLimit = max;
		currentAmount = 0;
	}

	/// <summary>
	/// Merges two stores: the amounts are summed without clamping, and because IsFull uses &lt;=, a
	/// result over the limit still counts as full.
	/// </summary>
	public StorageContainer(StorageContainer container1, StorageContainer container2, int max)
	{
		maxLimit = max;
		currentAmount = container1.GetCurrentAmount() + container2.GetCurrentAmount();
	}

	public int TryToTake(int howManyAreWanted)
	{
		if (howManyAreWanted < 1)
		{
			return 0;
		}

		var wishCount = Math.Min(howManyAreWanted, currentAmount);
		currentAmount -= wishCount;

		return wishCount;
	}

	public int AddToContainerIfThereIsSpace(int howManyToAdd)
	{
		if (howManyToAdd < 1)
		{
			return 0;
		}

		// A store merged above its limit takes nothing until it is below it again.
		if (maxLimit <= currentAmount)
		{
			return 0;
		}

		var available = maxLimit - currentAmount;
		// Example: with max 5 and current 3, asking to add 4 adds 2 and returns 2.
		var wishCount = Math.Min(howManyToAdd, available);
		currentAmount += wishCount;

		return wishCount;
	}

	public int GetCurrentAmount() => currentAmount;

	public int GetMaxAmount() => maxLimit;

	public bool IsFull() => maxLimit <= currentAmount;
}
