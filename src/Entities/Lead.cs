/*
 * Lead entity: a Contact extended with sales classification, qualification and promotion data,
 * search origin, and related contacts, accounts and opportunities. Classification values are
 * read-only ResourceKey properties built by ResourceKey.Factory from a backing field and a list
 * name. Plain values have setters that raise change notification only on a real change. The three
 * related collections exist from construction and are changed through their contents.
 */
using System;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
	[Serializable]
	public class Lead : Contact
	{
		/// <summary>
		/// Classification keys; each is read through its property, which passes the field to
		/// ResourceKey.Factory by ref so Factory can assign it.
		/// </summary>
		ResourceKey _customerType;
		ResourceKey _accountType;
		ResourceKey _opportunityType;
		ResourceKey _leadStatus;
		ResourceKey _industrySegment;
		ResourceKey _revenueRange;
		ResourceKey _employeeRange;

		decimal _potentialRevenue;
		ResourceKey _salesUrgency;
		DateTime _estimatedCloseDate;
		ResourceKey _nextAction;

		/// <summary>
		/// Promotion fields, each exposed through its own notifying property; the promotion type is
		/// a ResourceKey like the classifications.
		/// </summary>
		bool _promoted;
		User _promotedBy;
		DateTime _datePromoted;
		Contact _promotedContact;
		Account _promotedAccount;
		Opportunity _promotedOpportunity;
		ResourceKey _promotionType;

		ResourceKey _searchType;
		ResourceKey _searchEngine;
		string _searchKeyword;
		string _referrerURL;

		/// <summary>
		/// Created with the lead; the properties have no setters, so callers change these
		/// collections through their contents.
		/// </summary>
		ContactCollection _additionalContacts = new ContactCollection();
		AccountCollection _relatedAccounts = new AccountCollection();
		OpportunityCollection _relatedOpportunities = new OpportunityCollection();

		public Lead() : base()
		{
		}

		/// <summary>
		/// The account is passed on to the Contact constructor.
		/// </summary>
		public Lead(Account context) : base(context)
		{
		}

		public ResourceKey CustomerType
		{
			// The same field and list name pair is passed on every read, so each read goes through
			// Factory.
			get { return ResourceKey.Factory(ref _customerType, "CustomerTypes"); }
		}

		public ResourceKey AccountType
		{
			get { return ResourceKey.Factory(ref _accountType, "AccountTypes"); }
		}

		public ResourceKey OpportunityType
		{
			get { return ResourceKey.Factory(ref _opportunityType, "OpportunityTypes"); }
		}

		public ResourceKey LeadStatus
		{
			get { return ResourceKey.Factory(ref _leadStatus, "LeadStates"); }
		}

		public ResourceKey IndustrySegment
		{
			get { return ResourceKey.Factory(ref _industrySegment, "IndustrySegments"); }
		}

		public ResourceKey RevenueRange
		{
			get { return ResourceKey.Factory(ref _revenueRange, "RevenueRanges"); }
		}

		public ResourceKey EmployeeRange
		{
			get { return ResourceKey.Factory(ref _employeeRange, "EmployeeRanges"); }
		}

		public decimal PotentialRevenue
		{
			get { return _potentialRevenue; }
			set
			{
				// The equality check stops repeat assignments from raising PropertyChanged; a
				// decimal such as 1.0 equals 1.00, so that change raises nothing.
				if (value != _potentialRevenue) {
					_potentialRevenue = value;
					NotifyPropertyChanged("PotentialRevenue");
				}
			}
		}

		public ResourceKey SalesUrgency
		{
			get { return ResourceKey.Factory(ref _salesUrgency, "SalesUrgencies"); }
		}

		public DateTime EstimatedCloseDate
		{
			get { return _estimatedCloseDate; }
			set
			{
				// DateTime equality compares ticks, so the same time value with a different Kind
				// counts as equal and raises nothing.
				if (value != _estimatedCloseDate) {
					_estimatedCloseDate = value;
					NotifyPropertyChanged("EstimatedCloseDate");
				}
			}
		}

		public ResourceKey NextAction
		{
			get { return ResourceKey.Factory(ref _nextAction, "NextActions"); }
		}

		public ContactCollection AdditionalContacts
		{
			get { return _additionalContacts; }
		}

		public AccountCollection RelatedAccounts
		{
			get { return _relatedAccounts; }
		}

		public OpportunityCollection RelatedOpportunities
		{
			get { return _relatedOpportunities; }
		}

		public bool Promoted
		{
			get { return _promoted; }
			set
			{
				if (value != _promoted) {
					_promoted = value;
					NotifyPropertyChanged("Promoted");
				}
			}
		}

		public User PromotedBy
		{
			get { return _promotedBy; }
			set
			{
				if (value != _promotedBy) {
					_promotedBy = value;
					NotifyPropertyChanged("PromotedBy");
				}
			}
		}

		public DateTime DatePromoted
		{
			get { return _datePromoted; }
			set
			{
				if (value != _datePromoted) {
					_datePromoted = value;
					NotifyPropertyChanged("DatePromoted");
				}
			}
		}

		public Contact PromotedContact
		{
			get { return _promotedContact; }
			set
			{
				if (value != _promotedContact) {
					_promotedContact = value;
					NotifyPropertyChanged("PromotedContact");
				}
			}
		}

		public Account PromotedAccount
		{
			get { return _promotedAccount; }
			set
			{
				if (value != _promotedAccount) {
					_promotedAccount = value;
					NotifyPropertyChanged("PromotedAccount");
				}
			}
		}

		public Opportunity PromotedOpportunity
		{
			get { return _promotedOpportunity; }
			set
			{
				if (value != _promotedOpportunity) {
					_promotedOpportunity = value;
					NotifyPropertyChanged("PromotedOpportunity");
				}
			}
		}

		public ResourceKey PromotionType
		{
			get { return ResourceKey.Factory(ref _promotionType, "PromotionTypes"); }
		}

		public ResourceKey SearchType
		{
			get { return ResourceKey.Factory(ref _searchType, "SearchTypes"); }
		}

		public ResourceKey SearchEngine
		{
			get { return ResourceKey.Factory(ref _searchEngine, "SearchEngines"); }
		}

		public string SearchKeyword
		{
			get { return _searchKeyword; }
			set
			{
				// String != compares contents, so assigning an equal string raises nothing, while
				// going from null to empty counts as a change.
				if (value != _searchKeyword) {
					_searchKeyword = value;
					NotifyPropertyChanged("SearchKeyword");
				}
			}
		}

		public string ReferrerURL
		{
			get { return _referrerURL; }
			set
			{
				if (value != _referrerURL) {
					_referrerURL = value;
					NotifyPropertyChanged("ReferrerURL");
				}
			}
		}
	}
}
