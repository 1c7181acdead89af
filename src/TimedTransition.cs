using UnityEngine;

public class TimedTransition : StateMachineBehaviour
{

    public int time;
    public string transitionBool;
    public string deactivate;

    float currentTime;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(Time.time - currentTime > time)
        {
            animator.SetBool(transitionBool, true);
            if(deactivate != "")
            {
                animator.SetBool(deactivate, false);
            }
            
        }
    }
}
