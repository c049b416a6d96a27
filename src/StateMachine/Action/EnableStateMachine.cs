/*
 * Enables a state machine on a target game object when the owning state is entered. It picks one
 * StateMachineBehaviour from that object: the first one found or, when there are several, the
 * first whose group equals the group parameter. It then calls EnableStateMachine on the chosen
 * component.
 */
using UnityEngine;
using StateMachine;

namespace StateMachine.Action
{
	[System.Serializable]
	[Info(category = "StateMachine", description = "", url = "")]

	public class EnableStateMachine : StateAction
	{
		[Tooltip("The game object to use.")]
		[RequiredField(DefaultReference.Owner, false)]
		[ObjectType(typeof(GameObject))]
		public ObjectParameter gameObject;

		[Tooltip("The group of the StateMachineBehaviour.")]
		public IntParameter group;

		StateMachineBehaviour behaviour;
	
		public override void OnEnter ()
		{
			// A null target disables this action and logs a warning instead of throwing.
			if (this.gameObject.Value == null) {
				enabled = false;
				Debug.LogWarning ("GameObject paramter in action " + GetType().ToString () + " is null. If you assigned the parameter in the same state, create a new state, transition to it and execute this action. Action disabled!");
				return;
			}
	
			GameObject go = (GameObject)this.gameObject.Value;
	
			StateMachineBehaviour[] stateMachineBehaviours = go.GetComponents<StateMachineBehaviour> ();
			behaviour = null;

			if (stateMachineBehaviours != null && stateMachineBehaviours.Length > 0) {
				// With one component the group is ignored; with several and no group match, the
				// first component stays selected.
				behaviour = stateMachineBehaviours [0];
		
				if (stateMachineBehaviours.Length > 1) {
					for (int i=0; i<stateMachineBehaviours.Length; i++)
					{
						if (stateMachineBehaviours [i].group == this.group.Value) {
							behaviour = stateMachineBehaviours [i];
							break;
						}
					}
				}
			}

			
			
			if (behaviour != null) {
				behaviour.EnableStateMachine();
			}
		}
	}
}
