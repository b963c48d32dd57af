using Realms;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Portable.RealmDb
{
    /// <summary>
    /// The realm holding the backend's answers (tiles, recordings, continue-watching lists) the
    /// repositories keep.
    /// </summary>
    public interface ITilesDtoDb
    {
        Realm GetRealm();

        RealmItemPair<T> Find<T>(string id) where T : RealmObject;
    }
}
