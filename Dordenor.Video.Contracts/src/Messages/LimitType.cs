/*
 * Lists the two kinds of limit, Sale and Watch, with Sale as the default value 0.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum LimitType
	{
		Sale		= 0,
		Watch		= 1
	}
}
