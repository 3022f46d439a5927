/*
 * ListView that sorts its items when a sortable column header is clicked and marks the sort column
 * with header templates. One handler receives clicks from all headers, tracks the current column
 * and direction in two fields, swaps the templates, and replaces the sort on the items' default
 * collection view. On initialization it also sets up a GridView2 view, which builds that view's
 * column menu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace Zalbevia.Rave.Controls
{
	public class ListView2 : ListView
	{
		private GridViewColumn2 sortColumn;
		private ListSortDirection sortDirection;

		/// <summary>
		/// Each template property holds a resource key; TryFindResource returns null for a missing
		/// key, which clears the header template.
		/// </summary>
		public static readonly DependencyProperty ColumnHeaderAscendingTemplateProperty = DependencyProperty.Register("ColumnHeaderAscendingTemplate", typeof(string), typeof(ListView2), new PropertyMetadata(""));
		public static readonly DependencyProperty ColumnHeaderDescendingTemplateProperty = DependencyProperty.Register("ColumnHeaderDescendingTemplate", typeof(string), typeof(ListView2), new PropertyMetadata(""));
		public static readonly DependencyProperty ColumnHeaderNeutralTemplateProperty = DependencyProperty.Register("ColumnHeaderNeutralTemplate", typeof(string), typeof(ListView2), new PropertyMetadata(""));

		public string ColumnHeaderAscendingTemplate
		{
			get { return (string)GetValue(ColumnHeaderAscendingTemplateProperty); }
			set { SetValue(ColumnHeaderAscendingTemplateProperty, value); }
		}

		public string ColumnHeaderDescendingTemplate
		{
			get { return (string)GetValue(ColumnHeaderDescendingTemplateProperty); }
			set { SetValue(ColumnHeaderDescendingTemplateProperty, value); }
		}

		public string ColumnHeaderNeutralTemplate
		{
			get { return (string)GetValue(ColumnHeaderNeutralTemplateProperty); }
			set { SetValue(ColumnHeaderNeutralTemplateProperty, value); }
		}

		static ListView2()
		{
		}

		protected override void OnInitialized(System.EventArgs e)
		{
			// GridViewColumnHeader is a button, so its bubbling Click reaches this one handler
			// from every header.
			this.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));

			// Initialize the gridview.
			GridView2 gridView = View as GridView2;
			if (gridView != null) {
				gridView.Initialize();
			}

			// base runs after the view is set up, so Initialized handlers see the built columns
			// and menu.
			base.OnInitialized(e);
		}

		void OnColumnHeaderClick(object sender, RoutedEventArgs e)
		{
			// Check if this is a column header.
			GridViewColumnHeader headerObj = e.OriginalSource as GridViewColumnHeader;
			// The padding header fills the space right of the last column and has no column to
			// sort.
			if (headerObj == null || headerObj.Role == GridViewColumnHeaderRole.Padding) {
				return;
			}

            GridViewColumn2 column = headerObj.Column as GridViewColumn2;
			// Plain grid columns and columns without a sort property name ignore clicks.
			if (column == null || string.IsNullOrEmpty(column.SortPropertyName)) {
				// Cannot sort by this column.
				return;
			}

			// A column has been selected, check if another column was selected before this.
			if (sortColumn != null && column.ID == sortColumn.ID) {
				// Same column, toggle sorting direction.
				if (sortDirection == ListSortDirection.Ascending) {
					// Repeated clicks on one column alternate ascending, descending, ascending.
					sortDirection = ListSortDirection.Descending;
					sortColumn.HeaderTemplate =
                        TryFindResource(ColumnHeaderDescendingTemplate) as DataTemplate;
				} else {
					sortDirection = ListSortDirection.Ascending;
					sortColumn.HeaderTemplate =
                        TryFindResource(ColumnHeaderAscendingTemplate) as DataTemplate;
				}
			} else {
				// The same column might be changed further down below via call
				// to Sort().
				if (sortColumn != null) {
					sortColumn.HeaderTemplate =
                        TryFindResource(ColumnHeaderNeutralTemplate) as DataTemplate;
				}

				// A newly clicked column always starts ascending.
				sortColumn = column;
				sortDirection = ListSortDirection.Ascending;
				sortColumn.HeaderTemplate =
                    TryFindResource(ColumnHeaderAscendingTemplate) as DataTemplate;
			}

			// Sort the current data using SortDescription collection.
			Sort(sortColumn.SortPropertyName, sortDirection);
		}

		void Sort(string propertyName, ListSortDirection direction)
		{
			// The default view is shared by all bindings to this ItemsSource, so they all see the
			// same sort.
			ICollectionView dataView = CollectionViewSource.GetDefaultView(this.ItemsSource);

			// Clearing first leaves the clicked column as the only sort key; earlier keys do not
			// act as tie-breakers.
			dataView.SortDescriptions.Clear();
			SortDescription sd = new SortDescription(propertyName, direction);
			dataView.SortDescriptions.Add(sd);
			dataView.Refresh();
		}
	}
}
