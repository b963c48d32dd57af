/*
 * Keeps the current space selection per asynchronous flow through AsyncLocal, so concurrent
 * requests each see their own holder.
 */
using System.Threading;

namespace Dordenor.Video.Contracts
{
    public class SpaceContext
    {
        private static AsyncLocal<SpaceContextHolder> currentContext = new AsyncLocal<SpaceContextHolder>();

        public static SpaceContextHolder CurrentContext
        {
            get
            {
                // Lazily creates a disabled holder. When this is first set inside an awaited async
                // method, the value does not flow back to the caller.
                return currentContext.Value ?? (currentContext.Value = new SpaceContextHolder());
            }
        }

        public static void CreateNewContext()
        {
            currentContext.Value = new SpaceContextHolder();
        }
    }

    public class SpaceContextHolder
    {
        public bool Enabled { get; set; }
        public string SpaceCodename { get; set; }
        public int? SpaceId { get; set; }

        public SpaceContextHolder()
        {
            Enabled = false;
            SpaceCodename = null;
            SpaceId = null;
        }
    }
}
