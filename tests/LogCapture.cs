/*
 * Subscribes to Unity's log event for its lifetime and records each message with its log type,
 * dropping stack traces. Dispose must run to unsubscribe; until then, every later log message
 * keeps being recorded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects what the game logs while it is alive.
/// </summary>
public sealed class LogCapture : IDisposable
{
    public readonly List<(string text, LogType type)> lines = new List<(string, LogType)>();

    public LogCapture()
    {
        Application.logMessageReceived += Record;
    }

    private void Record(string condition, string stackTrace, LogType type) => lines.Add((condition, type));

    public bool Has(string part) => lines.Exists(l => l.text.Contains(part));

    public void Dispose() => Application.logMessageReceived -= Record;
}
