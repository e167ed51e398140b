/*
 * Backs the tray icon. It receives messages addressed to the icon client and turns them into the
 * icon image, status text and balloon notifications. Status messages are mapped to text and an
 * icon, and then raise StatusChanged, which the balloon notifier handles. Reboot, error and text
 * messages each have their own handling. The command that opens the UI is shared by the bindings
 * and the balloons, and Dispose stops message reception.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using H.NotifyIcon;
using Localization.Languages;
using Utils;
using Utils.Enums;
using Utils.EventArgs;
using Utils.Logging;
using Utils.Messaging;
using Utils.Registries;
using WpfResources.Controls.Balloons;
using WpfResources.Utils;

namespace OptaneTrayIcon.ViewModels
{
    public class NotifyIconViewModel : NotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Started in the constructor and stopped only in Dispose, which App calls on exit.
        /// </summary>
        private readonly MessageReceiver _messageReceiver;
        private readonly BalloonUserNotifier _balloonUserNotifier;
        /// <summary>
        /// Created lazily on first access and cached, so the balloon notifier and the bindings get
        /// the same command instance.
        /// </summary>
        private ICommand _startOptaneUiCommand;
        private string _statusText;
        private NotifyIconsEnum _icon;
        private OptaneStatusEnum _status;
        /// <summary>
        /// Starts as true and is sent with each StatusChanged event. UpdateStatus replaces it with
        /// the value from each status message.
        /// </summary>
        private bool _restartRequired;

        public NotifyIconViewModel(TaskbarIcon taskbarIcon)
        {
            _restartRequired = true;
            _messageReceiver = new MessageReceiver(MessengerClientEnum.CLIENT_OPTANE_ICON, MessageReceived);
            _messageReceiver.StartReceiving();
            // Reading StartOptaneUiCommand here creates and caches the command.
            _balloonUserNotifier = new BalloonUserNotifier(taskbarIcon, StartOptaneUiCommand);
            StatusChanged += _balloonUserNotifier.StatusChanged;
            // The field is set directly so that the initial Dunno state raises no StatusChanged
            // event. Icon and StatusText go through their setters and raise PropertyChanged.
            _status = OptaneStatusEnum.Dunno;
            Icon = NotifyIconsEnum.Loading;
            StatusText = Resources.PRODUCT_NAME;
        }

        public void Dispose()
        {
            _messageReceiver.StopReceiving();
        }

        public ICommand StartOptaneUiCommand
        {
            get { return _startOptaneUiCommand ?? (_startOptaneUiCommand = new RelayCommand(StartOptaneUi)); }
        }

        private static void StartOptaneUi()
        {
            OptaneUIProcessStarter.StartOptaneUI();
        }

        public string OpenOptaneMemoryUIText
        {
            get
            {
                return Resources.OPEN_OPTANE_UI;
            }
        }

        public NotifyIconsEnum Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        public string StatusText
        {
            get { return _statusText; }
            private set
            {
                _statusText = value;
                OnPropertyChanged(nameof(StatusText));
            }
        }

        /// <summary>
        /// The setter raises the event on every assignment, even when the value is unchanged. The
        /// event carries the new status, the previous status and the current restart flag.
        /// </summary>
        public OptaneStatusEnum Status
        {
            get { return _status; }
            private set
            {
                var oldStatus = _status;
                _status = value;
                StatusChanged?.Invoke(this, new OptaneStatusChangedEventArgs(_status, oldStatus, _restartRequired));
            }
        }

        public event EventHandler<OptaneStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// These are independent if statements rather than else-ifs, so a message that matches more
        /// than one of these types runs every matching handler.
        /// </summary>
        private void MessageReceived(Message message)
        {
            if (message is RebootMessage)
            {
                NotifyReboot();
            }
            if (message is ErrorMessage)
            {
                SetError();
            }
            if (message is TextMessage)
            {
                ShowMessage((TextMessage)message);
            }
            var statusMessage = message as StatusMessage;
            if (statusMessage != null)
            {
                UpdateStatus(statusMessage);
            }
        }

        private void ShowMessage(TextMessage message)
        {
            _balloonUserNotifier.ShowBalloon(message.Header, message.Content, false, false);
        }

        private void NotifyReboot()
        {
            // Only the text and icon change. Status is left alone, so no StatusChanged event
            // fires.
            StatusText = Resources.TRAY_STATUS_RESTART_AFTER_ENABLING;
            Icon = NotifyIconsEnum.Loading;
        }

        private void SetError()
        {
            // Unlike NotifyReboot, this assigns Status and therefore notifies the balloon notifier
            // with the previous status.
            Status = OptaneStatusEnum.UnknownError;
            StatusText = Resources.TRAY_STATUS_ERROR;
            Icon = NotifyIconsEnum.Alert;
        }

        private void UpdateStatus(StatusMessage statusMessage)
        {
            try
            {
                StatusText = GetStatusMessage(statusMessage.Status, statusMessage.Progress);
                Icon = GetIcon(statusMessage.Status);
                // This must come before the Status assignment, because that setter reads
                // _restartRequired when it builds the event arguments.
                _restartRequired = statusMessage.IsRestartRequired;
                Status = statusMessage.Status;
            }
            catch (Exception ex)
            {
                Log4NetMediator.Logger.Warn("Error, while getting info from service", ex);
                StatusText = Resources.PRODUCT_NAME;
            }
        }

        /// <summary>
        /// Error-like statuses, including Dunno, get the alert icon. Every other status, including
        /// Enabled and Disabled, gets the loading icon.
        /// </summary>
        private NotifyIconsEnum GetIcon(OptaneStatusEnum optaneStatus)
        {
            switch (optaneStatus)
            {
                case OptaneStatusEnum.UnknownError:
                case OptaneStatusEnum.Dunno:
                case OptaneStatusEnum.BrokenVisibilityPage:
                case OptaneStatusEnum.NativeError:
                case OptaneStatusEnum.ProbablySsdSerialChanged:
                case OptaneStatusEnum.SmartAnomalies:
                    return NotifyIconsEnum.Alert;
                default:
                    return NotifyIconsEnum.Loading;
            }
        }

        /// <summary>
        /// The progress cases format a resource string with the progress value plus two constants.
        /// For example, Disabling1 with progress 40 formats TRAY_STATUS_DISABLING_PROGRESS with 40,
        /// 2 and 3. Enabling0 and Disabling2 use strings without the progress value and ignore it.
        /// </summary>
        private string GetStatusMessage(OptaneStatusEnum optaneStatus, int progress)
        {
            switch (optaneStatus)
            {
                case OptaneStatusEnum.Enabling0:
                    return string.Format(Resources.TRAY_STATUS_ENABLING, 1, 2);
                case OptaneStatusEnum.Enabling1:
                    return string.Format(Resources.TRAY_STATUS_ENABLING_PROGRESS, progress, 2, 2);
                case OptaneStatusEnum.Disabling0:
                    return string.Format(Resources.TRAY_STATUS_DISABLING_PROGRESS, progress, 1, 3);
                case OptaneStatusEnum.Disabling1:
                    return string.Format(Resources.TRAY_STATUS_DISABLING_PROGRESS, progress, 2, 3);
                case OptaneStatusEnum.Disabling2:
                    return string.Format(Resources.TRAY_STATUS_DISABLING, 3, 3);
                case OptaneStatusEnum.Disabled:
                    return Resources.TRAY_STATUS_DISABLED;
                case OptaneStatusEnum.RestartAfterDisabling:
                case OptaneStatusEnum.RestartAfterFailDisabling:
                    return Resources.TRAY_STATUS_RESTART_AFTER_DISABLING;
                case OptaneStatusEnum.Enabled:
                    return Resources.TRAY_STATUS_ENABLED;
                case OptaneStatusEnum.RestartAfterEnabling:
                case OptaneStatusEnum.RestartAfterFailEnabling:
                    return Resources.TRAY_STATUS_RESTART_AFTER_ENABLING;
                case OptaneStatusEnum.SmartAnomalies:
                case OptaneStatusEnum.ProbablySsdSerialChanged:
                    return Resources.TRAY_STATUS_SMART_EVENT;
                case OptaneStatusEnum.BrokenVisibilityPage:
                case OptaneStatusEnum.UnknownError:
                case OptaneStatusEnum.NativeError:
                    return Resources.TRAY_STATUS_ERROR;
                // Statuses that are not listed, including Dunno, show the product name.
                default:
                    return Resources.PRODUCT_NAME;
            }
        }
    }
}
