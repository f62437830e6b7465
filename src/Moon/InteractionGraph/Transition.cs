namespace Moon.InteractionGraph
{
	/// <summary>
	/// Moves from the source state to the target state when the condition holds.
	/// </summary>
	public class Transition
	{
		public IState SourceState;
    public IState TargetState;
		public ICondition Condition;
		public ContextNode Context;
	}
}
