using System.Windows.Controls;

namespace Zalbevia.Rave.Controls
{
	/// <summary>
	/// GridViewColumn that GridView2 can show or hide by ID and ListView2 can sort by
	/// SortPropertyName.
	/// </summary>
	public class GridViewColumn2 : GridViewColumn
	{
		private int id;
		private string sortPropertyName;
		private bool isVisible = true;
		private bool allowShowHide = true;

		public GridViewColumn2()
		{
		}

		/// <summary>
		/// Copies a defined column, so GridView2 can show it again after it was hidden.
		/// </summary>
		public GridViewColumn2(GridViewColumn2 column)
		{
			Header = column.Header;
			HeaderTemplate = column.HeaderTemplate;
			DisplayMemberBinding = column.DisplayMemberBinding;
			CellTemplate = column.CellTemplate;
			Width = column.Width;
			id = column.ID;
			sortPropertyName = column.SortPropertyName;
			isVisible = column.IsVisible;
			allowShowHide = column.AllowShowHide;
		}

		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		public string SortPropertyName
		{
			get { return sortPropertyName; }
			set { sortPropertyName = value; }
		}

		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		public bool AllowShowHide
		{
			get { return allowShowHide; }
			set { allowShowHide = value; }
		}
	}
}
