using System;
using System.IO;
using System.IO.Pipes;

namespace Utils
{
    /// <summary>
    /// Finds the running instance of the management application: it listens on a named pipe, and
    /// a ping brings its window forward.
    /// </summary>
    public class SingleInstanceAppManager
    {
        private const string PIPE_NAME = "StorageAcceleration.ManagementApplication";
        private const int PING_TIMEOUT_MILLISECONDS = 500;

        /// <summary>
        /// True when another instance answered the ping.
        /// </summary>
        public bool TryPingAnotherProcess()
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.Out))
                {
                    pipe.Connect(PING_TIMEOUT_MILLISECONDS);
                    pipe.WriteByte(1);
                    return true;
                }
            }
            catch (Exception e) when (e is TimeoutException || e is IOException)
            {
                return false;
            }
        }
    }
}
