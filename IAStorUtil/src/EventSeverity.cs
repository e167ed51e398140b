namespace IAStorUtil
{
    /// <summary>
    /// Severity of a storage event; the tray icon shows a balloon only for the severities checked
    /// in its menu, and Success counts as information there.
    /// </summary>
    public enum EventSeverity
    {
        Information = 0,
        Warning,
        Error,
        Success,
    }
}
