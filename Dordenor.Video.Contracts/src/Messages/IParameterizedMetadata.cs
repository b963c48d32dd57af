namespace Dordenor.Video.Contracts.Messages
{
	/// <summary>
	/// Describes a parameter whose values may be picked from a list served by another method; the
	/// property names below locate value and label on each served item.
	/// </summary>
	public interface IParameterizedMetadata
	{
		/// <summary>
		/// Whether the parameter supports autocompletion.
		/// </summary>
		bool IsAutocomplete { get; set; }

		/// <summary>
		/// Name of the wanted entity type - i.e. 'Category' or 'Person'.
		/// </summary>
		string EntityType { get; set; }

		/// <summary>
		/// Whether the parameter supports multiple value selection.
		/// </summary>
		MultiplicityEnum Multiplicity { get; set; }

		/// <summary>
		/// Name of the method serving the multiplication values.
		/// E.g. "GetCategories", "GetPersons", "GetDefinedPlatforms"
		/// </summary>
		string SourceMethodName { get; set; }

		/// <summary>
		/// The actual value of the parameter.
		/// </summary>
		object Value { set; get; }

		/// <summary>
		/// Name of the value property on each multiplication item.
		/// E.g., "Id", "Name", "Codename"
		/// </summary>
		string ValuePropertyName { get; set; }

		/// <summary>
		/// Name of the key property on each multiplication item.
		/// E.g.: "Name", "Codename", "Label"
		/// </summary>
		string LabelPropertyName { get; set; }
	}
}
