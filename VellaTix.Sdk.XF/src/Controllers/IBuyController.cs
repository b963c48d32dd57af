namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Marks a controller of a page that sells something; the payment message handler closes
    /// these pages once a payment is done.
    /// </summary>
    public interface IBuyController
    {
    }
}
