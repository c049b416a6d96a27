/*
 * An action that a state runs on enter, on update and on exit.
 */
namespace elbeRo.Statemachine
{
	public interface IAction
	{
		void OnStateEnter();

		void OnStateExit();

		void OnStateUpdated();
	}
}
