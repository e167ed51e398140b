/*
 * Turns storage-service events and array states into the text shown in balloon notifications.
 * GetStorageEventStringFromType maps a StorageEventType to a localized format string, and
 * platformString is the fallback for anything it does not know. GetBalloonEvent fills that format
 * string with disk or volume details taken from the ServiceMessageEventArgs. GetBalloonInfo
 * combines that body with a title, mapped from SystemEvent.EventTitle, and the event's severity.
 * GetLogOnBalloonInfo builds a separate summary from a SystemStateType, or returns null. Every
 * method is static and stateless, so any of them may be called in any order.
 */
using IxraDor;
using IAStorDataMgrSvcInterfaces;
using IAStorIcon.L10N;
using System;
using System.Globalization;
using System.Text;

namespace IAStorIcon
{
    /// <summary>
    /// Creates BalloonInfo object based on ServiceMessageArgs
    /// </summary>
    public sealed class BalloonInfoFactory
    {
        /// <summary>
        /// Private constructor: the class only holds static methods and is never instantiated.
        /// </summary>
        private BalloonInfoFactory()
        {
        }

        #region Public static methods
        public static string GetStorageEventStringFromType(StorageEventType eventType, string platformString)
        {
            // Passes the Optane flag as false, so this overload always gives the default wording
            // for smart-timeout and verify-completed. Every other type maps the same either way.
            return GetStorageEventStringFromType(eventType, platformString, false);
        }

        /// <summary>
        /// Maps an event type to its localized format string. Unknown types, and the
        /// unsupported-platform event, fall back to platformString, so callers always get a
        /// non-null string if platformString is non-null.
        /// </summary>
        public static string GetStorageEventStringFromType(StorageEventType eventType, string platformString, bool isVolumeEventAndOptaneVolume)
        {
            // This switch is a plain lookup with no side effects. A new event type needs a case
            // here. If its text has placeholders, it also needs a case in GetBalloonEvent that
            // supplies the matching arguments.
            switch (eventType)
            {
                case StorageEventType.StorageEventUnsupportedPlatform:
                    // Gives the same result as the default branch at the end of the switch.
                    return platformString;
                case StorageEventType.StorageEventFileUpdateError:
                    return L10N.IAStorIcon.I_1_0_17;

                case StorageEventType.StorageEventFileLockError:
                    return L10N.IAStorIcon.I_1_0_18;
                case StorageEventType.StorageEventDXE_SRepaired:
                    return L10N.IAStorIcon.I_1_0_50;

                case StorageEventType.StorageEventRebuildStarted:
                    return L10N.IAStorIcon.I_1_0_3;

                case StorageEventType.StorageEventRebuildResumed:
                    return L10N.IAStorIcon.I_1_0_4;

                case StorageEventType.StorageEventRebuildCompleted:
                    return L10N.IAStorIcon.I_1_0_5;

                case StorageEventType.StorageEventRebuildOfHotSpareDiskStarted:
                    return L10N.IAStorIcon.I_1_0_43;

                case StorageEventType.StorageEventRebuildOfHotSpareDiskCompleted:
                    return L10N.IAStorIcon.I_1_0_44;

                case StorageEventType.StorageEventDegradedArray:
                    return L10N.IAStorIcon.I_1_0_10;

                case StorageEventType.StorageEventRebuildError:
                    return L10N.IAStorIcon.I_1_0_11;

                case StorageEventType.StorageEventDiskUnhealthyConfig:
                    return L10N.IAStorIcon.I_1_0_12;

                case StorageEventType.StorageEventMetadataCorruption:
                    return L10N.IAStorIcon.I_1_0_13;

                case StorageEventType.StorageEventRebuildStopped_SmartFailure:
                    return L10N.IAStorIcon.I_1_0_14;

                case StorageEventType.StorageEventRebuildStopped_MediaError:
                    return L10N.IAStorIcon.I_1_0_15;

                case StorageEventType.StorageEventRebuildStopped_SmartTimeout:
                    // Smart-timeout and verify-completed each have a second wording for Optane
                    // volumes; the flag only matters for these two cases.
                    if (!isVolumeEventAndOptaneVolume)
                    {
                        return L10N.IAStorIcon.I_1_0_19;
                    }
                    // Reached only when the flag is true. The two-argument overload never gets
                    // here.
                    return L10N.IAStorIcon.I_1_0_19_2;

                case StorageEventType.StorageEventVerifyStarted:
                    return L10N.IAStorIcon.I_1_0_34;

                case StorageEventType.StorageEventVerifyResumed:
                    return L10N.IAStorIcon.I_1_0_35;

                case StorageEventType.StorageEventVerifyCompleted:
                    // GetBalloonEvent passes VolumeEvent.IsOptane for this type, so the Optane
                    // wording depends on the volume carried by the event.
                    if (!isVolumeEventAndOptaneVolume)
                    {
                        return L10N.IAStorIcon.I_1_0_36;
                    }
                    return L10N.IAStorIcon.I_1_0_36_2;

                case StorageEventType.StorageEventIOError:
                    return L10N.IAStorIcon.I_1_0_20;

                case StorageEventType.StorageEventDiskReset:
                    return L10N.IAStorIcon.I_1_0_21;

                case StorageEventType.StorageEventRebuildNotStarted:
                    return L10N.IAStorIcon.I_1_0_22;

                case StorageEventType.StorageEventVerifyNotStarted:
                    return L10N.IAStorIcon.I_1_0_23;

                case StorageEventType.StorageEventVolumeVerifyNotStarted:
                    return L10N.IAStorIcon.I_1_0_24;

                case StorageEventType.StorageEventClusterStarted:
                    return L10N.IAStorIcon.I_1_0_25;

                case StorageEventType.StorageEventClusterLost:
                    return L10N.IAStorIcon.I_1_0_26;

                case StorageEventType.StorageEventClusteredStateLost:
                    return L10N.IAStorIcon.I_1_0_27;

                case StorageEventType.StorageEventLegacyMetadataFormat:
                    return L10N.IAStorIcon.I_1_0_28;

                case StorageEventType.StorageEventMCDDiskError:
                    return L10N.IAStorIcon.I_1_0_29;

                case StorageEventType.StorageEventFailedRedundancy:
                    return L10N.IAStorIcon.I_1_0_30;

                case StorageEventType.StorageEventInterruptedVerify:
                    return L10N.IAStorIcon.I_1_0_31;

                case StorageEventType.StorageEventSpareActive:
                    return L10N.IAStorIcon.I_1_0_32;

                case StorageEventType.StorageEventMultipleDegraded:
                    return L10N.IAStorIcon.I_1_0_33;

                case StorageEventType.StorageEventVerifyMismatch:
                    return L10N.IAStorIcon.I_1_0_37;

                case StorageEventType.StorageEventVerify0Fix:
                    return L10N.IAStorIcon.I_1_0_38;

                case StorageEventType.StorageEventVerifyParityFix:
                    return L10N.IAStorIcon.I_1_0_39;

                case StorageEventType.StorageEventVerifyParity0Fix:
                    return L10N.IAStorIcon.I_1_0_40;

                case StorageEventType.StorageEventAutorespond:
                    return L10N.IAStorIcon.I_1_0_41;

                case StorageEventType.StorageEventWriteBackRetired:
                    return L10N.IAStorIcon.I_1_0_45;

                case StorageEventType.StorageEventWriteBackRetiredFailed:
                    return L10N.IAStorIcon.I_1_0_46;

                case StorageEventType.StorageEventVolumePartialRebuild:
                    return L10N.IAStorIcon.I_1_0_47;

                case StorageEventType.StorageEventVolumeAllRebuild:
                    return L10N.IAStorIcon.I_1_0_48;

                case StorageEventType.StorageEventVolumePartialInitialize:
                    return L10N.IAStorIcon.I_1_0_49;

                // This type and the bad-block types below are mapped here but have no case in
                // GetBalloonEvent. As a balloon body they fall to its default and show
                // platformString. The mapping still matters when the type arrives as
                // SystemEvent.EventTitle.
                case StorageEventType.StorageEventCorruptedData:
                    return L10N.IAStorIcon.I_1_0_6;
                case StorageEventType.StorageEventFalsePositiveBadBlock:
                    return L10N.IAStorIcon.I_1_0_7;
                case StorageEventType.StorageEventGenuineBadBlock:
                    return L10N.IAStorIcon.I_1_0_8;
                case StorageEventType.StorageEventUnknownBadBlock:
                    return L10N.IAStorIcon.I_1_0_9;

                case StorageEventType.StorageEventWriteCacheInValidated:
                    return L10N.IAStorIcon.I_1_0_2;
                case StorageEventType.StorageEventVolumeInit:
                    return L10N.IAStorIcon.I_1_0_42;

                // Group-verify-completed and VSS-verify-end share one string, as do the two
                // group/VSS stalled events.
                case StorageEventType.StorageIEventGroupVerifyCompleted:
                    return L10N.IAStorIcon.I_11_5_1;
                case StorageEventType.StorageIEventGroupVerifyStalled:
                    return L10N.IAStorIcon.I_11_5_3;

                case StorageEventType.StorageIEventVSSVerifyEnd:
                    return L10N.IAStorIcon.I_11_5_1;

                case StorageEventType.StorageIEventVolumeVerifyCompleted:
                    return L10N.IAStorIcon.I_11_5_2;
                case StorageEventType.StorageIEventVolumeVerifyStalled:
                    return L10N.IAStorIcon.I_11_5_4;
                case StorageEventType.StorageIEventVSSVerifyStalled:
                    return L10N.IAStorIcon.I_11_5_3;
                // Any enum value without a case lands here, including an integer cast to
                // StorageEventType that matches no named member.
                default:
                    return platformString;
            }
        }

        /// <summary>
        /// Creates BalloonInfo object based on contraints specified in
        /// the ServiceMessageEventArgs
        /// </summary>
        /// <param name="e">ServiceMessageEventArgs</param>
        /// <returns>BalloonInfo</returns>
        public static BalloonInfo GetBalloonInfo(ServiceMessageEventArgs e, string platformString)
        {
            // With a null argument the returned BalloonInfo has null Title and Description and the
            // default Severity.
            BalloonInfo info = new BalloonInfo();

            // When e is null, no field of the new BalloonInfo is assigned.
            if (e != null)
            {
                // Description is built first and may simply be platformString for unlisted types.
                // The title below calls String.Format with no arguments, which still parses the
                // string, so a mapped title with a stray brace throws FormatException.
                // e.SystemEvent must be non-null, or the title line throws NullReferenceException.
                info.Description = GetBalloonEvent(e, platformString);
                // The title comes from SystemEvent.EventTitle, not e.EventType, so a balloon's
                // title and description can come from different event types.
                info.Title = String.Format(
                    CultureInfo.CurrentCulture,
                    GetStorageEventStringFromType(e.SystemEvent.EventTitle, platformString));
                // Severity is copied from the event as is and does not depend on either event
                // type.
                info.Severity = e.Severity;
            }

            // The returned object is always new and non-null, even for a null argument.
            return info;
        }

        /// <summary>
        /// Builds the balloon body by filling the event's format string with disk or volume
        /// details. Each case assumes the matching DiskEvent or VolumeEvent member of e is
        /// populated.
        /// </summary>
        public static string GetBalloonEvent(ServiceMessageEventArgs e, string platformString)
        {
            // Mirrors GetBalloonInfo's null check, so callers that use this method directly also
            // get platformString instead of an exception.
            if (e == null)
            {
                return platformString;
            }

            // Cases are grouped by the arguments their format strings expect: disk type plus
            // controller location, disk type plus configuration, volume name, volume name plus
            // verify-error lines, or nothing at all.
            switch (e.EventType)
            {
                case StorageEventType.StorageEventDegradedArray:
                case StorageEventType.StorageEventRebuildError:
                case StorageEventType.StorageEventRebuildStopped_SmartFailure:
                case StorageEventType.StorageEventRebuildStopped_MediaError:
                    // Disk-type wording defaults to the generic string when the type is neither
                    // physical nor logical.
                    string ctrlDiskNameString = L10N.IAStorIcon.I_3_0_6;
                    // DiskEvent.Type picks the {0} text. Physical gives I_3_0_8, logical gives
                    // I_3_0_9, and any other value keeps I_3_0_6.
                    if (e.DiskEvent.Type == DiskType.DiskPhysical)
                    {
                        ctrlDiskNameString = L10N.IAStorIcon.I_3_0_8;
                    }
                    else if (e.DiskEvent.Type == DiskType.DiskLogical)
                    {
                        ctrlDiskNameString = L10N.IAStorIcon.I_3_0_9;
                    }

                    string attachedCtrlDiskNameString = L10N.IAStorIcon.I_3_0_13;

                    // LSI controllers identify the disk by port; all others by phy number. Example
                    // output shape: "<controller label> 0, <port label> 3".
                    if (e.DiskEvent.ParentControllerType == ControllerType.InterfaceLSI)
                    {
                        // ParentController and Port are rendered through the current culture, like
                        // every String.Format in this class.
                        attachedCtrlDiskNameString = String.Format(
                            CultureInfo.CurrentCulture, "{0} {1}, {2} {3}",
                            L10N.IAStorIcon.I_3_0_1, e.DiskEvent.ParentController,
                            L10N.IAStorIcon.I_3_0_2, e.DiskEvent.Port);
                    }
                    else
                    {
                        // Worked example: a non-LSI disk on controller 0, phy 2 gives the I_3_0_1
                        // text, " 0, ", the I_3_0_3 text, then " 2".
                        attachedCtrlDiskNameString = String.Format(
                            CultureInfo.CurrentCulture, "{0} {1}, {2} {3}",
                            L10N.IAStorIcon.I_3_0_1, e.DiskEvent.ParentController,
                            L10N.IAStorIcon.I_3_0_3, e.DiskEvent.Phy);
                    }

                    // The event string must take exactly two placeholders here: {0} disk type and
                    // {1} controller location.
                    return String.Format(
                        CultureInfo.CurrentCulture,
                        GetStorageEventStringFromType(e.EventType, platformString),
                        ctrlDiskNameString, attachedCtrlDiskNameString);

                case StorageEventType.StorageEventDiskUnhealthyConfig:
                case StorageEventType.StorageEventMetadataCorruption:
                    // Uses the same physical, logical or other choice as the first group. It needs
                    // a differently named variable because all switch sections share one scope,
                    // and reusing ctrlDiskNameString would not compile.
                    string driveType = L10N.IAStorIcon.I_3_0_6;
                    if (e.DiskEvent.Type == DiskType.DiskPhysical)
                    {
                        driveType = L10N.IAStorIcon.I_3_0_8;
                    }
                    else if (e.DiskEvent.Type == DiskType.DiskLogical)
                    {
                        driveType = L10N.IAStorIcon.I_3_0_9;
                    }

                    // Usage values other than the three listed keep the generic wording.
                    string attachType = L10N.IAStorIcon.I_3_0_6;
                    // Only the disk's Usage is consulted here. The controller, port and phy play
                    // no part in these two event texts.
                    if (e.DiskEvent.Usage == DiskUsage.Configured)
                    {
                        attachType = L10N.IAStorIcon.I_3_0_10;
                    }
                    else if (e.DiskEvent.Usage == DiskUsage.NotConfigured)
                    {
                        attachType = L10N.IAStorIcon.I_3_0_12;
                    }
                    else if (e.DiskEvent.Usage == DiskUsage.PartialConfigured)
                    {
                        attachType = L10N.IAStorIcon.I_3_0_11;
                    }

                    // Here {0} is the drive type and {1} how the disk is configured.
                    return String.Format(
                        CultureInfo.CurrentCulture,
                        GetStorageEventStringFromType(e.EventType, platformString),
                        driveType, attachType);

                case StorageEventType.StorageEventRebuildStopped_SmartTimeout:
                case StorageEventType.StorageEventVerifyStarted:
                case StorageEventType.StorageEventVerifyResumed:
                case StorageEventType.StorageEventVerifyCompleted:
                case StorageEventType.StorageEventAutorespond:
                case StorageEventType.StorageEventIOError:
                case StorageEventType.StorageEventDiskReset:
                case StorageEventType.StorageEventLegacyMetadataFormat:
                case StorageEventType.StorageEventMCDDiskError:
                case StorageEventType.StorageEventRebuildNotStarted:
                case StorageEventType.StorageEventVolumeVerifyNotStarted:
                case StorageEventType.StorageEventClusterLost:
                case StorageEventType.StorageEventClusteredStateLost:
                case StorageEventType.StorageEventFailedRedundancy:
                case StorageEventType.StorageEventInterruptedVerify:
                case StorageEventType.StorageEventSpareActive:
                case StorageEventType.StorageEventMultipleDegraded:
                case StorageEventType.StorageEventVerifyMismatch:
                case StorageEventType.StorageEventVerify0Fix:
                case StorageEventType.StorageEventVerifyParityFix:
                // All twenty-one types in this group read only VolumeEvent, so each one assumes
                // VolumeEvent is non-null. IsOptane changes the text only for spare-active,
                // smart-timeout and verify-completed.
                case StorageEventType.StorageEventVerifyParity0Fix:
                    // Spare-active on an Optane volume uses a fixed string with no volume name.
                    if (e.VolumeEvent.IsOptane && e.EventType == StorageEventType.StorageEventSpareActive)
                    {
                        // Returned without passing through String.Format, so this string is shown
                        // verbatim, braces included.
                        return L10N.IAStorIcon.I_1_0_32_2;
                    }

                    // Passing IsOptane selects the Optane wording for the smart-timeout and
                    // verify-completed events; the format string takes the volume name as {0}.
                    return String.Format(CultureInfo.CurrentCulture,
                        GetStorageEventStringFromType(e.EventType, platformString, e.VolumeEvent.IsOptane),
                        e.VolumeEvent.VolumeName);

                // These are the only two types that produce a multi-line body.
                case StorageEventType.StorageEventVerifyNotStarted:
                case StorageEventType.StorageEventClusterStarted:
                    // multiLine is reused for each line in turn. Each value is copied into the
                    // builder before it is overwritten.
                    string multiLine = String.Format(CultureInfo.CurrentCulture,
                        GetStorageEventStringFromType(e.EventType, platformString),
                        e.VolumeEvent.VolumeName);

                    // The builder starts out holding the formatted event line, and each later line
                    // is appended after it.
                    StringBuilder sb = new StringBuilder(multiLine);

                    // The body spans several lines: the event line, then a line built from
                    // VerifyErrors, and for cluster-started one more line, also from VerifyErrors.
                    multiLine = String.Format(CultureInfo.CurrentCulture, L10N.IAStorIcon.I_11_5_10, e.VolumeEvent.VerifyErrors);

                    // AppendLine("") only ends the first line, since the builder already holds the
                    // event text.
                    sb.AppendLine("");
                    // Worked example: with event text A and verify line B, the builder holds A, a
                    // newline, B and another newline, which on Windows is "A\r\nB\r\n".
                    sb.AppendLine(multiLine);

                    if (e.EventType == StorageEventType.StorageEventClusterStarted)
                    {
                        // Formats the same VerifyErrors value as the line above, but with a
                        // different resource string.
                        multiLine = String.Format(CultureInfo.CurrentCulture, L10N.IAStorIcon.I_11_5_11, e.VolumeEvent.VerifyErrors);
                        sb.AppendLine(multiLine);
                    }

                    // The result ends with the newline left by the last AppendLine, unlike every
                    // other body this method returns.
                    return sb.ToString();

                case StorageEventType.StorageIEventGroupVerifyStalled:
                case StorageEventType.StorageIEventGroupVerifyCompleted:
                case StorageEventType.StorageIEventVSSVerifyStalled:
                case StorageEventType.StorageIEventVSSVerifyEnd:
                case StorageEventType.StorageIEventVolumeVerifyCompleted:
                case StorageEventType.StorageIEventVolumeVerifyStalled:
                    // These event strings take no arguments, but still pass through String.Format,
                    // so literal braces in them would have to be escaped.
                    return String.Format(CultureInfo.CurrentCulture,
                        GetStorageEventStringFromType(e.EventType, platformString));

                // Types that have a mapped string but no case here, such as rebuild started or
                // corrupted data, still yield platformString as the body.
                default:
                    return platformString;
            }
        }

        /// <summary>
        /// Returns the logon summary balloon, or null when the array state is Normal or
        /// unrecognized; callers must check for null before posting.
        /// </summary>
        public static BalloonInfo GetLogOnBalloonInfo(SystemStateType systemState)
        {
            // The title is set before the state is examined. For Normal and unlisted states the
            // whole object is discarded.
            BalloonInfo info = new BalloonInfo
            {
                Title = L10N.IAStorIcon.I_1_0_1
            };

            // Severity follows the state: Information for the two Raid0 repair states, Warning for
            // Degraded and Rebuilding, and Error for Failure.
            switch (systemState)
            {
                case SystemStateType.Raid0_HasRepair:
                    info.Severity = IAStorUtil.EventSeverity.Information;
                    // Some logon descriptions reuse strings also used for storage events.
                    info.Description = L10N.IAStorIcon.I_1_0_45;
                    break;

                case SystemStateType.Raid0_NeedRepair:
                    info.Severity = IAStorUtil.EventSeverity.Information;
                    info.Description = L10N.IAStorIcon.I_1_0_42;
                    break;

                case SystemStateType.Degraded:
                    info.Severity = IAStorUtil.EventSeverity.Warning;
                    info.Description = L10N.IAStorIcon.I_12_5_0;
                    break;

                case SystemStateType.Normal:
                    // Normal returns null just like the default branch, so the result cannot tell
                    // a healthy array from an unrecognized state.
                    info = null;
                    break;

                case SystemStateType.Rebuilding:
                    info.Severity = IAStorUtil.EventSeverity.Warning;
                    info.Description = L10N.IAStorIcon.I_1_0_43;
                    break;

                case SystemStateType.Failure:
                    info.Severity = IAStorUtil.EventSeverity.Error;
                    info.Description = L10N.IAStorIcon.I_1_0_44;
                    break;

                default:
                    info = null;
                    break;
            }

            // Either null or a BalloonInfo with Title, Severity and Description all assigned.
            return info;
        }
        #endregion Public static methods
    }
}
