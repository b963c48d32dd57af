/*
 * Names a page with an optional parameter and a configuration type. Name is fixed by the
 * constructor, while Parameter and PageConfigurationType stay settable. PageConfigurationType
 * defaults to Blocking, the enum's zero value.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public class PageConfiguration
    {
        public string Name { get; }

        public object Parameter { get; set; }

		public PageConfigurationType PageConfigurationType { get; set; }

        public PageConfiguration(string name)
        {
            Name = name;
        }

        public PageConfiguration(string name, object parameter)
        {
            Name = name;
            Parameter = parameter;
        }
    }
}
