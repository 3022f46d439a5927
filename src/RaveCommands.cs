using System.Windows.Input;

namespace Zalbevia.Rave
{
	/// <summary>
	/// Commands of the panes' Maximize and Restore buttons, handled by MainWindow.
	/// </summary>
	public static class RaveCommands
	{
		public static readonly RoutedUICommand Maximize = new RoutedUICommand("Maximize", "Maximize", typeof(RaveCommands));
		public static readonly RoutedUICommand Restore = new RoutedUICommand("Restore", "Restore", typeof(RaveCommands));
	}
}
