/// <summary>
/// Holds a global spawn-allowed flag and forwards pause, resume and skip requests to the board
/// currently shown, stamping each with the current Unix time in milliseconds.
/// </summary>
public static class SpawnStopper
{
	/// <summary>
	/// Starts true, so spawning runs until DisableSpawning is called.
	/// </summary>
	private static bool allowSpawns = true;


	public static bool IsSpawningAllowed() => allowSpawns;

	public static void AllowSpawning()
	{
		allowSpawns = true;
		UnityBoardController.singleton.GetCurrentMergeBoard()
			.ResumeSpawning(Timer.GetCurrentTimeInUnixMilliseconds());
	}

	public static void DisableSpawning()
	{
		allowSpawns = false;
		UnityBoardController.singleton.GetCurrentMergeBoard().PauseSpawning(Timer.GetCurrentTimeInUnixMilliseconds());
	}

	public static void SkipSpawningTime(long time)
	{
		UnityBoardController.singleton.GetCurrentMergeBoard()
			.SkipSpawningTime(Timer.GetCurrentTimeInUnixMilliseconds(), time);
	}
}
