/*
 * GridView whose columns the user can show or hide from a header context menu. availableColumns
 * keeps every column in declared order, while Columns holds only the visible ones. Each toggle
 * flips IsVisible, removes hidden columns by ID, reinserts newly shown ones and rebuilds the menu.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zalbevia.Rave.Controls
{
	public class GridView2 : GridView
	{
		List<GridViewColumn2> availableColumns;

		static GridView2()
		{
		}

		public GridView2()
		{
			availableColumns = new List<GridViewColumn2>();
		}

		public void Initialize()
		{
			// Every column in Columns must be a GridViewColumn2, or the cast in this loop throws.
			foreach (GridViewColumn2 column in Columns) {
				availableColumns.Add(column);
			}

			OnColumnVisibiltyChanged();
		}

		public void UpdateContextMenu()
		{
			ContextMenu contextMenu = new ContextMenu();

			foreach (GridViewColumn2 column in availableColumns) {
				MenuItem menuitem = new MenuItem();
				menuitem.Header = column.Header;
				menuitem.IsCheckable = true;
				menuitem.IsChecked = column.IsVisible;
				menuitem.Click += OnColumnMenuItemClick;

				if (!column.AllowShowHide) {
					menuitem.IsEnabled = false;
				}

				contextMenu.Items.Add(menuitem);
			}

			this.ColumnHeaderContextMenu = contextMenu;
		}

		void OnColumnMenuItemClick(object sender, RoutedEventArgs e)
		{
			MenuItem menuItem = sender as MenuItem;

			foreach (GridViewColumn2 column in availableColumns) {
				// Reference comparison works because UpdateContextMenu gave each menu item its
				// column's own Header object.
				if (column.Header == menuItem.Header) {
					column.IsVisible = !column.IsVisible;
					OnColumnVisibiltyChanged();
				}
			}
		}

		protected void OnColumnVisibiltyChanged()
		{
			UpdateColumns();
			UpdateContextMenu();
		}

		protected void UpdateColumns()
		{
			foreach (GridViewColumn2 column in availableColumns) {
				if (!column.IsVisible) {
					GridViewColumn2 visibleColumn = FindColumn(column.ID);
					Columns.Remove(visibleColumn);
				}
			}

			// index counts the visible columns seen so far, so a reshown column returns to its
			// place: with A, B, C and B reshown, A keeps 0 and B is inserted at 1.
			int index = 0;
			foreach (GridViewColumn2 column in availableColumns) {
				if (column.IsVisible) {
					if (FindColumn(column.ID) == null) {
						GridViewColumn2 visibleColumn = new GridViewColumn2(column);
						Columns.Insert(index, visibleColumn);
					}

					index++;
				}
			}
		}

		public GridViewColumn2 FindColumn(int id)
		{
			foreach (GridViewColumn2 column in Columns) {
				if (column.ID == id) {
					return column;
				}
			}

			return null;
		}
	}
}
