/*
 * Drives StorageIcon against a Publisher service hosted over net.tcp at DataMgrSvc's address,
 * reading the icon's private tray control, static icons, menu items and balloon queue by
 * reflection to check tooltip, icon, menu title, balloons, saved preferences and resubscription
 * after a lost channel. A test opens the host before or after starting the icon, depending on
 * whether the service should be up at start. Dispose stops the icon, aborts the host and removes
 * the preferences folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using DataMgrSvc;
using IAStorDataMgrSvcInterfaces;
using IAStorIcon;
using IAStorUtil;
using IAStorUtil.Preferences;
using IxraDor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The storage tray icon, with the data manager stand-in hosted on the icon's endpoint; the
    /// icon's changes run on this thread, so each wait pumps its messages.
    /// </summary>
    public class StorageIconTests : IDisposable
    {
        private const string NOT_RUNNING = "The storage service is not running or is being repaired.";
        /// <summary>
        /// A fresh folder set as XDG_CONFIG_HOME, so preference files written during a test land
        /// there and are deleted in Dispose.
        /// </summary>
        private readonly string _preferences = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// One Publisher instance serves every host made in a test, so its SubscriberCount and
        /// SystemState outlast a host that is aborted and replaced.
        /// </summary>
        private readonly Publisher _publisher = new Publisher();
        private ServiceHost _host;
        private StorageIcon _storageIcon;

        public StorageIconTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _preferences);
            _host = Host();
        }

        /// <summary>
        /// Builds a new, unopened host each time; an aborted ServiceHost cannot be opened again, so
        /// the lost-channel test needs a second one.
        /// </summary>
        private ServiceHost Host()
        {
            var host = new ServiceHost(_publisher);
            host.AddServiceEndpoint(typeof(IPublisher), new NetTcpBinding(SecurityMode.None), DataMgrSvc.Program.ADDRESS);
            return host;
        }

        public void Dispose()
        {
            _storageIcon?.Stop();
            _host.Abort();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            if (Directory.Exists(_preferences))
            {
                Directory.Delete(_preferences, true);
            }
        }

        /// <summary>
        /// A Type as owner reads a static field, any other object an instance field of its runtime
        /// type.
        /// </summary>
        private static object Field(object owner, string name) =>
            (owner as Type ?? owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .GetValue(owner is Type ? null : owner);

        /// <summary>
        /// StorageIcon's _icon is a wrapper whose own _icon field is the Windows Forms tray
        /// control.
        /// </summary>
        private System.Windows.Forms.NotifyIcon Tray => (System.Windows.Forms.NotifyIcon)Field(Field(_storageIcon, "_icon"), "_icon");

        /// <summary>
        /// The state icons are static fields, so comparing Tray.Icon with one checks by reference
        /// which icon is set.
        /// </summary>
        private static Icon TrayIcon(string name) => (Icon)Field(typeof(StorageIcon), name);

        private ToolStripMenuItem MenuItem(string name) => (ToolStripMenuItem)Field(_storageIcon, name);

        private BalloonInfo Shown => (BalloonInfo)Field(Field(_storageIcon, "_balloonQueue"), "mCurrentDisplayInfo");

        private Queue<BalloonInfo> Pending => (Queue<BalloonInfo>)Field(Field(_storageIcon, "_balloonQueue"), "mQueue");

        /// <summary>
        /// Pumps this thread's messages on each poll; gives false after 20 seconds, which the
        /// asserts turn into a failure.
        /// </summary>
        private static bool Until(Func<bool> condition) => SpinWait.SpinUntil(() =>
        {
            Application.DoEvents();
            return condition();
        }, 20000);

        private void StartSubscribed()
        {
            // The host opens before the icon starts, so the first subscription pass finds the
            // service.
            _host.Open();
            _storageIcon = new StorageIcon();
            _storageIcon.Start();
            // The subscription pass ends before the test goes on: a pass still running when the
            // icon stops would retry into the next test's service (the proxy is static).
            Assert.True(Until(() => _publisher.SubscriberCount == 1 && !(bool)Field(typeof(StorageIcon), "_tryingSubscription")));
        }

        /// <summary>
        /// Sets the icon's "platform" app setting in the configuration that Mono has read.
        /// </summary>
        private static void Platform(string value)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var configuration = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            configuration.AppSettings.Settings["platform"].Value = value;
        }

        private static ServiceMessageEventArgs Event(StorageEventType type, EventSeverity severity, SystemStateType state) =>
            new ServiceMessageEventArgs
            {
                EventType = type,
                Severity = severity,
                SystemEvent = new SystemEvent { SystemState = state, EventTitle = StorageEventType.StorageEventUnsupportedPlatform },
                DiskEvent = new DiskEvent(),
                VolumeEvent = new VolumeEvent { VolumeName = "Vol0" }
            };

        [Fact]
        public void StartsWithoutTheServiceThenSubscribes()
        {
            // With ServerBit set the title becomes Server Storage Manager, and SystemWarning picks
            // the warning icons: the no-service one while the host is closed, the plain one once
            // subscribed.
            _publisher.ServerBit = true;
            _publisher.SystemState = SystemStateType.SystemWarning;
            _storageIcon = new StorageIcon();
            _storageIcon.Start();
            Assert.True(Until(() => Tray.Text == NOT_RUNNING && Tray.Icon == TrayIcon("_noServiceWarningIcon")));

            _host.Open();
            Assert.True(Until(() => Tray.Text == "Server Storage Manager" && Tray.Icon == TrayIcon("_warningIcon")));
            Assert.Equal("Server Storage Manager", ((ToolStripLabel)Field(_storageIcon, "_menuTitle")).Text);
            Assert.Equal(1, _publisher.SubscriberCount);
        }

        [Fact]
        public void PlatformSettingNamesThePlatformAndKeepsTheStateIcon()
        {
            _publisher.SystemState = SystemStateType.SystemError;
            // The server setting gives the same server title while the state still picks the error
            // icon; finally resets it to empty so later tests see no platform.
            Platform("server");
            try
            {
                StartSubscribed();
                Assert.True(Until(() => Tray.Text == "Server Storage Manager" && Tray.Icon == TrayIcon("_errorIcon")));
            }
            finally
            {
                Platform("");
            }
        }

        [Fact]
        public void ServiceEventsSetIconAndTooltipAndPostBalloons()
        {
            _publisher.SystemState = SystemStateType.Rebuilding;
            StartSubscribed();
            Assert.True(Until(() => Shown?.Description == "A volume is rebuilding onto a spare disk."));

            ServiceMessageEventArgs error = Event(StorageEventType.StorageEventIOError, EventSeverity.Error, SystemStateType.SystemError);
            error.SystemEvent.EventDescription = StorageEventType.StorageEventIOError;
            error.SystemEvent.EventArguments = "Vol0";
            _publisher.Publish(error);
            // An event whose SystemEvent carries a state sets the tooltip to the description built
            // with its arguments, and sets the error icon.
            Assert.True(Until(() => Tray.Text == "An I/O error occurred on Vol0." && Tray.Icon == TrayIcon("_errorIcon")));

            // A state of None leaves tooltip and icon alone and only posts a balloon, which waits
            // behind the rebuilding balloon still on show and carries the plain title, not the
            // event's.
            ServiceMessageEventArgs notice = Event(StorageEventType.StorageEventIOError, EventSeverity.Error, SystemStateType.None);
            _publisher.Publish(notice);
            Assert.True(Until(() => Pending.Count == 1));
            Assert.Equal("An I/O error occurred on Vol0.", Pending.Peek().Description);
            Assert.Equal("Storage Manager", Pending.Peek().Title);
            Assert.Equal("An I/O error occurred on Vol0.", Tray.Text);

            // With a 70-character argument the tooltip falls back to the plain title instead of
            // the description.
            error.SystemEvent.EventArguments = new string('V', 70);
            _publisher.Publish(error);
            Assert.True(Until(() => Tray.Text == "Storage Manager"));
        }

        [Fact]
        public void BalloonsShowOnlyForTheCheckedSeverities()
        {
            // The icon is not started and no host is open; publishing on the static client posts
            // the balloons before Publish returns, so no wait is needed.
            _storageIcon = new StorageIcon();
            var client = (PublisherClient)Field(typeof(StorageIcon), "_publisherClient");
            // From the default of all checked, these clicks leave only errors on; the Success
            // event is held back along with the Warning one.
            MenuItem("_menuShowWarning").PerformClick();
            MenuItem("_menuShowInfo").PerformClick();

            client.Publish(Event(StorageEventType.StorageEventIOError, EventSeverity.Warning, SystemStateType.None));
            client.Publish(Event(StorageEventType.StorageEventIOError, EventSeverity.Success, SystemStateType.None));
            Assert.Null(Shown);
            client.Publish(Event(StorageEventType.StorageEventIOError, EventSeverity.Error, SystemStateType.None));
            Assert.Equal(EventSeverity.Error, Shown.Severity);

            // Now errors are off and information on: the error event shows nothing, and the
            // information balloon waits behind the error balloon still on show.
            MenuItem("_menuShowError").PerformClick();
            MenuItem("_menuShowInfo").PerformClick();
            client.Publish(Event(StorageEventType.StorageEventIOError, EventSeverity.Error, SystemStateType.None));
            client.Publish(Event(StorageEventType.StorageEventIOError, EventSeverity.Information, SystemStateType.None));
            Assert.Equal(EventSeverity.Information, Assert.Single(Pending).Severity);
        }

        [Fact]
        public void MenuSavesTheSettingsAndAnEditOfTheFileReloadsThem()
        {
            _storageIcon = new StorageIcon();
            Assert.True(TrayIconSettings.Create().ShowInfo);
            MenuItem("_menuShowInfo").PerformClick();
            Assert.False(TrayIconSettings.Create().ShowInfo);

            string file = Path.Combine(SystemPreferencesBuilder.PathToUserFile, "NAISettings.xml");
            // An outside edit of the saved file is picked up and updates the menu checks; the
            // untouched warning item stays checked.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<ShowError>true", "<ShowError>false").Replace("<ShowInfo>false", "<ShowInfo>true"));
            Assert.True(Until(() => !MenuItem("_menuShowError").Checked && MenuItem("_menuShowInfo").Checked));
            Assert.True(MenuItem("_menuShowWarning").Checked);
        }

        [Fact]
        public void OpenConsoleLogsAConsoleThatCannotStart()
        {
            // The console stand-in sits beside IAStorIcon.exe; beside the test host there is none.
            var log = new StringWriter();
            // Catches the trace line the icon writes when the console fails to start; Flush pushes
            // it to the writer before the check, and finally removes the listener so later tests
            // do not write into it.
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                _storageIcon = new StorageIcon();
                MenuItem("_openUiConsole").PerformClick();
                Trace.Flush();
                Assert.StartsWith("StorageIcon.cs. OpenUiConsole_Click:", log.ToString());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void LostChannelResubscribesAndStopUnsubscribes()
        {
            _publisher.SystemState = SystemStateType.SystemBusy;
            StartSubscribed();
            Assert.True(Until(() => Tray.Icon == TrayIcon("_busyIcon")));

            // The service goes away and comes back. Mono's client does not see it go, so the test
            // aborts the channel as .NET's would fault; the host is down first, since a Mono host
            // drops a connection that comes while it is closing the lost one.
            _host.Abort();
            ((ClientBase<IPublisher>)Field(typeof(StorageIcon), "_serverProxy")).Abort();
            // Losing the channel switches to the no-service icon while the icon goes on trying to
            // subscribe.
            Assert.True(Until(() => Tray.Icon == TrayIcon("_noServiceWarningIcon")));

            _publisher.SystemState = SystemStateType.SystemNormal;
            _host = Host();
            _host.Open();
            // The shared Publisher still counts the lost channel's subscription, so a successful
            // resubscription makes two.
            Assert.True(Until(() => _publisher.SubscriberCount == 2 && Tray.Icon == TrayIcon("_normalIcon")));

            _storageIcon.Stop();
            // Stop removes only the live subscription, leaving the lost one counted.
            Assert.Equal(1, _publisher.SubscriberCount);
            // Disposing after the channel is lost still releases the icon.
            ((ClientBase<IPublisher>)Field(typeof(StorageIcon), "_serverProxy")).Abort();
            _storageIcon.Dispose();
            // Cleared so that the test's Dispose does not stop the icon a second time.
            _storageIcon = null;
        }
    }
}
