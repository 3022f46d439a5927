/*
 * Code-behind for a lead list page. Selecting a lead records a back entry and shows the lead in a
 * detail frame, and double-clicking opens it in a child window. The page also supplies its own
 * navigation content state built around the detail group.
 */
using Zalbevia.Rave.Controls;
using Zalbevia.Rave.Entities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace Zalbevia.Rave.Pages
{
    public partial class Leads : IProvideCustomContentState
    {
        private void ListSelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            // add JournalEntry
            NavigationService.AddBackEntry(
                new Zalbevia.Rave.SelectionState(detailFrame.Content as FrameworkElement));
            // The selected lead goes along as navigation extra data for Lead.xaml; the detail
            // group is shown only once something is selected.
            detailFrame.Navigate(new Uri("/Pages/Lead.xaml", UriKind.Relative), this.listView.SelectedItem);
            detailGroup.Visibility = Visibility.Visible;
        }

        // Create custom content state used by the frame for navigation
        CustomContentState IProvideCustomContentState.GetContentState()
        {
            // The frame asks for this state when it journals the page; the state captures the
            // detail group.
            return new Zalbevia.Rave.SelectionState(this.detailGroup);
        }

        // Enclosed helper class.
        // Stores a FrameworkElement for use as custom navigation state.
        [Serializable]
        class SelectionState : CustomContentState
        {
            public SelectionState(FrameworkElement frameworkElement)
            {
                _frameworkElement = frameworkElement;
            }

            public override void Replay(NavigationService navigationService, NavigationMode mode)
            {
                // handle backward navigation
                if (_frameworkElement == null) return;
            }

            // Selected Framework element
            FrameworkElement _frameworkElement;
        }

        private void ListMouseDoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            // A double-click opens the same Lead.xaml with the same lead, but in a separate window
            // instead of the detail frame.
            ChildWindow theWindow = new ChildWindow(new Uri("/Pages/Lead.xaml", UriKind.Relative), listView.SelectedItem);
            theWindow.Show();
        }
    }
}
