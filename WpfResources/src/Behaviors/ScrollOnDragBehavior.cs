/*
 * Auto-scrolls a ScrollViewer while something is dragged near its edges. On each PreviewDragOver,
 * every axis whose scrollbar is currently visible is checked against an edge band. When the cursor
 * is inside the band, the offset moves one step toward that edge. Being a preview handler, it runs
 * before children can handle DragOver.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WpfResources.Behaviors
{
    public class ScrollOnDragBehavior : Behavior<ScrollViewer>
    {
        /// <summary>
        /// Width in pixels of the band along each edge that triggers scrolling.
        /// </summary>
        private const int EDGE_SIZE = 50;
        /// <summary>
        /// Pixels scrolled per DragOver event; the scroll speed therefore follows how often the
        /// event fires while the cursor moves or rests.
        /// </summary>
        private const int SCROLL_STEP = 4;

        protected override void OnAttached()
        {
            AssociatedObject.PreviewDragOver += DragOver;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewDragOver -= DragOver;
            base.OnDetaching();
        }

        private void DragOver(object sender, DragEventArgs e)
        {
            if (AssociatedObject.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
            {
                var X = e.GetPosition(AssociatedObject).X;
                // Near edges take precedence in this if/else. For example, with ActualWidth 400, X
                // 30 scrolls left by 4 and X 360 (≥ 350) scrolls right by 4.
                if (X <= EDGE_SIZE)
                {
                    AssociatedObject.ScrollToHorizontalOffset(AssociatedObject.HorizontalOffset - SCROLL_STEP);
                }
                else if (X >= AssociatedObject.ActualWidth - EDGE_SIZE)
                {
                    AssociatedObject.ScrollToHorizontalOffset(AssociatedObject.HorizontalOffset + SCROLL_STEP);
                }
            }

            // Checked separately from the horizontal axis, so a cursor in a corner scrolls both
            // ways at once.
            if (AssociatedObject.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                var Y = e.GetPosition(AssociatedObject).Y;

                if (Y <= EDGE_SIZE)
                {
                    AssociatedObject.ScrollToVerticalOffset(AssociatedObject.VerticalOffset - SCROLL_STEP);
                }
                else if (Y >= AssociatedObject.ActualHeight - EDGE_SIZE)
                {
                    AssociatedObject.ScrollToVerticalOffset(AssociatedObject.VerticalOffset + SCROLL_STEP);
                }
            }
        }
    }
}
