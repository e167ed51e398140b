/*
 * Tests the watcher service side. ServiceModel must follow edits to the state file supplied by
 * StateFileTests, and MessageSender and MessageReceiver must deliver status messages only to the
 * addressed client, including a message sent before the receiver started.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using OptaneWatcherService.Model;
using StorageCommon;
using Utils.Enums;
using Utils.Messaging;
using Xunit;

namespace Tests
{
    public class WatcherServiceTests : StateFileTests
    {
        [Fact]
        public void ServiceModelFollowsTheMiddleware()
        {
            var model = new ServiceModel();
            var changed = new AutoResetEvent(false);
            var initialized = false;
            model.MiddlewareInitialized += (s, e) => initialized = true;
            model.StatusChanged += (s, e) => changed.Set();

            model.InitializeMiddleware();
            // InitializeMiddleware raises StatusChanged at some later time, so the test waits up
            // to ten seconds on the event.
            Assert.True(changed.WaitOne(10000));
            Assert.True(initialized);
            Assert.Equal(OptaneStatusEnum.STARTING, model.Status);

            // EditState replaces the idle operation in the state file with EnableMigration and
            // adds the restart and concatenation elements. The model picks up the change without
            // the test calling it, so the status is polled with SpinUntil.
            EditState("<OperationStatus>None</OperationStatus>", "<OperationStatus>EnableMigration</OperationStatus><IsRestartRequired>true</IsRestartRequired><VolumeConcatState>PinnedToSingleDevice</VolumeConcatState>");
            Assert.True(SpinWait.SpinUntil(() => model.Status == OptaneStatusEnum.Enabling, 10000));
            Assert.True(model.IsRestartRequired);
            Assert.Equal(NgsaVolumeConcatStateDomain.PinnedToSingleDevice, model.ConcatenationStatus);
        }

        [Fact]
        public void ReceiverTakesOnlyMessagesForItsClient()
        {
            var sender = new MessageSender();
            var received = new BlockingCollection<Message>();
            var receiver = new MessageReceiver(MessengerClientEnum.CLIENT_OPTANE_ICON, received.Add);
            Assert.True(sender.StartSending().WaitHandle.WaitOne(5000));
            receiver.StartReceiving();
            try
            {
                // The messages are sent again on every attempt because the receiver may connect
                // after the first sends. Only the status message addressed to the icon client,
                // with progress 40, ends the wait.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    sender.Send(new TextMessage(new MessengerClientEnum[0]) { Header = "not for the icon" });
                    sender.Send(new StatusMessage(new[] { MessengerClientEnum.CLIENT_OPTANE_ICON }) { Status = OptaneStatusEnum.Enabled, Progress = 40 });
                    return received.TryTake(out var message, 500) && message is StatusMessage status &&
                           status.Status == OptaneStatusEnum.Enabled && status.Progress == 40;
                }, 10000));
                // The text message has no recipients, so it must never reach the icon's receiver.
                Assert.DoesNotContain(received, message => message is TextMessage);
            }
            finally
            {
                receiver.StopReceiving();
                Assert.True(sender.StopSending().WaitHandle.WaitOne(5000));
                Assert.False(sender.IsSending);
            }
        }

        [Fact]
        public void ReceiverConnectingLaterGetsTheLastMessage()
        {
            var sender = new MessageSender();
            var received = new BlockingCollection<Message>();
            var receiver = new MessageReceiver(MessengerClientEnum.CLIENT_OPTANE_ICON, received.Add);
            Assert.True(sender.StartSending().WaitHandle.WaitOne(5000));
            // The status is sent before the receiver starts, yet the receiver must still obtain it
            // once it connects.
            sender.Send(new StatusMessage(new[] { MessengerClientEnum.CLIENT_OPTANE_ICON }) { Status = OptaneStatusEnum.Disabled });
            receiver.StartReceiving();
            try
            {
                Assert.True(received.TryTake(out var message, 10000));
                Assert.Equal(OptaneStatusEnum.Disabled, ((StatusMessage)message).Status);
            }
            finally
            {
                receiver.StopReceiving();
                sender.StopSending().WaitHandle.WaitOne(5000);
            }
        }
    }
}
