using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Every test run saves into a fresh folder of its own.
/// </summary>
internal static class TestSetup
{
    [ModuleInitializer]
    internal static void UseFreshSaveFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
    }
}
