/*
 * Checks how BalloonInfoFactory turns a service event or a log-on system state into balloon text,
 * title, icon and severity, and how BalloonQueue shows posted balloons one at a time. The event
 * theory builds one event per row with a fixed controller, port, phy, volume name and error count,
 * so only the event type, disk type, controller type, usage and accelerated-volume flag vary. The
 * queue test reaches private fields by reflection to see which balloon is on show and to raise the
 * tray control's close event.
 */
using System;
using System.Reflection;
using System.Threading;
using IAStorDataMgrSvcInterfaces;
using IAStorIcon;
using IAStorUtil;
using IxraDor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The balloon texts the tray icon builds from the service's events, and the order it shows
    /// them in.
    /// </summary>
    public class BalloonTests
    {
        /// <summary>
        /// Passed to the factory as the platform text; the StorageEventRebuildStarted row expects
        /// it back as the whole description.
        /// </summary>
        private const string PLATFORM = "Platform";

        /// <summary>
        /// The rows show the disk's place named by Port on an LSI controller and by Phy on an AHCI
        /// one, the accelerated flag switching the rebuild, verify and spare texts, and the
        /// VerifyErrors count of 5 appearing as error-count lines.
        /// </summary>
        [Theory]
        [InlineData(StorageEventType.StorageEventDegradedArray, DiskType.DiskPhysical, ControllerType.InterfaceLSI, DiskUsage.Unknown, false,
            "A volume is degraded: the physical disk at Controller 1, Port 2 failed.")]
        [InlineData(StorageEventType.StorageEventRebuildError, DiskType.DiskLogical, ControllerType.Ahci, DiskUsage.Unknown, false,
            "A rebuild failed on the logical disk at Controller 1, Phy 3.")]
        [InlineData(StorageEventType.StorageEventRebuildStopped_MediaError, DiskType.Sata, ControllerType.Ahci, DiskUsage.Unknown, false,
            "Rebuild stopped: media error on the unknown at Controller 1, Phy 3.")]
        [InlineData(StorageEventType.StorageEventDiskUnhealthyConfig, DiskType.DiskPhysical, ControllerType.Ahci, DiskUsage.PartialConfigured, false,
            "An unhealthy physical disk was found (partly configured).")]
        [InlineData(StorageEventType.StorageEventMetadataCorruption, DiskType.DiskLogical, ControllerType.Ahci, DiskUsage.NotConfigured, false,
            "Metadata is corrupted on the logical disk (not configured).")]
        [InlineData(StorageEventType.StorageEventRebuildStopped_SmartTimeout, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "Rebuild of Vol0 stopped: a disk timed out.")]
        [InlineData(StorageEventType.StorageEventRebuildStopped_SmartTimeout, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, true,
            "Acceleration of Vol0 stopped: a disk timed out.")]
        [InlineData(StorageEventType.StorageEventVerifyCompleted, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, true,
            "Verification of the accelerated volume Vol0 completed.")]
        [InlineData(StorageEventType.StorageEventSpareActive, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "A spare disk is now in use by Vol0.")]
        [InlineData(StorageEventType.StorageEventSpareActive, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, true,
            "A spare disk is now in use by the accelerated volume.")]
        [InlineData(StorageEventType.StorageEventVerifyNotStarted, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "The verification of Vol0 did not start.\nErrors found: 5\n")]
        [InlineData(StorageEventType.StorageEventClusterStarted, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "Clustering started for Vol0.\nErrors found: 5\nErrors not repaired: 5\n")]
        [InlineData(StorageEventType.StorageIEventVSSVerifyEnd, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "Verification of the volume group completed.")]
        [InlineData(StorageEventType.StorageIEventVolumeVerifyStalled, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false,
            "Volume verification stalled.")]
        [InlineData(StorageEventType.StorageEventRebuildStarted, DiskType.Unknown, ControllerType.Unknown, DiskUsage.Unknown, false, PLATFORM)]
        public void EventTextFollowsTheDiskOrVolume(StorageEventType type, DiskType disk, ControllerType controller, DiskUsage usage, bool isOptane, string expected)
        {
            // The title comes from SystemEvent.EventTitle, not from EventType, so every row
            // expects the same file-lock title; ParentController 1, Port 2 and Phy 3 are the
            // numbers that the disk rows quote.
            var e = new ServiceMessageEventArgs
            {
                EventType = type,
                Severity = EventSeverity.Warning,
                SystemEvent = new SystemEvent { EventTitle = StorageEventType.StorageEventFileLockError },
                DiskEvent = new DiskEvent { Type = disk, ParentControllerType = controller, Usage = usage, ParentController = 1, Port = 2, Phy = 3 },
                VolumeEvent = new VolumeEvent { VolumeName = "Vol0", IsOptane = isOptane, VerifyErrors = 5 }
            };

            BalloonInfo balloon = BalloonInfoFactory.GetBalloonInfo(e, PLATFORM);

            // Expected rows write line breaks as \n, and replacing them lets the multi-line rows
            // match the platform's own newline.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), balloon.Description);
            Assert.Equal("A settings file is locked.", balloon.Title);
            // Warning severity gives the Windows Forms warning icon.
            Assert.Equal(System.Windows.Forms.ToolTipIcon.Warning, balloon.Icon);
        }

        [Theory]
        [InlineData(SystemStateType.Raid0_HasRepair, EventSeverity.Information, "A write-back cache was retired and the volume repaired.")]
        [InlineData(SystemStateType.Degraded, EventSeverity.Warning, "A volume is degraded.")]
        [InlineData(SystemStateType.Failure, EventSeverity.Error, "The rebuild onto a spare disk ended; check the volume.")]
        [InlineData(SystemStateType.Normal, EventSeverity.Information, null)]
        [InlineData(SystemStateType.SystemNormal, EventSeverity.Information, null)]
        public void LogOnBalloonOnlyForStatesThatHaveOne(SystemStateType state, EventSeverity severity, string description)
        {
            BalloonInfo balloon = BalloonInfoFactory.GetLogOnBalloonInfo(state);

            // Normal and SystemNormal give no balloon at all; the null-conditional turns that null
            // balloon into the null description those rows expect.
            Assert.Equal(description, balloon?.Description);
            if (balloon != null)
            {
                Assert.Equal(severity, balloon.Severity);
                Assert.Equal("Storage Manager", balloon.Title);
            }
        }

        [Fact]
        public void QueueShowsBalloonsInTurn()
        {
            var icon = new NotifyIcon();
            var queue = new BalloonQueue(icon);
            // The NotifyIcon made here keeps a Windows Forms NotifyIcon in its private _icon
            // field; invoking that control's protected OnBalloonTipClosed acts as the user closing
            // the balloon.
            var tray = (System.Windows.Forms.NotifyIcon)typeof(NotifyIcon).GetField("_icon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(icon);
            Action closed = () => typeof(System.Windows.Forms.NotifyIcon).GetMethod("OnBalloonTipClosed", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tray, new object[] { EventArgs.Empty });
            // mCurrentDisplayInfo holds the balloon on show, or null when none is.
            Func<string> shown = () => ((BalloonInfo)typeof(BalloonQueue).GetField("mCurrentDisplayInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(queue))?.Title;

            // The first post shows at once, and the next two wait behind it in order.
            queue.Post(new BalloonInfo { Title = "first" });
            queue.Post(new BalloonInfo { Title = "second" });
            queue.Post(new BalloonInfo { Title = "third" });
            Assert.Equal("first", shown());
            // Closing the shown balloon brings up the next waiting one.
            closed();
            Assert.Equal("second", shown());
            // Flush drops the waiting third balloon, so after the next close nothing is left to
            // show.
            queue.Flush();
            closed();
            Assert.Null(shown());

            // A balloon whose time is up without a close event gives way to the next one posted.
            queue.DisplayTime = 0;
            queue.Post(new BalloonInfo { Title = "fourth" });
            // The 10 ms sleep lets the fourth balloon's display time of 0 run out before the fifth
            // arrives.
            Thread.Sleep(10);
            queue.Post(new BalloonInfo { Title = "fifth" });
            Assert.Equal("fifth", shown());
        }
    }
}
