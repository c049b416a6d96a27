/*
 * Resets a state machine on a target game object to its default state when the owning state is
 * entered. It picks the StateMachineBehaviour the same way EnableStateMachine does, then calls
 * SetDefaultState on the chosen component.
 */
using UnityEngine;

namespace StateMachine.Action
{
    [System.Serializable]
    [Info(category = "StateMachine", description = "Sets current state to default state.", url = "")]
    public class SetDefaultState : StateAction
    {
        [Tooltip("The game object to use.")]
        [ObjectType(typeof(GameObject))]
        [RequiredField(DefaultReference.Owner, false)]
        public ObjectParameter gameObject;

        [Tooltip("The group of the StateMachineBehaviour.")]
        public IntParameter group;

        StateMachineBehaviour behaviour;

        public override void OnEnter()
        {
            // Setting enabled to false stops the action after the warning, and the return skips
            // the lookup, so no component is touched.
            if (this.gameObject.Value == null)
            {
                enabled = false;
                Debug.LogWarning("GameObject paramter in action " + GetType().ToString() + " is null. If you assigned the parameter in the same state, create a new state, transition to it and execute this action. Action disabled!");
                return;
            }

            GameObject go = (GameObject)this.gameObject.Value;

            StateMachineBehaviour[] stateMachineBehaviours = go.GetComponents<StateMachineBehaviour>();
            behaviour = null;

            if (stateMachineBehaviours != null && stateMachineBehaviours.Length > 0)
            {
                behaviour = stateMachineBehaviours[0];

                // For example, with components in groups 0 and 2, a group value of 2 selects the
                // second, while a value of 5 keeps the first.
                if (stateMachineBehaviours.Length > 1)
                {
                    for (int i = 0; i < stateMachineBehaviours.Length; i++)
                    {
                        if (stateMachineBehaviours[i].group == this.group.Value)
                        {
                            behaviour = stateMachineBehaviours[i];
                            break;
                        }
                    }
                }
            }
            
            // This is null only when the object has no StateMachineBehaviour, and in that case
            // nothing happens.
            if (behaviour != null)
            {
                behaviour.SetDefaultState();
            }
        }
    }
}
