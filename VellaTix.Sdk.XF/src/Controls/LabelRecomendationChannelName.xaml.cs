/*
 * Reusable StackLayout control whose child views come from the companion XAML, compiled at build
 * time. It exposes three two-way bindable properties: a channel name, a text shown before it, and
 * a flag that shows or hides that text. Each property wrapper reads and writes through its
 * BindableProperty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LabelRecomendationChannelName : StackLayout
	{
		/// <summary>
		/// Defaults to an empty string, and TwoWay makes bindings that set no mode push edits back
		/// to the source.
		/// </summary>
		public static readonly BindableProperty ChannelNameProperty = BindableProperty.Create(nameof(ChannelName), typeof(string), typeof(LabelRecomendationChannelName), string.Empty, BindingMode.TwoWay);
		public static readonly BindableProperty PreChannelDescriptionProperty = BindableProperty.Create(nameof(PreChannelDescription), typeof(string), typeof(LabelRecomendationChannelName), string.Empty, BindingMode.TwoWay);
		/// <summary>
		/// Defaults to false, so the description stays hidden until a binding or caller sets it.
		/// </summary>
		public static readonly BindableProperty PreChannelDescriptionIsVisibleProperty = BindableProperty.Create(nameof(PreChannelDescriptionIsVisible), typeof(bool), typeof(LabelRecomendationChannelName), false, BindingMode.TwoWay);

		public LabelRecomendationChannelName()
		{
			InitializeComponent();
		}

		public string ChannelName
		{
			get => (string)GetValue(ChannelNameProperty);
			set
			{
				// Assigning an equal value returns here, so it causes no SetValue call or change
				// notification.
				if (ChannelName == value)
				{
					return;
				}

				SetValue(ChannelNameProperty, value);

				// With no argument, the caller's member name is used, so this reports a change to
				// "ChannelName".
				OnPropertyChanged();
			}
		}

		public string PreChannelDescription
		{
			get => (string)GetValue(PreChannelDescriptionProperty);
			set
			{
				if (PreChannelDescription == value)
				{
					return;
				}

				SetValue(PreChannelDescriptionProperty, value);

				OnPropertyChanged();
			}
		}

		public bool PreChannelDescriptionIsVisible
		{
			get => (bool)GetValue(PreChannelDescriptionIsVisibleProperty);
			set
			{
				if (PreChannelDescriptionIsVisible == value)
				{
					return;
				}

				SetValue(PreChannelDescriptionIsVisibleProperty, value);

				OnPropertyChanged();
			}
		}
	}
}
