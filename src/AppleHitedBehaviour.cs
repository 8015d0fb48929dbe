/*
 * When the animator leaves the state this behaviour is attached to, the animated object is
 * deactivated.
 */
using UnityEngine;

public class AppleHitedBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.SetActive(false);
    }
}
