/*
 * Attached behaviour for panels: IsAnimated slides children from their old layout position to
 * their new one, and AllowsReorder lets a child be dragged by a SizeAll-cursor thumb to swap
 * places with a sibling. Each panel gets one PanelAnimator, created on first use and kept in a
 * private attached property. Saved positions are stored on each child in another private attached
 * property and rewritten on every layout pass, so a slide needs that handler to have run once
 * before the move.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zalbevia.Rave.Controls
{
	public class PanelAnimator
	{
		public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.RegisterAttached("IsAnimated", typeof(bool), typeof(PanelAnimator), new FrameworkPropertyMetadata(OnIsAnimatedInvalidated));

		public static readonly DependencyProperty AllowsReorderProperty = DependencyProperty.RegisterAttached("AllowsReorder", typeof(bool), typeof(PanelAnimator), new FrameworkPropertyMetadata(OnAllowsReorderInvalidated));

		static readonly DependencyProperty AttachedAnimatorProperty = DependencyProperty.RegisterAttached("AttachedAnimator", typeof(PanelAnimator), typeof(PanelAnimator));

		static readonly DependencyProperty SavedPositionProperty = DependencyProperty.RegisterAttached("SavedPosition", typeof(Point), typeof(PanelAnimator));

		Panel AttachedPanel;

		public static void SetIsAnimated(DependencyObject dependencyObject, bool value)
		{
			dependencyObject.SetValue(IsAnimatedProperty, value);
		}

		public static void SetAllowsReorder(DependencyObject dependencyObject, bool value)
		{
			dependencyObject.SetValue(AllowsReorderProperty, value);
		}

		public PanelAnimator(Panel panel)
		{
			AttachedPanel = panel;
		}

		static PanelAnimator GetInstance(Panel panel)
		{
			// ReadLocalValue reports an unset value, so the animator is created only once per
			// panel.
			object instance = panel.ReadLocalValue(AttachedAnimatorProperty);
			if (instance == DependencyProperty.UnsetValue) {
				instance = new PanelAnimator(panel);
				panel.SetValue(AttachedAnimatorProperty, instance);
			}

			return instance as PanelAnimator;
		}

		static void OnIsAnimatedInvalidated(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			Panel panel = dependencyObject as Panel;
			if (panel != null) {
				PanelAnimator instance = GetInstance(panel);
				// Removed first so the handler is attached once, and only while the property is true.
				panel.LayoutUpdated -= instance.PanelLayoutUpdated;
				if ((bool)e.NewValue) panel.LayoutUpdated += instance.PanelLayoutUpdated;
			}
		}

		static void OnAllowsReorderInvalidated(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			Panel panel = dependencyObject as Panel;
			if (panel != null) {
				PanelAnimator instance = GetInstance(panel);
				panel.Loaded -= instance.PanelLoaded;
				// Only children present when the panel loads get the drag handlers.
				if ((bool)e.NewValue) panel.Loaded += instance.PanelLoaded;
			}
		}

		public void PanelLayoutUpdated(object sender, EventArgs e)
		{
			foreach (UIElement element in AttachedPanel.Children) {
				// Layout position relative to the panel; inverting the current render transform
				// strips any running slide or drag offset.
				Point point = element.TransformToAncestor(AttachedPanel).Transform(new Point());

				if (element.RenderTransform != null)
					point = element.RenderTransform.Inverse.Transform(point);

				if (element.ReadLocalValue(SavedPositionProperty) != DependencyProperty.UnsetValue) {
					Point savedPoint = (Point)element.GetValue(SavedPositionProperty);

					// Shifting the saved point by the current transform gives where the child is
					// drawn now, so an interrupted slide continues from there.
					if (element.RenderTransform != null)
						savedPoint = element.RenderTransform.Transform(savedPoint);

					// Children with the mouse captured, as during a drag, are skipped. Example:
					// saved (0,0) and new (100,0) animate X from -100 to 0, so the child appears
					// to start where it was.
					if (!(element.IsMouseCaptureWithin || AreReallyClose(savedPoint, point))) {
						element.RenderTransform = new TranslateTransform();
						element.RenderTransform.BeginAnimation(TranslateTransform.XProperty, MakeAnimation(savedPoint.X - point.X));
						element.RenderTransform.BeginAnimation(TranslateTransform.YProperty, MakeAnimation(savedPoint.Y - point.Y));
					}
				}

				element.SetValue(SavedPositionProperty, point);
			}
		}

		bool AreReallyClose(Point p1, Point p2)
		{
			// A tolerance of 0.001 per axis keeps rounding noise from starting animations.
			return Math.Abs(p1.X - p2.X) < .001 && Math.Abs(p1.Y - p2.Y) < 0.001;
		}

		static DoubleAnimation MakeAnimation(double start)
		{
			// Runs from the offset to zero over 300 ms, decelerating during the last 30% of that
			// time.
			DoubleAnimation animation = new DoubleAnimation(start, 0, new Duration(TimeSpan.FromMilliseconds(300)));
			animation.DecelerationRatio = 0.3;

			return animation;
		}

		void PanelLoaded(object sender, RoutedEventArgs e)
		{
			foreach (UIElement element in AttachedPanel.Children) {
				element.AddHandler(Thumb.DragStartedEvent, new DragStartedEventHandler(DragPrepare));
				element.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(DragReposition));
				element.AddHandler(Thumb.DragCompletedEvent, new DragCompletedEventHandler(DragRestore));
			}
		}

		void DragPrepare(object sender, DragStartedEventArgs e)
		{
			Thumb thumb = e.OriginalSource as Thumb;
			FrameworkElement element = sender as FrameworkElement;

			// Only thumbs showing the SizeAll cursor start a reorder; drags from other thumbs pass
			// through unhandled.
			if (thumb.Cursor != Cursors.SizeAll) return;

			element.Opacity = 0.5;
			int max = 0;

			Panel parent = VisualTreeHelper.GetParent(element) as Panel;
			if (parent != null) {
				foreach (UIElement sibling in parent.Children) {
					max = Math.Max(max, Panel.GetZIndex(sibling));
				}

				// Example: sibling Z-indexes 0, 2 and 1 put the dragged child at 3, drawn above
				// all of them.
				Panel.SetZIndex(element, max + 1);
			}

			element.RenderTransform = new TranslateTransform();

			e.Handled = true;
		}

		void DragReposition(object sender, DragDeltaEventArgs e)
		{
			Thumb thumb = e.OriginalSource as Thumb;
			FrameworkElement element = sender as FrameworkElement;

			if (thumb.Cursor != Cursors.SizeAll) return;

			TranslateTransform transform = element.RenderTransform as TranslateTransform;
			transform.X += e.HorizontalChange;
			transform.Y += e.VerticalChange;

			Panel panel = VisualTreeHelper.GetParent(element) as Panel;
			if (panel != null) {
				// length is how far the child is currently offset from its layout slot.
				double length = new Vector(transform.X, transform.Y).Length;

				foreach (FrameworkElement otherElement in panel.Children) {
					if (otherElement.Equals(element)) continue;

					// Gap between where the dragged child is drawn and the sibling's layout slot;
					// once the drag offset exceeds it, the two swap.
					Vector distance = GetPosition(element, panel) - GetBasePosition(otherElement, panel);

					if (length > distance.Length) {
						// Inside an ItemsControl the item is moved in ItemsSource, which must be
						// an IList ordered like the children, since child indexes are used as item
						// indexes.
						if (panel.TemplatedParent is ItemsPresenter) {
							ItemsControl itemsControl = (panel.TemplatedParent as ItemsPresenter).TemplatedParent as ItemsControl;

							System.Collections.IList items = itemsControl.ItemsSource as System.Collections.IList;

							int otherIndex = panel.Children.IndexOf(otherElement), currentIndex = panel.Children.IndexOf(element);

							object item = items[currentIndex];

							lock (items) {
								items.RemoveAt(currentIndex);
								items.Insert(otherIndex, item);
							}
						} else {
							// Otherwise the child element itself is moved to the sibling's index.
							int otherIndex = panel.Children.IndexOf(otherElement);

							lock (panel.Children) {
								panel.Children.Remove(element);
								panel.Children.Insert(otherIndex, element);
							}
						}

						// The new offset keeps the child drawn under the pointer once it takes the
						// sibling's slot.
						transform.X = distance.X;
						transform.Y = distance.Y;

						// At most one swap happens per drag step.
						break;
					}
				}
			}

			e.Handled = true;
		}

		Point GetBasePosition(FrameworkElement element, Visual ancestor)
		{
			Point point = GetPosition(element, ancestor);

			if (element.RenderTransform != null)
				point = element.RenderTransform.Inverse.Transform(point);

			return point;
		}

		Point GetPosition(FrameworkElement element, Visual ancestor)
		{
			// Includes the element's render transform, so this is where it is drawn.
			return element.TransformToAncestor(ancestor).Transform(new Point());
		}

		void DragRestore(object sender, DragCompletedEventArgs e)
		{
			Thumb thumb = e.OriginalSource as Thumb;
			FrameworkElement element = sender as FrameworkElement;

			if (thumb.Cursor != Cursors.SizeAll) return;

			element.Opacity = 1;
			// With IsAnimated also set, the forced layout pass lets PanelLayoutUpdated slide the
			// dropped child into its slot.
			element.InvalidateArrange();
			e.Handled = true;
		}
	}
}
