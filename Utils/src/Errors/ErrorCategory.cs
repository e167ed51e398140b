namespace Utils.Errors
{
    public enum ErrorCategory
    {
        /// <summary>
        /// The only member and 0, so an unset category reads as Optane.
        /// </summary>
        Optane
    }
}
