/*
 * A headered items control whose template supplies an add button and an items host. Adding calls
 * AddNew on the ItemsSource. A button click that bubbles up from any item removes that item from
 * the ItemsSource as an IList, so the source must support both.
 */
using Zalbevia.Rave.Pages;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zalbevia.Rave.Controls
{
    public class HeaderedList : HeaderedItemsControl
    {
        static HeaderedList()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(HeaderedList),
                new FrameworkPropertyMetadata(typeof(HeaderedList)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var addButton = GetTemplateChild("PART_AddButton") as Button;
            if (addButton != null)
            {
                addButton.Click += this.OnAddButtonClick;
            }
            var contentHost = GetTemplateChild("PART_ContentHost") as ItemsPresenter;
            if (contentHost != null)
            {
                // One handler on the host catches the click of any button inside any item, so no
                // single item has to be wired.
                contentHost.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.OnRemoveButtonClick));
            }
        }

        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            (ItemsSource as Collections.IAddNew).AddNew();
        }

        private void OnRemoveButtonClick(object sender, RoutedEventArgs e)
        {
            // Walks up from the button through its TextBox to the item's ContentPresenter, whose
            // DataContext is the item to remove.
            var button = e.OriginalSource as Button;
            if (null != button)
            {
                var textBox = button.TemplatedParent as TextBox;
                Debug.Assert(textBox != null);
                var contentPresenter = textBox.TemplatedParent as ContentPresenter;
                Debug.Assert(contentPresenter != null);
                (ItemsSource as System.Collections.IList).Remove(contentPresenter.DataContext);
            }
        }
    }
}
