/*
 * Keeps a TextBox scrolled to its end. The handler is subscribed to TextChanged on attach and
 * removed on detach, and every text change calls ScrollToEnd so the latest lines stay visible.
 */
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WpfResources.Behaviors
{
    public class AutoScrollTextBox : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += ScrollDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.TextChanged -= ScrollDown;
        }

        private void ScrollDown(object sender, TextChangedEventArgs e)
        {
            AssociatedObject.ScrollToEnd();
        }
    }
}
