namespace Peltemex.Core
{
    /// <summary>
    /// Severity of a logged error. Chart points order and hash by the underlying integer value.
    /// </summary>
    public enum ErrorSeverity
    {
        Info,
        Warning,
        Error,
        Critical
    }
}
