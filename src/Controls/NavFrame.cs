/*
 * A Frame with its own default style that sets InheritanceBehavior to Default, so inherited
 * properties and resource lookup pass through it to the hosted page.
 */
using Zalbevia.Rave.Pages;
using System.Windows;
using System.Windows.Controls;

namespace Zalbevia.Rave.Controls
{
    public class NavFrame : Frame
    {
        static NavFrame()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NavFrame),
                new FrameworkPropertyMetadata(typeof(NavFrame)));
        }
        public NavFrame()
        {
            InheritanceBehavior = InheritanceBehavior.Default;
        }
    }
}
