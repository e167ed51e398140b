using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace Utils.Messaging
{
    /// <summary>
    /// A client's end: connects to the service's MessageSender, and connects again whenever the
    /// service goes away, and hands on the messages addressed to its client.
    /// </summary>
    public class MessageReceiver
    {
        /// <summary>
        /// Both connect timeout and pause after a failure: a missing service is tried about every
        /// two seconds.
        /// </summary>
        private const int RETRY_MILLISECONDS = 1000;

        private readonly MessengerClientEnum _client;
        private readonly Action<Message> _onMessage;
        private volatile bool _isReceiving;
        private NamedPipeClientStream _pipe;

        public MessageReceiver(MessengerClientEnum client, Action<Message> onMessage)
        {
            _client = client;
            _onMessage = onMessage;
        }

        public void StartReceiving()
        {
            _isReceiving = true;
            // Background, so this thread never keeps the process from exiting.
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public void StopReceiving()
        {
            // Cleared before the pipe is disposed, so Receive leaves its loop when the read fails
            // instead of reconnecting.
            _isReceiving = false;
            _pipe?.Dispose();
        }

        private void Receive()
        {
            var formatter = new BinaryFormatter();
            while (_isReceiving)
            {
                try
                {
                    using (_pipe = new NamedPipeClientStream(".", MessageSender.PIPE_NAME, PipeDirection.In))
                    {
                        _pipe.Connect(RETRY_MILLISECONDS);
                        while (_isReceiving)
                        {
                            var message = (Message)formatter.Deserialize(_pipe);
                            if (message.Recipients.Contains(_client))
                            {
                                // Runs on this thread; if it throws one of the four caught kinds
                                // the pipe reconnects, any other goes unhandled.
                                _onMessage(message);
                            }
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is TimeoutException || e is SerializationException || e is ObjectDisposedException)
                {
                    // The service is not there (yet) or has gone away: try again.
                    Thread.Sleep(RETRY_MILLISECONDS);
                }
            }
        }
    }
}
