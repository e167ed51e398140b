/*
 * A WrapPanel that widens its items to fill the available length along its orientation.
 * MeasureOverride measures the visible children and finds their largest width and height. It then
 * sets ItemWidth (horizontal) or ItemHeight (vertical) so that items share the line evenly, before
 * letting WrapPanel do the normal measure and arrange. With unbounded space, it uses the largest
 * child plus 20 instead.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WpfResources.Controls
{
    public class StretchedWrapPanel : WrapPanel
    {
        static StretchedWrapPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StretchedWrapPanel),
                new FrameworkPropertyMetadata(typeof(StretchedWrapPanel)));
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Collapsed children and children of zero size along the layout axis are left out of
            // the calculation.
            var sizesOfVisibleElements = InternalChildren.Cast<UIElement>()
                .Where(e => e.Visibility != Visibility.Collapsed)
                .Select(child =>
                {
                    child.Measure(constraint);
                    return child.DesiredSize;
                })
                .Where(s => Orientation == Orientation.Horizontal ? s.Width > 0 : s.Height > 0)
                .ToArray();

            if (!sizesOfVisibleElements.Any())
            {
                // With nothing to size, the panel measures as a plain WrapPanel.
                return base.MeasureOverride(constraint);
            }

            var maxHeight = sizesOfVisibleElements.Max(s => s.Height);
            var maxWidth = sizesOfVisibleElements.Max(s => s.Width);

            switch (Orientation)
            {
                case Orientation.Horizontal:
                    // The value is the larger of the width divided by item count and the width
                    // divided by how many of the widest item fit. For example, width 500, widest
                    // 120, 4 items: 500/4 = 125 and 500/(int)4.17 = 125, giving 125. With 2 items
                    // the first term wins, giving 250 so the two items fill the row.
                    ItemWidth = double.IsInfinity(constraint.Width)
                        ? maxWidth + 20
                        : Math.Max(constraint.Width/Math.Max(1, sizesOfVisibleElements.Length),
                            constraint.Width/(int) (constraint.Width/maxWidth));
                    break;
                case Orientation.Vertical:

                    // Same calculation as the horizontal case, applied to heights.
                    ItemHeight = double.IsInfinity(constraint.Height)
                        ? maxHeight + 20
                        : Math.Max(constraint.Height/Math.Max(1, sizesOfVisibleElements.Length),
                            constraint.Height/(int) (constraint.Height/maxHeight));
                    break;
                default:
                    // Thrown for any Orientation value other than the two defined ones.
                    throw new ArgumentOutOfRangeException(nameof(Orientation));
            }

            return base.MeasureOverride(constraint);
        }
    }
}
