/*
 * Cell cache contract with one call that flushes all of its caches.
 */
using System.Collections.Concurrent;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public interface IIGVCellCache
    {
        void FlushAllCaches();
    }
}
