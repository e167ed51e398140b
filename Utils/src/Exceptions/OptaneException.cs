using System;

namespace Utils.Exceptions
{
    /// <summary>
    /// Base of the tool's errors: each carries the error code that names it.
    /// </summary>
    public abstract class OptaneException : Exception
    {
        protected OptaneException(Enum error, string message, Exception innerException)
            : base(message ?? error.ToString(), innerException)
        {
            Error = error;
        }

        public Enum Error { get; }

        /// <summary>
        /// The code and the message as they are, for logs and support.
        /// </summary>
        public string NonLocalizableStorageErrorMessage => $"{Error.GetType().Name}.{Error} ({Convert.ToInt32(Error)}): {Message}";
    }
}
