/*
 * A GroupBox whose template has a right-edge and a bottom-edge splitter. Dragging one gives the
 * pane an explicit Width or Height. Double-clicking it returns that dimension to NaN, which means
 * automatic sizing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Controls
{
    public class Pane : GroupBox
    {
        static Pane()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Pane),
                new FrameworkPropertyMetadata(typeof(Pane)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The right-edge splitter sets the width, the bottom-edge one the height.
            var resizeWidth = GetTemplateChild("PART_VSplitter") as GridSplitter;
            if (resizeWidth != null)
            {
                resizeWidth.DragDelta += new DragDeltaEventHandler(ResizeWidth);
                resizeWidth.PreviewMouseDown +=new MouseButtonEventHandler(ResetWidth);
            }

            var resizeHeight = GetTemplateChild("PART_HSplitter") as GridSplitter;
            if (resizeHeight != null)
            {
                resizeHeight.DragDelta += new DragDeltaEventHandler(ResizeHeight);
                resizeHeight.PreviewMouseDown += new MouseButtonEventHandler(ResetHeight);
            }
        }

        private void ResizeWidth(object sender, DragDeltaEventArgs e)
        {
            // fine b/c movement only in one direction (along x-axis)
            var splitter = sender as Thumb;
            var element = splitter.TemplatedParent as FrameworkElement;
            if (null == element) return;

            // Double.Equals treats NaN as equal to NaN, unlike ==, so this catches an automatic
            // width and seeds it with the measured size before the drag is added.
            if (element.Width.Equals(Double.NaN)) element.Width = element.DesiredSize.Width;

            var parent = element.Parent as FrameworkElement;
            // The pane may not grow wider than its parent's current width.
            if (null != parent) element.MaxWidth = parent.ActualWidth;
            // The floor is the splitter's own width, so the splitter stays on screen to grab. For
            // example, Width 200 dragged by -250 gives Math.Max(-50, 5) = 5 for a 5-wide splitter.
            element.Width = Math.Max(element.Width + e.HorizontalChange, splitter.DesiredSize.Width);
            e.Handled = true;
        }

        private void ResizeHeight(object sender, DragDeltaEventArgs e)
        {
            // fine b/c movement only in one direction (along y-axis)
            var splitter = sender as Thumb;
            var element = splitter.TemplatedParent as FrameworkElement;
            if (null == element) return;

            // As for width, an automatic height is replaced by the measured height, then capped by
            // the parent and floored at the splitter's height.
            if (element.Height.Equals(Double.NaN)) element.Height = element.DesiredSize.Height;

            var parent = element.Parent as FrameworkElement;
            if (null != parent) element.MaxHeight = parent.ActualHeight;
            element.Height = Math.Max(element.Height + e.VerticalChange, splitter.DesiredSize.Height);
            e.Handled = true;
        }

        private void ResetWidth(object sender, MouseButtonEventArgs e)
        {
            var splitter = sender as Thumb;
            var element = splitter.TemplatedParent as FrameworkElement;
            // Only a press with ClickCount 2 resets the size; single presses just start the drag.
            if (null != element && 2 == e.ClickCount) element.Width = Double.NaN;
        }

        private void ResetHeight(object sender, MouseButtonEventArgs e)
        {
            var splitter = sender as Thumb;
            var element = splitter.TemplatedParent as FrameworkElement;
            if (null != element && 2 == e.ClickCount) element.Height = Double.NaN;
        }
    }
}
