namespace Dordenor.Video.Contracts.Messages
{
	/// <summary>
	/// None means no list metadata at all; Single and Multiple differ in whether each chosen value
	/// is itself a list.
	/// </summary>
	public enum MultiplicityEnum
	{
		/// <summary>
		/// This is a normal parameter. We don't need any multiplicity metadata.
		/// </summary>
		None		= 0,

		/// <summary>
		/// This is a multiplicity metadata for a normal type. E.g. PeopleIdentifier, List(Of Category), List(Of Movie), List(Of Country) etc.
		/// </summary>
		Single		= 1,

		/// <summary>
		/// This is a multiplicity metadata for a multiplicity type. E.g. List(Of PeopleIdentifier), List(Of List(Of Category)), List(Of List(Of Movie)) etc.
		/// </summary>
		Multiple	= 2
	}
}
