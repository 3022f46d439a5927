/*
 * Checks that the bundled data file holds contact, lead, account and user collections, serialized
 * one after another in that order.
 */
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using Zalbevia.Rave.Entities;

namespace Zalbevia.Rave.Tests
{
    public class DataFileTests
    {
        [Fact]
        public void BundledDataFileHoldsTheFourCollectionsInAppsOrder()
        {
            // App reads /Data/Data.dat from the assembly's WPF resources.
            Stream resources = typeof(ContactCollection).Assembly.GetManifestResourceStream("Rave.g.resources");
            string type;
            byte[] data;
            // WPF stores resource names in lower case, so the lookup uses data/data.dat.
            new ResourceReader(resources).GetResourceData("data/data.dat", out type, out data);
            // A stream entry starts with its 4-byte length.
            using (Stream stream = new MemoryStream(data, 4, data.Length - 4))
            {
                // Each Deserialize call continues where the previous one stopped, so the
                // collections must be read in the order they were written.
                var formatter = new BinaryFormatter();
                Assert.IsType<ContactCollection>(formatter.Deserialize(stream));
                Assert.IsType<LeadCollection>(formatter.Deserialize(stream));
                Assert.IsType<AccountCollection>(formatter.Deserialize(stream));
                Assert.IsType<UserCollection>(formatter.Deserialize(stream));
            }
        }
    }
}
