/*
 * Declares a message display that shows a provider's messages, with or without interaction
 * settings, hides them and reports whether it is active.
 */
namespace Moon.InteractionGraph
{
	public interface IMessageBox
	{
		void ShowMessage(IMessageProvider messageProvider);
		void ShowInteractionMessage(IMessageProvider messageProvider, InteractionSettings interactionSettings);
		void HideMessage();
		bool IsActiveAndEnabled { get; }
	}
}
