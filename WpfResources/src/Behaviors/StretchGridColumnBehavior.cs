/*
 * Makes the last column of a ListView's GridView fill whatever width the other columns leave. The
 * width is recomputed when the ListView resizes, and also on mouse moves and left-button releases.
 * As a result, resizing other columns by mouse is followed immediately. ListViews whose View is
 * not a GridView are left alone.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Input;
using System.Windows;

namespace WpfResources.Behaviors
{
    public class StretchGridColumnBehavior : Behavior<ListView>
    {
        /// <summary>
        /// Pixels kept free at the right edge so that the stretched column does not touch the
        /// control's right side.
        /// </summary>
        private const int RIGHT_MARGIN = 25;

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SizeChanged += SizeChanged;
            AssociatedObject.PreviewMouseLeftButtonUp += MouseEvent;
            AssociatedObject.PreviewMouseMove += MouseEvent;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.SizeChanged -= SizeChanged;
            AssociatedObject.PreviewMouseLeftButtonUp -= MouseEvent;
            AssociatedObject.PreviewMouseMove -= MouseEvent;
        }

        private void MouseEvent(object sender, MouseEventArgs e)
        {
            Update();
        }

        private void SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Update();
        }

        private void Update()
        {
            var view = AssociatedObject.View as GridView;
            if (view == null)
            {
                return;
            }

            var columns = view.Columns;

            // Sums the actual widths of every column except the last.
            var widthWithoutLastColumn = columns
                .Take(columns.Count - 1)
                .Sum(c => c.ActualWidth);

            // For example, ListView width 500 with other columns at 300 gives 500 − 25 − 300 = 175
            // for the last column. A negative result is clamped to 0.
            var availableSpace = AssociatedObject.ActualWidth - RIGHT_MARGIN - widthWithoutLastColumn;
            columns.Last().Width = Math.Max(availableSpace, 0);
        }
    }
}
