using Utils.Enums;

namespace Utils.EventArgs
{
    public class OptaneStatusChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// New status comes before old; both share a type, so swapped arguments still compile.
        /// </summary>
        public OptaneStatusChangedEventArgs(OptaneStatusEnum newStatus, OptaneStatusEnum oldStatus, bool isRestartRequired)
        {
            NewStatus = newStatus;
            OldStatus = oldStatus;
            IsRestartRequired = isRestartRequired;
        }

        public OptaneStatusEnum NewStatus { get; }
        public OptaneStatusEnum OldStatus { get; }
        public bool IsRestartRequired { get; }
    }
}
