using Belberel.Social.Abstractions.Data;
using Xamarin.Forms;

namespace Belberel.Social.XF.Controls
{
    /// <summary>
    /// Represents the base button for social sign in
    /// </summary>
    public class BaseSocialButton : Button
    {
        #region Fields

        /// <summary>
        /// Represents IsEnabled property.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(
            nameof(IsEnabled),
            typeof(bool),
            typeof(BaseSocialButton),
            true,
            BindingMode.TwoWay,
            null,
            IsEnabledPropertyChanged);

        /// <summary>
        /// Represents DisabledOpacity property.
        /// </summary>
        public static readonly BindableProperty DisabledOpacityProperty = BindableProperty.Create(
            nameof(DisabledOpacity),
            typeof(double),
            typeof(BaseSocialButton),
            0.38,
            BindingMode.TwoWay);

        /// <summary>
        /// Represents OnSuccessCommand property.
        /// </summary>
        public static readonly BindableProperty OnSuccessCommandProperty = BindableProperty.Create(
            nameof(OnSuccessCommand),
            typeof(Command<SocialDataContainer>),
            typeof(BaseSocialButton),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Represents OnErrorCommand property.
        /// </summary>
        public static readonly BindableProperty OnErrorCommandProperty = BindableProperty.Create(
            nameof(OnErrorCommand),
            typeof(Command<SocialDataContainer>),
            typeof(BaseSocialButton),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Represents OnCancelCommand property.
        /// </summary>
        public static readonly BindableProperty OnCancelCommandProperty = BindableProperty.Create(
            nameof(OnCancelCommand),
            typeof(Command),
            typeof(BaseSocialButton),
            null,
            BindingMode.TwoWay);
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BaseSocialButton class.
        /// </summary>
        public BaseSocialButton()
        {
            // Thickness(16, 10) means 16 left and right and 10 top and bottom; the subclasses set
            // only colors and keep this padding.
            this.Padding = new Thickness(16, 10);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets disabled opacity
        /// </summary>
        public double DisabledOpacity
        {
            get => (double)this.GetValue(DisabledOpacityProperty);

            set => this.SetValue(DisabledOpacityProperty, value);
        }

        /// <summary>
        /// Command to call on authentication success.
        /// </summary>
        public Command<SocialDataContainer> OnSuccessCommand
        {
            // Null until set or bound; on success the parameter is a SocialDataContainer.
            get => (Command<SocialDataContainer>)this.GetValue(OnSuccessCommandProperty);

            set => this.SetValue(OnSuccessCommandProperty, value);
        }

        /// <summary>
        /// Command to call on authentication error.
        /// </summary>
        public Command<SocialDataContainer> OnErrorCommand
        {
            // Typed like the success command, so error details also arrive as a
            // SocialDataContainer.
            get => (Command<SocialDataContainer>)this.GetValue(OnErrorCommandProperty);

            set => this.SetValue(OnErrorCommandProperty, value);
        }

        /// <summary>
        /// Command to call on authentication cancelation.
        /// </summary>
        public Command OnCancelCommand
        {
            // Untyped Command: a cancellation passes no SocialDataContainer, unlike success and
            // error.
            get => (Command)this.GetValue(OnCancelCommandProperty);

            set => this.SetValue(OnCancelCommandProperty, value);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles IsEnabledProperty change.
        /// </summary>
        /// <param name="bindable">Instance of object.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        private static void IsEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (BaseSocialButton)bindable;
            // A null value is treated as false, so the button ends up disabled.
            control.IsEnabled = newValue != null ? (bool)newValue : false;
            // Opacity is recomputed only here, when the enabled value changes; setting
            // DisabledOpacity later leaves an already dimmed button at its old opacity.
            if (control.IsEnabled)
            {
                control.Opacity = 1;
            }
            else
            {
                // With the default DisabledOpacity of 0.38, a disabled button is drawn at 38
                // percent opacity.
                control.Opacity = control.DisabledOpacity;
            }
        }
        #endregion
    }
}
