// Stand-in for the WPF tray icon control (TaskbarIcon), which the package registry here does not
// serve: the members the project calls. It shows no icon in a system tray (a device of the shell);
// its custom balloon is a plain WPF popup at the mouse.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register(nameof(ToolTipText), typeof(string), typeof(TaskbarIcon));

        public static readonly DependencyProperty DoubleClickCommandProperty =
            DependencyProperty.Register(nameof(DoubleClickCommand), typeof(ICommand), typeof(TaskbarIcon));

        private Popup _balloon;

        public string ToolTipText
        {
            get => (string)GetValue(ToolTipTextProperty);
            set => SetValue(ToolTipTextProperty, value);
        }

        public ICommand DoubleClickCommand
        {
            get => (ICommand)GetValue(DoubleClickCommandProperty);
            set => SetValue(DoubleClickCommandProperty, value);
        }

        /// <summary>Shows the element as the balloon until CloseBalloon (the project passes no timeout).</summary>
        public void ShowCustomBalloon(UIElement balloon, PopupAnimation animation, int? timeout)
        {
            CloseBalloon();
            _balloon = new Popup { Child = balloon, PopupAnimation = animation, AllowsTransparency = true, Placement = PlacementMode.Mouse, IsOpen = true };
        }

        public void CloseBalloon()
        {
            if (_balloon != null)
            {
                _balloon.IsOpen = false;
                _balloon = null;
            }
        }

        public void Dispose() => CloseBalloon();
    }
}
