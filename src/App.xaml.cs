/*
 * Loads the application's data at start-up and handles page navigation. The constructor reads four
 * serialized collections from the embedded Data.dat resource into Application.Resources. It then
 * picks CurrentUser by the configured UserID, loads five line-per-entry name lists, and appends
 * 500 generated contacts and 500 generated leads. LoadCompletedHandler gives an Entity sent as
 * navigation extra data to the loaded page as its DataContext, and NavigationFailedHandler reports
 * unreachable web sites.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Zalbevia.Rave.Entities;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave
{
	public partial class App : Application
	{
        public static User CurrentUser;

        public App()
		{
			InitializeComponent();

			using (Stream stream = Application.GetResourceStream(new Uri("/Data/Data.dat", UriKind.Relative)).Stream)
			{
				BinaryFormatter formatter = new BinaryFormatter();
				// A data file that cannot be read stops the start; only a configured user ID that is
				// not in the user collection is passed over, leaving CurrentUser null.
				try
				{
					// Each Deserialize call reads the next object in the stream, so these keys
					// must stay in the order the objects were written.
					Resources["Contacts"] = formatter.Deserialize(stream);
					Resources["Leads"] = formatter.Deserialize(stream);
					Resources["Accounts"] = formatter.Deserialize(stream);
					Resources["Users"] = formatter.Deserialize(stream);

                    CurrentUser = (Resources["Users"] as UserCollection)[Rave.Properties.Settings.Default.UserID];
				}
				catch (System.Collections.Generic.KeyNotFoundException)
				{
				}
				stream.Close();
			}

			// The lists must be in Resources before the loops below, because Contact's constructor
			// asks for entries by these same keys.
			LoadStringCollection("MaleNames");
			LoadStringCollection("FemaleNames");
			LoadStringCollection("LastNames");
			LoadStringCollection("JobTitles");
			LoadStringCollection("Companies");

            // Create sample data
			ContactCollection contacts = Resources["Contacts"] as ContactCollection;
			for (int i = 0; i < 500; i++)
                contacts.Add(new Contact(null));

            LeadCollection leads = Resources["Leads"] as LeadCollection;
            for (int i = 0; i < 500; i++)
                leads.Add(new Lead(null));
        }

		private void LoadStringCollection(string name)
		{
			using (Stream stream = Application.GetResourceStream(new Uri("/Data/" + name + ".txt", UriKind.Relative)).Stream)
			{
				StreamReader reader = new StreamReader(stream);
				StringCollection collection = new StringCollection();
				string entry;
				// ReadLine returns null only at the end of the stream, so blank lines are kept as
				// empty entries.
				while ((entry = reader.ReadLine()) != null)
					collection.Add(entry);
				stream.Close();
				// Resources.Add throws on a key already present, so each list can be loaded only
				// once.
				Resources.Add(name, collection);
			}
		}

		private void LoadCompletedHandler(object sender, NavigationEventArgs e)
		{
			if (e.ExtraData is Entity)
			{
				(e.Content as Page).DataContext = e.ExtraData;
			}
		}

		private void NavigationFailedHandler(object sender, NavigationFailedEventArgs e)
		{
			// Any other navigation failure is left unhandled.
			if (e.Exception is System.Net.WebException)
			{
				MessageBox.Show("Website " + e.Uri.ToString() + " cannot be reached.");
				e.Handled = true;
			}
		}
	}
}
