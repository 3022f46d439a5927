/*
 * Tests the observable keyed collections: event order, key lookup, duplicate rejection and AddNew.
 * Also checks that several collections written to one binary stream read back in order, while
 * their event handlers are left out of the saved data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using Zalbevia.Rave.Entities;

namespace Zalbevia.Rave.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void KeyedCollectionRaisesChangesLooksUpByKeyAndAddsNew()
        {
            var opportunities = new OpportunityCollection();
            var actions = new List<NotifyCollectionChangedAction>();
            opportunities.CollectionChanged += (sender, e) => actions.Add(e.Action);

            var first = new Opportunity();
            opportunities.Add(first);
            Assert.Same(first, opportunities[first.ID]);
            // Adding the same item again fails on its duplicate ID key, and the event list below
            // shows that no event was raised for it.
            Assert.Throws<ArgumentException>(() => opportunities.Add(first));

            opportunities.AddNew();
            Assert.Equal(2, opportunities.Count);
            // The second item comes from AddNew and must carry an ID different from the first.
            Assert.NotEqual(first.ID, opportunities[1].ID);

            opportunities.Remove(first);
            Assert.False(opportunities.Contains(first.ID));
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions);
        }

        [Fact]
        public void SavedCollectionsWithHandlersReadBackInOrder()
        {
            var contacts = new ContactCollection();
            // Created without running its constructor, as in EntityTests.
            var contact = (Contact)RuntimeHelpers.GetUninitializedObject(typeof(Contact));
            contact.Name = "Ann Lee";
            contacts.Add(contact);
            var leads = new LeadCollection();
            var accounts = new AccountCollection();
            var account = new Account();
            account.Name = "Acme";
            accounts.Add(account);

            int changes = 0;
            // Handlers are attached to both collections and both items; because the events are
            // NonSerialized, these closures are not written with the data.
            contacts.CollectionChanged += (sender, e) => changes++;
            accounts.CollectionChanged += (sender, e) => changes++;
            contact.PropertyChanged += (sender, e) => changes++;
            account.PropertyChanged += (sender, e) => changes++;

            var stream = new MemoryStream();
            var formatter = new BinaryFormatter();
            // Three collections go into one stream back to back, including an empty
            // LeadCollection, and must be read back in the same order.
            formatter.Serialize(stream, contacts);
            formatter.Serialize(stream, leads);
            formatter.Serialize(stream, accounts);
            stream.Position = 0;

            var readContacts = (ContactCollection)formatter.Deserialize(stream);
            Assert.IsType<LeadCollection>(formatter.Deserialize(stream));
            var readAccounts = (AccountCollection)formatter.Deserialize(stream);
            // Lookups by the original IDs show that the keys survive the round trip.
            Assert.Equal("Ann Lee", readContacts[contact.ID].Name);
            Assert.Equal("Acme", readAccounts[account.ID].Name);
        }
    }
}
