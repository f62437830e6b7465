/*
 * Lists four binding buttons, X, Y, A and B, with the fixed values 0 to 3.
 */
namespace Moon.InteractionGraph
{
	public enum InteractionBidingButton
	{
		X = 0,
		Y = 1,
		A = 2,
		B = 3
	}
}
