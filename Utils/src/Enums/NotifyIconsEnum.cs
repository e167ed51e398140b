namespace Utils.Enums
{
    /// <summary>
    /// The icons the tray client shows.
    /// </summary>
    public enum NotifyIconsEnum
    {
        Loading,
        Alert
    }
}
