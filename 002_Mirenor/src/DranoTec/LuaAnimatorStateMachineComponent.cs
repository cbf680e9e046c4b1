using UnityEngine;

namespace DranoTec
{
    /// <summary>
    /// Forwards animator state callbacks to LuaComponents. They always go through the Lua function
    /// OnAnimatorStateMachine, with the callback name as its first argument.
    /// </summary>
    public class LuaAnimatorStateMachineComponent : StateMachineBehaviour
    {
        /// <summary>
        /// using for  StateMachineComponentOverrideController output the distinguish method's name,   or  if 
        /// LuaClassName = "BattleUnitStateController" and this component and the LuaComponent in state same Gameobject. 
        /// BattleUnitStateController animator trigger has change will send message like this :
        /// OnAnimatorStateMachine("Attack", animator, animatorStateInfo, layerIndex)         The "Attack" trigger just the string in BattleUnitStateController;
        /// </summary>
        public string LuaClassName;
        public string LuaPath;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallLuaFunction("OnStateEnter", animator, stateInfo, layerIndex);
        }

        // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallLuaFunction("OnStateUpdate", animator, stateInfo, layerIndex);
        }

        // OnStateExit is called before OnStateExit is called on any state inside this state machine
        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallLuaFunction("OnStateExit", animator, stateInfo, layerIndex);
        }

        // OnStateMove is called before OnStateMove is called on any state inside this state machine
        override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallLuaFunction("OnStateMove", animator, stateInfo, layerIndex);
        }

        // OnStateIK is called before OnStateIK is called on any state inside this state machine
        override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallLuaFunction("OnStateIK", animator, stateInfo, layerIndex);
        }

        /// <summary>
        /// Lua receives (self, funcName, animator, stateInfo, layerIndex).
        /// </summary>
        private void CallLuaFunction(string funcName, Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Only components on the Animator's own GameObject are searched, not its parents or
            // children.
            LuaComponent[] components = animator.GetComponents<LuaComponent>();
            foreach (LuaComponent component in components)
            {
                // An empty LuaClassName sends to every LuaComponent. Otherwise only components
                // whose LuaClass matches receive the call. Reading LuaClass can initialize a
                // component that has not had its Awake yet.
                if (string.IsNullOrEmpty(LuaClassName))
                    component.CallLuaFunction("OnAnimatorStateMachine", funcName, animator, stateInfo, layerIndex);
                else if (component.LuaClass.Equals(LuaClassName))
                    component.CallLuaFunction("OnAnimatorStateMachine", funcName, animator, stateInfo, layerIndex);
            }
        }
    }

}
