using System;
using Utils.ErrorCodes;

namespace Utils.Exceptions
{
    /// <summary>
    /// Each overload passes null for whichever of message and inner exception it lacks.
    /// </summary>
    public class UIException : OptaneException
    {
        public UIException(UIErrorCode code) : base(code, null, null)
        {
        }

        public UIException(UIErrorCode code, string message) : base(code, message, null)
        {
        }

        public UIException(UIErrorCode code, Exception innerException) : base(code, null, innerException)
        {
        }
    }
}
