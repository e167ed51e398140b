/*
 * Turns status-change events and direct requests into tray balloons shown on a TaskbarIcon.
 * StatusChanged maps each status to a header, message and button or icon flags, or returns without
 * showing anything. Every balloon goes through ShowBalloon, which closes the balloon tracked in
 * _currentBalloon and then shows the new one, both on the UI dispatcher. A click on a balloon
 * reaches OnMouseClick, which closes it, clears the tracked balloon and runs the UserClicked
 * command.
 */
using Localization.Languages;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using H.NotifyIcon;
using Utils.Enums;
using Utils.Registries;

namespace WpfResources.Controls.Balloons
{
    public class BalloonUserNotifier
    {
        /// <summary>
        /// The balloon last shown and not yet clicked; it is shared by ShowBalloon and
        /// OnMouseClick.
        /// </summary>
        private BalloonViewModel _currentBalloon;

        public BalloonUserNotifier(TaskbarIcon icon, ICommand userClicked)
        {
            Icon = icon;
            UserClicked = userClicked;
        }

        public TaskbarIcon Icon { get; private set; }
        public ICommand UserClicked { get; private set; }

        /// <summary>
        /// Creates at most one balloon per event; each case ends with break or return.
        /// </summary>
        public void StatusChanged(object sender, global::Utils.EventArgs.OptaneStatusChangedEventArgs e)
        {
            BalloonViewModel newBalloon = null;

            switch (e.NewStatus)
            {
                case OptaneStatusEnum.Enabled:
                    // Enabled and Disabled are reported only on an actual change. When a restart
                    // is required, the message becomes the reboot text and the restart button is
                    // shown.
                    if (e.NewStatus.Equals(e.OldStatus))
                        return;

                    newBalloon = new BalloonViewModel(Resources.OPERATION_COMPLETED,
                        e.IsRestartRequired ? Resources.REBOOT_INFORMATION : Resources.TRAY_STATUS_ENABLED,
                        e.IsRestartRequired,
                        false,
                        OnMouseClick,
                        Icon);
                    break;
                case OptaneStatusEnum.Disabled:
                    if (e.NewStatus.Equals(e.OldStatus))
                        return;
                    
                    newBalloon = new BalloonViewModel(Resources.OPERATION_COMPLETED,
                        e.IsRestartRequired ? Resources.REBOOT_INFORMATION : Resources.TRAY_STATUS_DISABLED,
                        e.IsRestartRequired,
                        false,
                        OnMouseClick,
                        Icon);
                    break;
                // Error states are shown every time they are reported, even when unchanged, with
                // the error icon visible.
                case OptaneStatusEnum.FatalError:
                    newBalloon = new BalloonViewModel(Resources.OPTANE_MESSAGE_FATAL_ERROR,
                        Resources.CLICK_FOR_DETAILS,
                        false,
                        true,
                        OnMouseClick,
                        Icon);
                    break;
                case OptaneStatusEnum.Error:
                    newBalloon = new BalloonViewModel(Resources.UNKNOWN_ERROR_HEADER,
                        Resources.CLICK_FOR_DETAILS,
                        false,
                        true,
                        OnMouseClick,
                        Icon);
                    break;
                case OptaneStatusEnum.SmartEvent:
                case OptaneStatusEnum.PmemSmartEvent:
                    // SMART events are suppressed when the status is unchanged or when the
                    // registry flag turns these notifications off.
                    if (e.NewStatus.Equals(e.OldStatus) || SmartNotificationsRegistryHelper.GetSmartEventNotificationsDisabled())
                        return;

                    newBalloon = new BalloonViewModel(Resources.TRAY_STATUS_SMART_EVENT,
                        Resources.CLICK_FOR_DETAILS,
                        false,
                        true,
                        OnMouseClick,
                        Icon);
                    break;
                // Pinning failures are always shown, without the error icon or the restart button.
                case OptaneStatusEnum.PinningFailed:
                    newBalloon = new BalloonViewModel(Resources.TRAY_HEADER_PINNING_FAILED,
                        Resources.TRAY_STATUS_PINNING_FAILED,
                        false,
                        false,
                        OnMouseClick,
                        Icon);
                    break;
                case OptaneStatusEnum.PinDriveFailed:
                    newBalloon = new BalloonViewModel(Resources.TRAY_HEADER_PINNING_FAILED,
                        Resources.TRAY_STATUS_PINNING_FILE_CACHE_FULL,
                        false,
                        false,
                        OnMouseClick,
                        Icon);
                    break;
                default:
                    // Any other status shows nothing and leaves the current balloon open.
                    return;
            }
            ShowBalloon(newBalloon);
        }

        /// <summary>
        /// Shows an arbitrary message through the same path, so it also replaces any balloon
        /// currently shown.
        /// </summary>
        public void ShowBalloon(string header, string message, bool showRebootButton = false, bool showErrorIcon = false)
        {
            var newBalloon = new BalloonViewModel(
                header,
                message,
                showRebootButton,
                showErrorIcon,
                OnMouseClick,
                Icon);

            ShowBalloon(newBalloon);
        }

        /// <summary>
        /// The field is swapped before dispatching, so a click that arrives meanwhile acts on the
        /// new balloon; the show step shows the new balloon even if that click cleared the field.
        /// Invoke blocks until the UI thread has run each step, which keeps close-then-show in
        /// that order.
        /// </summary>
        private void ShowBalloon(BalloonViewModel newBalloon)
        {
            var previousBalloon = _currentBalloon;
            _currentBalloon = newBalloon;

            Application.Current.Dispatcher.Invoke(() => { previousBalloon?.Close(); });
            Application.Current.Dispatcher.Invoke(() => { newBalloon?.Show(); });
        }

        /// <summary>
        /// Clearing the field means the next ShowBalloon has no previous balloon to close.
        /// </summary>
        private void OnMouseClick()
        {
            _currentBalloon.Close();
            _currentBalloon = null;
            UserClicked?.Execute(null);
        }
    }
}
