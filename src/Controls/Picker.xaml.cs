/*
 * A modal window for choosing records to link. A search box filters the list by description, and
 * each selection appends a hyperlink for the chosen record to a rich text box, separated by "; ".
 * OK sets DialogResult, and the caller then takes the rich text content.
 */
using Zalbevia.Rave.Entities;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Zalbevia.Rave.Controls
{
    public partial class Picker : Window
    {
        public Picker()
        {
            InitializeComponent();
        }

        private void WindowLoadedHandler(object sender, RoutedEventArgs e)
        {
            SelectLinkBox.Document.Blocks.Clear();
            // Keeps the list's first ItemsSource so each search filters the full list rather than
            // the previous result.
            _itemsSource = ObjectList.ItemsSource;
        }

        private void SearchBoxInputHandler(object sender, RoutedEventArgs e)
        {
            // Case-insensitive substring match on Description; the source must be a
            // ContactCollection. An empty search matches every contact.
            ObjectList.ItemsSource = (_itemsSource as ContactCollection).Where(c => c.Description.ToLower().Contains(SearchBox.Text.ToLower()));
        }

        private IEnumerable _itemsSource;

        private void SelectButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // Without a selected record there is nothing to link, so the document is left as it is.
            if (!(ObjectList.SelectedItem is Entity)) return;
            LinkBox.AppendDelimiter(SelectLinkBox.Document);

            var entity = ObjectList.SelectedItem as Entity;
            System.Diagnostics.Debug.Assert(entity != null);
            // The link navigates to the chosen record through the GoToPage
            // command, with the record as parameter.
            var hyperlink = new Hyperlink(new Run(entity.Name));
            hyperlink.Command = NavigationCommands.GoToPage;
            hyperlink.CommandParameter = ObjectList.SelectedItem;

            var linkContainer = new ContentControl();
            linkContainer.Content = hyperlink;
            linkContainer.Margin = new System.Windows.Thickness(0, 0, 0, -3);
            new InlineUIContainer(linkContainer, SelectLinkBox.Document.ContentEnd);
        }

        private void ListMouseDoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            // Passing null is fine because the select handler never reads its event arguments.
            SelectButtonClickHandler(sender, null);
        }

        private void OKButtonClickHandler(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
