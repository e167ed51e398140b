using System;
using System.Collections.Generic;
using System.Linq;
using StorageCommon;
using Utils.Enums;

namespace Utils.Messaging
{
    /// <summary>
    /// A message from the service to the clients it names.
    /// </summary>
    [Serializable]
    public abstract class Message
    {
        /// <summary>
        /// Subclasses are read back with BinaryFormatter and need [Serializable] too. Recipients is
        /// copied here, so later changes to the given sequence are not seen; null throws
        /// ArgumentNullException and an empty one reaches no receiver.
        /// </summary>
        protected Message(IEnumerable<MessengerClientEnum> recipients)
        {
            Recipients = recipients.ToArray();
        }

        public MessengerClientEnum[] Recipients { get; }
    }

    /// <summary>
    /// The acceleration status as the service last saw it.
    /// </summary>
    [Serializable]
    public class StatusMessage : Message
    {
        public StatusMessage(IEnumerable<MessengerClientEnum> recipients) : base(recipients)
        {
        }

        public OptaneStatusEnum Status { get; set; }
        public int Progress { get; set; }
        public NgsaVolumeConcatStateDomain ConcatenationState { get; set; }
        public bool IsRestartRequired { get; set; }

        public override string ToString() =>
            $"Status: {Status}, Progress: {Progress}, ConcatenationState: {ConcatenationState}, IsRestartRequired: {IsRestartRequired}";
    }

    [Serializable]
    public class TextMessage : Message
    {
        public TextMessage(IEnumerable<MessengerClientEnum> recipients) : base(recipients)
        {
        }

        public string Header { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// Carries nothing but recipients: the type alone is the message.
    /// </summary>
    [Serializable]
    public class RebootMessage : Message
    {
        public RebootMessage(IEnumerable<MessengerClientEnum> recipients) : base(recipients)
        {
        }
    }

    [Serializable]
    public class ErrorMessage : Message
    {
        public ErrorMessage(IEnumerable<MessengerClientEnum> recipients) : base(recipients)
        {
        }
    }
}
