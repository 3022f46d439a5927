/*
 * Event handlers for a TextBox template: a clear button empties the TextBox it sits in, and the
 * content host selects all text when it gets focus.
 */
using Zalbevia.Rave.Pages;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Zalbevia.Rave.Controls
{
    public partial class CustomTextBox
    {
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var tb = button.TemplatedParent as TextBox;
            Debug.Assert(tb != null);
            tb.Clear();
        }
        private void PART_ContentHost_GotFocus(object sender, RoutedEventArgs e)
        {
            var tb = e.Source as TextBox;
            if (tb != null) tb.SelectAll();
        }
    }
}
