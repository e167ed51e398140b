using Utils.ErrorCodes;

namespace Utils.Exceptions
{
    public class RebootPendingException : OptaneException
    {
        /// <summary>
        /// Always RebootPending, with this fixed message and no inner exception.
        /// </summary>
        public RebootPendingException() : base(UIErrorCode.RebootPending, "A restart is pending.", null)
        {
        }
    }
}
