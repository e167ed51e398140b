namespace Utils.Messaging
{
    /// <summary>
    /// The programs that receive the service's messages.
    /// </summary>
    public enum MessengerClientEnum
    {
        CLIENT_OPTANE_ICON
    }
}
