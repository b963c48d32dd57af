namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// A controller with the model its page binds to ("Model.X"); the model is created with the
    /// controller.
    /// </summary>
    public abstract class BaseController<TModel> : BaseController where TModel : new()
    {
        private TModel model = new TModel();

        public TModel Model
        {
            get => model;
            protected set
            {
                if (Equals(model, value))
                {
                    return;
                }

                model = value;
                OnPropertyChanged();
            }
        }
    }
}
