/// <summary>
/// Logging verbosity levels, ranging from None at value 0 to All at 3.
/// </summary>
public enum CLogLevel
{
    None,
    OnlyErrors,
    ErrorsAndWarnings,
    All
}
