using Realms;
using Realms.Exceptions;
using Xunit;

namespace Tests.Stubs
{
    public class RealmTests
    {
        private class Channel : RealmObject
        {
            [PrimaryKey]
            public string Id { get; set; }

            public string Title { get; set; }

            public System.Collections.Generic.IList<string> Tags { get; }
        }

        [Fact]
        public void AddUpdateFindAndRemoveInAWrite()
        {
            var realm = Realm.GetInstance(new RealmConfiguration("realm-tests-" + System.Guid.NewGuid()));
            var stored = new Channel { Id = "chn.1", Title = "One" };
            Assert.NotNull(stored.Tags);

            realm.Write(() => realm.Add(stored));
            Assert.Same(stored, realm.Find<Channel>("chn.1"));
            Assert.Throws<RealmDuplicatePrimaryKeyValueException>(() => realm.Add(new Channel { Id = "chn.1" }));

            // An update copies onto the stored object, so holders of it see the new values.
            using (var transaction = realm.BeginWrite())
            {
                var incoming = new Channel { Id = "chn.1", Title = "Renamed" };
                incoming.Tags.Add("news");
                Assert.Same(stored, realm.Add(incoming, update: true));
                transaction.Commit();
            }
            Assert.Equal("Renamed", realm.Find<Channel>("chn.1").Title);
            Assert.Equal(new[] { "news" }, stored.Tags);
            Assert.Single(realm.All<Channel>());

            realm.Write(() => realm.Remove(stored));
            Assert.Null(realm.Find<Channel>("chn.1"));
            Assert.Empty(realm.All<Channel>());
        }
    }
}
