using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class ConfigurationContainer : IConfigurationContainer, VellaTix.Sdk.Abstractions.Services.IConfigurationContainer
	{
		public ConfigurationContainer(AppConfiguration appConfiguration)
		{
			Configuration = appConfiguration;
		}

		public AppConfiguration Configuration { get; }
	}

	/// <summary>
	/// The registered configuration seen as T; null when it is not a T.
	/// </summary>
	public class ConfigurationContainer<T> : IConfigurationContainer<T>, VellaTix.Sdk.Abstractions.Services.IConfigurationContainer<T> where T : AppConfiguration
	{
		public ConfigurationContainer(IConfigurationContainer configurationContainer)
		{
			Configuration = configurationContainer.Configuration as T;
		}

		private ConfigurationContainer(T configuration)
		{
			Configuration = configuration;
		}

		public T Configuration { get; }

		/// <summary>
		/// The same configuration seen as a base type; a new TBase when it is not one.
		/// </summary>
		public IConfigurationContainer<TBase> Of<TBase>() where TBase : AppConfiguration, new()
		{
			return new ConfigurationContainer<TBase>(Configuration as TBase ?? new TBase());
		}

		VellaTix.Sdk.Abstractions.Services.IConfigurationContainer<TBase> VellaTix.Sdk.Abstractions.Services.IConfigurationContainer<T>.Of<TBase>()
		{
			return new ConfigurationContainer<TBase>(Configuration as TBase ?? new TBase());
		}
	}
}
