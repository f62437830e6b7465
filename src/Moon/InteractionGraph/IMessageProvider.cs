/*
 * Declares a source that returns all of its messages as a string array.
 */
namespace Moon.InteractionGraph
{
	public interface IMessageProvider
	{
		string[] GetAllMessages();
	}
}
