using System;
using System.IO;

/// <summary>
/// Collects what the game prints (the stand-ins print their calls) while it is alive.
/// </summary>
public sealed class ConsoleCapture : IDisposable
{
    private readonly TextWriter original = Console.Out;
    private readonly StringWriter captured = new StringWriter();

    public ConsoleCapture()
    {
        Console.SetOut(TextWriter.Synchronized(captured));
    }

    public string Text => captured.ToString();

    public void Dispose() => Console.SetOut(original);
}
