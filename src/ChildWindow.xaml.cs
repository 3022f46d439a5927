/*
 * Window that shows a page in its frame, hands that page the context object, and takes its title
 * from the context entity's name.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Zalbevia.Rave.Collections;
using Zalbevia.Rave.Entities;

namespace Zalbevia.Rave

{
	/// <summary>
	/// Interaction logic for ChildWindow.xaml
	/// </summary>
	public partial class ChildWindow : Window
	{
		public ChildWindow()
		{
			InitializeComponent();
		}

		public ChildWindow(Uri content, object context)
		{
			InitializeComponent();

			docFrame.Navigate(content, context);

			// Context must be an Entity; the assert checks this only in debug builds.
			Entity entity = context as Entity;
			Debug.Assert(entity != null);
			this.Title = entity.Name;
		}
	}
}
