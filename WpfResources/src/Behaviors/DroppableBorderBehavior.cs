/*
 * Shows a drop-position bar on a Border while something is dragged over it. At rest the bar
 * thickness sits as padding on both ends of the chosen axis. During a drag, the half under the
 * cursor gets a real border of that thickness and the opposite end keeps the same amount as
 * padding. The total inset therefore stays constant and the content does not shift. Leaving the
 * border or dropping on it restores the rest state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WpfResources.Enums;

namespace WpfResources.Behaviors
{
    public class DroppableBorderBehavior : Behavior<Border>
    {
        /// <summary>
        /// Bar width in device-independent pixels, default 3. Changing it re-applies the rest
        /// padding at once if the behavior is attached.
        /// </summary>
        public static readonly DependencyProperty BarThicknessProperty = DependencyProperty
            .Register(
                "BarThickness",
                typeof(uint),
                typeof(DroppableBorderBehavior),
                new UIPropertyMetadata((uint)3, PropertyChangedCallback));

        public uint BarThickness
        {
            get { return (uint)GetValue(BarThicknessProperty); }
            set { SetValue(BarThicknessProperty, value); }
        }

        /// <summary>
        /// Plain CLR property, so changing it raises no callback; the new orientation is used from
        /// the next padding or drag update.
        /// </summary>
        public DropOrientation DropOrientation { get; set; }

        /// <summary>
        /// Always writes the rest padding (both ends), even if it fires while a drag bar is
        /// showing.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var thickness = (uint)dependencyPropertyChangedEventArgs.NewValue;
            var droppableBorderBehavior = dependencyObject as DroppableBorderBehavior;

            if (droppableBorderBehavior?.AssociatedObject != null)
            {
                droppableBorderBehavior.AssociatedObject.Padding = GetBarThickness(thickness,
                    BorderVisibility.Both,
                    droppableBorderBehavior.DropOrientation);
            }
        }

        private Thickness GetBarThickness(uint thickness, BorderVisibility borderVisibility)
        {
            return GetBarThickness(thickness, borderVisibility, DropOrientation);
        }

        /// <summary>
        /// Builds Thickness(left, top, right, bottom): Horizontal uses left for First and right for
        /// Second; Vertical uses top and bottom. For example, thickness 3, Horizontal, Both gives
        /// (3,0,3,0); Vertical, Second gives (0,0,0,3).
        /// </summary>
        private static Thickness GetBarThickness(uint thickness, BorderVisibility borderVisibility, DropOrientation orientation)
        {
            return new Thickness(
                        orientation.Equals(DropOrientation.Horizontal) && borderVisibility.HasFlag(BorderVisibility.First)
                            ? thickness
                            : 0,
                        orientation.Equals(DropOrientation.Vertical) && borderVisibility.HasFlag(BorderVisibility.First)
                            ? thickness
                            : 0,
                        orientation.Equals(DropOrientation.Horizontal) && borderVisibility.HasFlag(BorderVisibility.Second)
                            ? thickness
                            : 0,
                        orientation.Equals(DropOrientation.Vertical) && borderVisibility.HasFlag(BorderVisibility.Second)
                            ? thickness
                            : 0);
        }

        /// <summary>
        /// Setting the padding here gives the border its rest layout before any drag happens.
        /// </summary>
        protected override void OnAttached()
        {
            AssociatedObject.DragOver += DragUpdate;
            AssociatedObject.DragEnter += DragUpdate;
            AssociatedObject.DragLeave += DragClear;
            AssociatedObject.Drop += DragClear;
            AssociatedObject.Padding = GetBarThickness(BarThickness, BorderVisibility.Both);

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.DragOver -= DragUpdate;
            AssociatedObject.DragEnter -= DragUpdate;
            AssociatedObject.DragLeave -= DragClear;
            AssociatedObject.Drop -= DragClear;

            base.OnDetaching();
        }

        /// <summary>
        /// Clears the bar and puts back the symmetric padding; used for both DragLeave and Drop.
        /// </summary>
        private void DragClear(object sender, DragEventArgs e)
        {
            AssociatedObject.BorderThickness = new Thickness(0);
            AssociatedObject.Padding = GetBarThickness(BarThickness, BorderVisibility.Both);
        }

        private void DragUpdate(object sender, DragEventArgs e)
        {
            // Picks the half of the border under the cursor on the chosen axis. For example, width
            // 200, Horizontal, X 80 is below 100: border becomes (3,0,0,0) and padding (0,0,3,0).
            // X 150 gives the mirror image.
            if ((e.GetPosition(AssociatedObject).X < AssociatedObject.ActualWidth / 2 && DropOrientation == DropOrientation.Horizontal) ||
                (e.GetPosition(AssociatedObject).Y < AssociatedObject.ActualHeight / 2 && DropOrientation == DropOrientation.Vertical))
            {
                AssociatedObject.BorderThickness = GetBarThickness(BarThickness, BorderVisibility.First);
                AssociatedObject.Padding = GetBarThickness(BarThickness, BorderVisibility.Second);
            }
            else
            {
                AssociatedObject.BorderThickness = GetBarThickness(BarThickness, BorderVisibility.Second);
                AssociatedObject.Padding = GetBarThickness(BarThickness, BorderVisibility.First);
            }

            // Marks the drag event as handled once this border has drawn its bar.
            e.Handled = true;
        }
    }
}
