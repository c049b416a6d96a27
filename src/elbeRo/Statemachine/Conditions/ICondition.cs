/*
 * A condition that is told when its state enters, updates and exits, and is checked through
 * Validate.
 */
namespace elbeRo.Statemachine.Conditions
{
	public interface ICondition
	{
		void OnStateEntered();

		void OnStateUpdated();

		void OnStateExit();

		bool Validate();
	}
}
