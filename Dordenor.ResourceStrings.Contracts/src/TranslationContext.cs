using System.Threading;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Contexts that control the translation
    /// </summary>
    public class TranslationContext
    {
        /// <summary>
        /// AsyncLocal keeps one holder per async flow, so settings made in one request do not leak
        /// into another.
        /// </summary>
        private static AsyncLocal<TranslationContextHolder> translationContextCurrent = new AsyncLocal<TranslationContextHolder>();

        /// <summary>
        /// The current state of the Translation Context
        /// </summary>
        public static TranslationContextHolder TranslationContextCurrent
        {
            // A holder created here is stored in the current flow; flows already started before
            // this call do not see it.
            get
            {
                var v = translationContextCurrent.Value;
                if (v == null)
                {
                    v = new TranslationContextHolder();
                    // Storing the new holder makes later reads in the same flow return the same
                    // object instead of a fresh default.
                    translationContextCurrent.Value = v;
                }
                return v;
            }
        }

        /// <summary>
        /// Creates a new context
        /// </summary>
        public static void CreateNewContext()
        {
            // Replaces the holder for this flow and its children, dropping any override and
            // culture set earlier.
            translationContextCurrent.Value = new TranslationContextHolder();
        }
    }
}
