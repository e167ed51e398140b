using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace WpfResources.Controls
{
    /// <summary>
    /// A window that is moved by dragging anywhere on it, and that other threads show and close
    /// through the synchronization context of its UI thread.
    /// </summary>
    public class DraggableWindow : Window, IDraggableWindow
    {
        private readonly SynchronizationContext _synchronizationContext;

        public DraggableWindow(SynchronizationContext synchronizationContext)
        {
            _synchronizationContext = synchronizationContext;
            MouseLeftButtonDown += (sender, e) => DragMove();
        }

        public void ShowOnTop()
        {
            _synchronizationContext.Post(_ =>
            {
                Show();
                Topmost = true;
                Activate();
            }, null);
        }

        public void CloseFromWithinApplication()
        {
            _synchronizationContext.Post(_ => Close(), null);
        }
    }
}
