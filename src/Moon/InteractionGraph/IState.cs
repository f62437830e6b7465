/*
 * Declares a state with update, enter and exit steps and an integer id.
 */
namespace Moon.InteractionGraph
{
  public interface IState
  {
    void UpdateState();
    void OnEnter();
    void OnExit();

    int GetStateId();
  }
}
