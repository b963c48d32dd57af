using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class ConfigurationContainer : IConfigurationContainer
	{
		public ConfigurationContainer(AppConfiguration appConfiguration)
		{
			Configuration = appConfiguration;
		}

		public AppConfiguration Configuration { get; }
	}

	/// <summary>
	/// Configuration has no setter and is never assigned, so it always stays at its default value.
	/// </summary>
	public class ConfigurationContainer<T> : IConfigurationContainer<T> where T : AppConfiguration
	{
		public T Configuration { get; }
	}
}
