/*
 * Pairs a matched entity id with its score.
 */
namespace Dordenor.Search.Contracts.Messages
{
	public class IndexId
	{
		public int Id { get; set; }

		public double Scoring { get; set; }
	}
}
