/*
 * Backing data and actions for one tray balloon. The constructor fixes the header, message,
 * visibility flags, click action and icon. Show builds a Balloon view bound to this object and
 * hands it to the icon. Close closes the icon's current custom balloon.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using H.NotifyIcon;
using Utils;
using WpfResources.Utils;

namespace WpfResources.Controls.Balloons
{
    public class BalloonViewModel : NotifyPropertyChanged
    {
        private readonly TaskbarIcon _icon;

        public BalloonViewModel(string header,
            string message,
            bool isRestartButtonVisible,
            bool isErrorIconVisible,
            System.Action userClickAction,
            TaskbarIcon icon)
        {
            _icon = icon;
            Header = header;
            Message = message;
            IsRestartButtonVisible = isRestartButtonVisible;
            IsErrorIconVisible = isErrorIconVisible;
            UserClickAction = userClickAction;
        }

        public string Header { get; private set; }

        public string Message { get; private set; }

        public bool IsRestartButtonVisible { get; private set; }

        public bool IsErrorIconVisible { get; private set; }

        public System.Action UserClickAction { get; private set; }

        /// <summary>
        /// Each read creates a new command; the binding's copy is the one used.
        /// </summary>
        public ICommand RebootCommand => new RelayCommand(ShutdownHelper.Reboot);

        public ICommand CloseBalloonCommand
        {
            get { return new RelayCommand(Close); }
        }

        /// <summary>
        /// Product name taken from the assembly, shown as the balloon title.
        /// </summary>
        public string Title => AssemblyHelper.Instance.AssemblyProduct;

        public void Show()
        {
            // Clears any balloon the icon is still showing before the new one is opened.
            Close();
            var balloon = new Balloon { DataContext = this };
            // A left-button release anywhere on the balloon runs the click action; for
            // BalloonUserNotifier that is its OnMouseClick.
            balloon.MouseLeftButtonUp += (sender, args) => { UserClickAction?.Invoke(); };
            _icon.ShowCustomBalloon(balloon, PopupAnimation.Fade, null);
        }

        public void Close()
        {
            // Acts on the icon rather than on this balloon's view, so it closes whatever custom
            // balloon the icon currently shows.
            _icon.CloseBalloon();
        }
    }
}
