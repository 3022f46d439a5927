using Zalbevia.Rave.Pages;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zalbevia.Rave.Controls
{
    public partial class CustomWindow
    {
        // TitleBar
        private void PART_TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // These handlers are wired from the Window template, so the sender's TemplatedParent
            // is the styled Window itself.
            var titleBar = sender as Grid;
            Debug.Assert(titleBar != null);
            var window = titleBar.TemplatedParent as Window;
            Debug.Assert(window != null);
            // Only a double click toggles the state, and only when the window is resizable; any
            // other left press, including a double click on a NoResize window, starts a drag instead.
            if (window.ResizeMode != System.Windows.ResizeMode.NoResize && e.ClickCount == 2)
            {
                window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is valid only while the left mouse button is down.
                window.DragMove();
            }
        }
        // MaximizeButton
        private void PART_MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            Debug.Assert(button != null);
            var window = button.TemplatedParent as Window;
            Debug.Assert(window != null);
            // Toggles between Maximized and Normal, the same as a double click on the title bar.
            window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }
        /// <summary>
        /// PART_MinimizeButton_Click
        /// </summary>
        private void PART_MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            Debug.Assert(button != null);
            var window = button.TemplatedParent as Window;
            Debug.Assert(window != null);
            window.WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// PART_CloseButton_Click
        /// </summary>
        private void PART_CloseButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            Debug.Assert(button != null);
            var window = button.TemplatedParent as Window;
            Debug.Assert(window != null);
            window.Close();
        }
    }
}
