using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Zalbevia.Rave.Pages
{
    public partial class NavBar : Page
    {
    }
}
