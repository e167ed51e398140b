using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace WpfResources.Behaviors
{
    public class NotSwallowingScrollDataGrid : Behavior<DataGrid>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseWheel += MouseWheel;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewMouseWheel -= MouseWheel;
        }

        /// <summary>
        /// Re-raises the wheel as a new MouseWheel event on the logical parent so an enclosing
        /// scroll area can scroll, and marks the original handled so the grid does not scroll as
        /// well. Nothing is forwarded if the parent is missing or not a UIElement.
        /// </summary>
        private void MouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = AssociatedObject.Parent is UIElement;
            (AssociatedObject.Parent as UIElement)
                ?.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = Mouse.MouseWheelEvent
                });
        }
    }
}
