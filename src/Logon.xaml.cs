/*
 * A start window: a mouse-down hides it, and once its visibility turns false it opens a MainWindow
 * and closes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zalbevia.Rave
{
    public partial class Logon : Window
    {
        public Logon()
        {
            InitializeComponent();
        }

        public void VisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue carries the new visibility as a boolean; becoming visible is ignored.
            if ((Boolean)e.NewValue == false)
            {
                MainWindow window = new MainWindow();
                window.Show();
                Close();
            }

        }

        public void MouseDownHandler( object sender,  MouseButtonEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }
    }
}
