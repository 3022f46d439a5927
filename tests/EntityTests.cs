/*
 * Tests how entities parse and derive values: an address split from and joined into lines, a
 * contact name split into its parts, a picture chosen from the prefix, and a resource key picked
 * by its value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xunit;
using Zalbevia.Rave.Collections;
using Zalbevia.Rave.Entities;

namespace Zalbevia.Rave.Tests
{
    public class EntityTests
    {
        // A Contact made as BinaryFormatter makes one, since its constructor needs the running
        // application's resources.
        private static Contact NewContact()
        {
            return (Contact)RuntimeHelpers.GetUninitializedObject(typeof(Contact));
        }

        [Fact]
        public void AddressDescriptionParsesLinesAndJoinsNonEmptyParts()
        {
            var address = new Address();
            // The third line holds city, state, post code and country, and is expected to split at
            // the comma and spaces, with the country taking the rest.
            address.Description = string.Join(Environment.NewLine, "1 Main St", "Suite 4", "Springfield, IL 62701 United States");
            Assert.Equal("1 Main St", address.Address1);
            Assert.Equal("Suite 4", address.Address2);
            Assert.Equal("Springfield", address.City);
            Assert.Equal("IL", address.State);
            Assert.Equal("62701", address.PostCode);
            Assert.Equal("United States", address.Country);

            var partial = new Address();
            partial.City = "Springfield";
            partial.PostCode = "12345";
            partial.Address1 = "1 Main St";
            // Parts left unset are omitted, so only the street line and a city line joined by a
            // space remain.
            Assert.Equal("1 Main St" + Environment.NewLine + "Springfield 12345", partial.Description);
        }

        [Fact]
        public void ContactNameSplitsIntoPrefixFirstAndLastName()
        {
            var contact = NewContact();
            // A known title goes to Prefix, the next word to FirstName and the remaining two words
            // to LastName; FileAs puts the last name first.
            contact.Name = "Mr. Jan van Dijk";
            Assert.Equal("Mr.", contact.Prefix);
            Assert.Equal("Jan", contact.FirstName);
            Assert.Equal("van Dijk", contact.LastName);
            Assert.Equal("van Dijk, Jan", contact.FileAs);

            contact.Name = "Ann Lee";
            Assert.Equal("Ann", contact.FirstName);
            Assert.Equal("Lee", contact.LastName);

            // A single word only replaces FirstName; LastName keeps Lee from the previous name.
            contact.Name = "Bo";
            Assert.Equal("Bo", contact.FirstName);
            Assert.Equal("Lee", contact.LastName);

            contact.JobTitle = "Buyer";
            Assert.Equal("Bo Lee, Buyer", contact.Description);
        }

        [Fact]
        public void ContactPictureFollowsPrefixUnlessSet()
        {
            var contact = NewContact();
            // Mr. and Mrs. pick gendered tiles, while no prefix or any other prefix gives the
            // default tile.
            Assert.Equal("/Tiles/Default.png", contact.Picture);
            contact.Prefix = "Mr.";
            Assert.Equal("/Tiles/Male.png", contact.Picture);
            contact.Prefix = "Mrs.";
            Assert.Equal("/Tiles/Female.png", contact.Picture);
            contact.Prefix = "Dr.";
            Assert.Equal("/Tiles/Default.png", contact.Picture);
            // An explicit picture overrides the choice made from the prefix.
            contact.Picture = "/Photos/Me.png";
            Assert.Equal("/Photos/Me.png", contact.Picture);
        }

        [Fact]
        public void ResourceKeyValueSelectsItsKeyOrThrowsAndKeepsTheOldKey()
        {
            var key = new ResourceKey();
            key.Dictionary = new Hashtable { { "H", "Home" }, { "W", "Work" } };
            key.Value = "Work";
            Assert.Equal("W", key.Key);
            Assert.Equal("Work", key.Value);

            // A value missing from the dictionary throws and leaves the previous key in place.
            Assert.Throws<KeyNotFoundException>(() => key.Value = "Mobile");
            Assert.Equal("W", key.Key);
        }
    }
}
