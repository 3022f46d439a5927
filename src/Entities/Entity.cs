using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

namespace Zalbevia.Rave.Entities
{
	/// <summary>
	/// Base of every record: a fixed ID that keys the collections, a name and a description, and
	/// change notification for bindings.
	/// </summary>
	[Serializable]
	public abstract class Entity : INotifyPropertyChanged
	{
		protected static Random rand = new Random();

		private Guid _id = Guid.NewGuid();

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public Guid ID
		{
			get { return _id; }
		}

		public abstract string Name { get; set; }

		public abstract string Description { get; }

		protected void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Draws one entry from the named string list in the application resources; the product
		/// of two draws leans the index towards the start, so earlier lines come up more often.
		/// </summary>
		protected static string GetWeightedEntry(string listName)
		{
			StringCollection list = Application.Current.Resources[listName] as StringCollection;
			return list[(int)(list.Count * rand.NextDouble() * rand.NextDouble())];
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
