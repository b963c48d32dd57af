/*
 * Abstract base for channel pages; its constructor only calls the parameterless base constructor.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public abstract class BaseChannelPage : BaseContentPage
    {
        protected BaseChannelPage() : base()
        {
        }
    }
}
