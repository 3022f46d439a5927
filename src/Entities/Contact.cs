/*
 * Holds one person record for data binding: name, job, account link, contact details, preferences
 * and family data. Each settable property raises a change notification only when its value
 * differs. The Account constructor fills the first name, prefix, last name, job title and company
 * from the string lists that App loads into resources. It picks the male or female list by rand.
 * Name, FileAs and Description are built from the stored name parts, and Picture falls back on the
 * prefix, so setters that change those parts also notify the properties derived from them.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
	[Serializable]
	public class Contact : Entity
	{
		private string _prefix, _lastName, _firstName, _jobTitle, _companyName;
		private Account _account;
		private ResourceKey _contactType, _saleRole;
		private TypedCollection<Address> _addresses = new TypedCollection<Address>();
		private TypedCollection<Phone> _phones = new TypedCollection<Phone>();
		private TypedCollection<Email> _mailboxes = new TypedCollection<Email>();
		private TypedCollection<Website> _websites = new TypedCollection<Website>();
		private NoteCollection _notes = new NoteCollection();
		private bool _neverCall = false, _neverEmail = false;
		private double _priority, _supportLevel, _influenceLevel;
		private Contact _manager;
		private string _assistant, _picture;
		private string _nickName, _spouse, _children;
		private DateTime _birthday = DateTime.MinValue, _anniversary = DateTime.MinValue;

		/// <summary>
		/// Leaves every name and job string null and no account set.
		/// </summary>
		public Contact()
		{
		}

		public Contact(Account context)
		{
			_account = context;

			// Each branch sets a matching prefix, which Picture later turns into the male or
			// female tile when no picture is stored.
			if (rand.Next(2) > 0)
			{
				_firstName = GetWeightedEntry("MaleNames");
				_prefix = "Mr.";
			}
			else
			{
				_firstName = GetWeightedEntry("FemaleNames");
				_prefix = "Ms.";
			}

			_lastName = GetWeightedEntry("LastNames");
			_jobTitle = GetWeightedEntry("JobTitles");
			_companyName = GetWeightedEntry("Companies");
		}

		public override string Name
		{
			get { return StringHelper.Join(" ", _firstName, _lastName); }
			set
			{
				// Splits on spaces into at most three parts, dropping empty ones, and the third
				// part keeps the rest. "Dr. Ann Lee Smith" sets Prefix "Dr.", FirstName "Ann" and
				// LastName "Lee Smith"; "Ann Lee" sets FirstName and LastName and leaves Prefix;
				// "Ann" sets only FirstName. A blank string changes nothing but still notifies,
				// and a null value throws on Split.
				string[] names = value.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				switch (names.Length)
				{
					case 3:
						Prefix = names[0];
						FirstName = names[1];
						LastName = names[2];
						break;
					case 2:
						LastName = names[1];
						goto case 1;
					case 1:
						FirstName = names[0];
						break;
				}
				// FileAs is built from the same fields, so bindings to it need the signal too.
				NotifyPropertyChanged("Name");
				NotifyPropertyChanged("FileAs");
			}
		}

		public string FileAs
		{
			get { return StringHelper.Join(", ", _lastName, _firstName); }
		}

		public override string Description
		{
			get { return StringHelper.Join(", ", Name, _jobTitle, _companyName); }
		}

		public string Prefix
		{
			get { return _prefix; }
			set
			{
				if (value != _prefix)
				{
					_prefix = value;
					NotifyPropertyChanged("Prefix");
					// Picture depends on the prefix whenever no explicit picture is stored.
					NotifyPropertyChanged("Picture");
				}
			}
		}

		public string LastName
		{
			get { return _lastName; }
			set
			{
				if (value != _lastName)
				{
					_lastName = value;
					NotifyPropertyChanged("LastName");
				}
			}
		}

		public string FirstName
		{
			get { return _firstName; }
			set
			{
				if (value != _firstName)
				{
					_firstName = value;
					NotifyPropertyChanged("FirstName");
				}
			}
		}

		public string JobTitle
		{
			get { return _jobTitle; }
			set
			{
				if (value != _jobTitle)
				{
					_jobTitle = value;
					NotifyPropertyChanged("JobTitle");
				}
			}
		}

		public string CompanyName
		{
			get { return _companyName; }
			set
			{
				if (value != _companyName)
				{
					_companyName = value;
					NotifyPropertyChanged("CompanyName");
				}
			}
		}

		public Account Account
		{
			get { return _account; }
			set
			{
				if (value != _account)
				{
					_account = value;
					NotifyPropertyChanged("Account");
				}
			}
		}

		public ResourceKey ContactType
		{
			// The backing field is passed by reference, so Factory can assign it as well as return
			// a key.
			get { return ResourceKey.Factory(ref _contactType, "ContactTypes"); }
		}

		public ResourceKey SaleRole
		{
			get { return ResourceKey.Factory(ref _saleRole, "SaleRoles"); }
		}
		
		/// <summary>
		/// Because the check uses inequality, a NaN is always taken as a change, since NaN never
		/// equals itself.
		/// </summary>
		public double Priority
		{
			get { return _priority; }
			set
			{
				if (value != _priority)
				{
					_priority = value;
					NotifyPropertyChanged("Priority");
				}
			}
		}

		public double SupportLevel
		{
			get { return _supportLevel; }
			set
			{
				if (value != _supportLevel)
				{
					_supportLevel = value;
					NotifyPropertyChanged("SupportLevel");
				}
			}
		}

		public double InfluenceLevel
		{
			get { return _influenceLevel; }
			set
			{
				if (value != _influenceLevel)
				{
					_influenceLevel = value;
					NotifyPropertyChanged("InfluenceLevel");
				}
			}
		}

		/// <summary>
		/// The collection properties have no setter: callers change the contents, and the instances
		/// made with the object are kept.
		/// </summary>
		public TypedCollection<Address> Addresses
		{
			get { return _addresses; }
		}

		public TypedCollection<Phone> Phones
		{
			get { return _phones; }
		}

		public TypedCollection<Email> Mailboxes
		{
			get { return _mailboxes; }
		}

		public TypedCollection<Website> Websites
		{
			get { return _websites; }
		}

		public NoteCollection Notes
		{
			get { return _notes; }
		}

		public bool NeverCall
		{
			get { return _neverCall; }
			set
			{
				if (value != _neverCall)
				{
					_neverCall = value;
					NotifyPropertyChanged("NeverCall");
				}
			}
		}

		public bool NeverEmail
		{
			get { return _neverEmail; }
			set
			{
				if (value != _neverEmail)
				{
					_neverEmail = value;
					NotifyPropertyChanged("NeverEmail");
				}
			}
		}
		
		public Contact Manager
		{
			get { return _manager; }
			set
			{
				if (value != _manager)
				{
					_manager = value;
					NotifyPropertyChanged("Manager");
				}
			}
		}
		
		public string Assistant
		{
			get { return _assistant; }
			set
			{
				if (value != _assistant)
				{
					_assistant = value;
					NotifyPropertyChanged("Assistant");
				}
			}
		}
		
		public string Picture
		{
			get
			{
				// An explicit picture wins. Otherwise "Mr." gives the male tile, "Miss", "Mrs." or
				// "Ms." the female tile, and any other or empty prefix, such as "Dr.", the default
				// tile. Setting Picture to null or an empty string brings back this fallback.
				if (!string.IsNullOrEmpty(_picture)) return _picture;
		        if (!string.IsNullOrEmpty(_prefix))
					switch(_prefix)
		            {
		                case "Mr.":
		                    return "/Tiles/Male.png";
						case "Miss":
						case "Mrs.":
						case "Ms.":
		                    return "/Tiles/Female.png";
		            }
                return "/Tiles/Default.png";
			}
			set
			{
				if (value != _picture)
				{
					_picture = value;
					NotifyPropertyChanged("Picture");
				}
			}
		}

		public string NickName
		{
			get { return _nickName; }
			set
			{
				if (value != _nickName)
				{
					_nickName = value;
					NotifyPropertyChanged("NickName");
				}
			}
		}

		public DateTime Birthday
		{
			get { return _birthday; }
			set
			{
				if (value != _birthday)
				{
					_birthday = value;
					NotifyPropertyChanged("Birthday");
				}
			}
		}
		
		public string Spouse
		{
			get { return _spouse; }
			set
			{
				if (value != _spouse)
				{
					_spouse = value;
					NotifyPropertyChanged("Spouse");
				}
			}
		}
		
		public DateTime Anniversary
		{
			get { return _anniversary; }
			set
			{
				if (value != _anniversary)
				{
					_anniversary = value;
					NotifyPropertyChanged("Anniversary");
				}
			}
		}
		
		public string Children
		{
			get { return _children; }
			set
			{
				if (value != _children)
				{
					_children = value;
					NotifyPropertyChanged("Children");
				}
			}
		}
	}
}
