using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace Utils.Messaging
{
    /// <summary>
    /// The service's end: a named pipe server that every receiver connects to; each message goes to
    /// all of them, and each receiver keeps those addressed to its client.
    /// </summary>
    public class MessageSender
    {
        internal const string PIPE_NAME = "StorageAcceleration.Messenger";

        private readonly List<NamedPipeServerStream> _clients = new List<NamedPipeServerStream>();
        private readonly BinaryFormatter _formatter = new BinaryFormatter();
        private Thread _listener;
        private Message _lastMessage;

        public bool IsSending { get; private set; }

        /// <summary>
        /// Starts accepting receivers; the event is set once the pipe is open.
        /// </summary>
        public ManualResetEventSlim StartSending()
        {
            var started = new ManualResetEventSlim();
            IsSending = true;
            _listener = new Thread(() => Listen(started)) { IsBackground = true };
            _listener.Start();
            return started;
        }

        /// <summary>
        /// Stops accepting and closes every receiver's pipe; the event is set once all is closed.
        /// </summary>
        public ManualResetEventSlim StopSending()
        {
            var stopped = new ManualResetEventSlim();
            IsSending = false;
            // A connection of our own ends the listener's wait for the next receiver.
            using (var wake = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.In))
            {
                try { wake.Connect(1000); } catch (IOException) { } catch (System.TimeoutException) { }
            }
            _listener?.Join();
            lock (_clients)
            {
                _clients.ForEach(client => client.Dispose());
                _clients.Clear();
            }
            stopped.Set();
            return stopped;
        }

        /// <summary>
        /// Sends the message to every receiver; one that connects later gets it first.
        /// </summary>
        public void Send(Message message)
        {
            lock (_clients)
            {
                _lastMessage = message;
                foreach (var client in _clients.ToArray())
                {
                    SendTo(client, message);
                }
            }
        }

        private void SendTo(NamedPipeServerStream client, Message message)
        {
            try
            {
                _formatter.Serialize(client, message);
                client.Flush();
            }
            catch (IOException)
            {
                // The receiver has gone away.
                client.Dispose();
                _clients.Remove(client);
            }
        }

        private void Listen(ManualResetEventSlim started)
        {
            while (IsSending)
            {
                var pipe = new NamedPipeServerStream(PIPE_NAME, PipeDirection.Out, NamedPipeServerStream.MaxAllowedServerInstances);
                started.Set();
                pipe.WaitForConnection();
                if (!IsSending)
                {
                    pipe.Dispose();
                    return;
                }
                lock (_clients)
                {
                    _clients.Add(pipe);
                    if (_lastMessage != null)
                    {
                        SendTo(pipe, _lastMessage);
                    }
                }
            }
        }
    }
}
