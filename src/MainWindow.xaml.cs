/*
 * Handles the main window's commands and finds named elements across pages. New acts on an IAddNew
 * parameter, and Delete acts on the listView inside the navigation frame. Save and Save As write
 * the contacts, leads and accounts collections to a chosen file. Close, Maximize and Restore
 * collapse or show the pane holding the pressed button, or its same-type siblings. GoToPage opens
 * an entity in a child window or routes a URI by its scheme. FindNameEx searches the logical tree,
 * stepping into frame content, for the elements these handlers need.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Collections;

using Microsoft.Win32;
using Zalbevia.Rave.Entities;
using Zalbevia.Rave.Collections;
using Zalbevia.Rave.Controls;

namespace Zalbevia.Rave
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Null until a Save dialog picks a file; later saves overwrite that file, and Save As
		/// clears it so the dialog is shown again.
		/// </summary>
		private string dataPath;

		public MainWindow()
		{
			InitializeComponent();

            Application.Current.MainWindow = this;
        }

        private void AlwaysCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void NewCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			IAddNew creator = e.Parameter as IAddNew;
			if (creator != null) creator.AddNew();
		}

		private void DeleteCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			// The selection is copied first, since removing items from the source also changes
			// SelectedItems while it would be enumerated.
			ListView theEntitiesListView = FindNameEx(navFrame, "listView") as ListView;
			if (theEntitiesListView != null)
				foreach (object item in new ArrayList(theEntitiesListView.SelectedItems))
					(theEntitiesListView.ItemsSource as IList).Remove(item);
		}

		private void SaveCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			if (dataPath == null)
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.FileName = "Data";
				dialog.DefaultExt = ".dat";
				dialog.Filter = "Data documents (.dat)|*.dat";
				// ShowDialog returns a nullable bool; null or false means the dialog was
				// cancelled, and nothing is written.
				if (dialog.ShowDialog() ?? false)
					dataPath = dialog.FileName;
				else return;
			}

			// FileMode.Create truncates an existing file, so each save replaces the whole file.
			using (Stream stream = new FileStream(dataPath, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				// Written in the order that App's constructor reads objects back.
				formatter.Serialize(stream, Application.Current.Resources["Contacts"]);
				formatter.Serialize(stream, Application.Current.Resources["Leads"]);
				formatter.Serialize(stream, Application.Current.Resources["Accounts"]);
				stream.Close();
			}
		}

		private void SaveAsCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			dataPath = null;
			SaveCmdExecuted(target, e);
		}

		private void CloseCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			Button source = e.OriginalSource as Button;
			Debug.Assert(source != null);
			// The command comes from a button inside a control template; its templated parent is
			// the pane that is hidden, shown or maximized.
			FrameworkElement element = source.TemplatedParent as FrameworkElement;
			Debug.Assert(element != null);
			element.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// True when every other child of the same panel and type is collapsed, as Maximize leaves
		/// them.
		/// </summary>
		private bool IsMaximized(CanExecuteRoutedEventArgs e)
		{
			Button source = e.OriginalSource as Button;
			Debug.Assert(source != null);
			FrameworkElement element = source.TemplatedParent as FrameworkElement;
			Debug.Assert(element != null);
			Panel panel = element.Parent as Panel;
			Debug.Assert(panel != null);
			foreach (UIElement o in panel.Children)
				if (o.GetType() == element.GetType() && !o.Equals(element) && o.Visibility != Visibility.Collapsed)
					return false;
			return true;
		}

		private void MaximizeCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Maximize and Restore are enabled in turn. With panes A, B and C, maximizing A
			// collapses B and C, after which only Restore is enabled for A.
			e.CanExecute = !IsMaximized(e);
		}

		private void MaximizeCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			Button source = e.OriginalSource as Button;
			Debug.Assert(source != null);
			FrameworkElement element = source.TemplatedParent as FrameworkElement;
			Debug.Assert(element != null);
			Panel panel = element.Parent as Panel;
			Debug.Assert(panel != null);
			foreach (UIElement o in panel.Children)
				if (o.GetType() == element.GetType() && !o.Equals(element))
					o.Visibility = Visibility.Collapsed;
		}

		private void RestoreCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsMaximized(e);
		}

		private void RestoreCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			Button source = e.OriginalSource as Button;
			Debug.Assert(source != null);
			FrameworkElement element = source.TemplatedParent as FrameworkElement;
			Debug.Assert(element != null);
			Panel panel = element.Parent as Panel;
			Debug.Assert(panel != null);
			// Restore shows every same-type sibling, including panes hidden earlier by Close.
			foreach (UIElement o in panel.Children)
				if (o.GetType() == element.GetType() && !o.Equals(element))
					o.Visibility = Visibility.Visible;
		}

		private void GoToPageCmdExecuted(object target, ExecutedRoutedEventArgs e)
		{
			// A record, as the Picker's links send, opens in its own window.
			if (e.Parameter is Entity)
			{
				ChildWindow window = new ChildWindow(new Uri("/Pages/Lead.xaml", UriKind.Relative), e.Parameter);
				window.Show();
				return;
			}
			Debug.Assert(!string.IsNullOrEmpty(e.Parameter as string));
			// Any other parameter must be an absolute URI; its scheme decides the target: "main" uses
			// the main frame, "doc" a new window, and anything else is handed to the shell.
			Uri uri = new Uri(e.Parameter as string, UriKind.Absolute);
			if (uri.Scheme.Equals("main"))
			{
				Frame frame = FindNameEx(this, "mainFrame") as Frame;
				if (frame != null)
				{
					// Uri.Query keeps its leading "?", so "main:/Pages/X.xaml?id=1" navigates to
					// "/Pages/X.xaml" with "?id=1" as extra data. App's LoadCompletedHandler does
					// not use that as DataContext, because it is not an Entity.
					frame.Navigate(new Uri(uri.LocalPath, UriKind.Relative), uri.Query);
				}
			}
			else if (uri.Scheme.Equals("doc"))
			{
				ChildWindow window = new ChildWindow();
				window.docFrame.Navigate(new Uri(uri.LocalPath, UriKind.Relative), uri.Query);
				window.Show();
			}
			else Process.Start(uri.AbsoluteUri);
		}

		private void exitMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		public object FindNameEx(object logicalTreeNode, string name)
		{
			// Depth-first search that returns the first FrameworkElement whose Name matches, or
			// null. A Frame is searched only through its current Content, and any node that is not
			// a FrameworkElement ends its branch.
			if (logicalTreeNode is FrameworkElement)
			{
				FrameworkElement node = logicalTreeNode as FrameworkElement;
				if (name.Equals(node.Name)) return node;
				if (node is Frame) return FindNameEx((node as Frame).Content, name);
				foreach (object child in LogicalTreeHelper.GetChildren(node))
				{
					object found = FindNameEx(child, name);
					if (found != null) return found;
				}
			}
			return null;
		}
	}
}
