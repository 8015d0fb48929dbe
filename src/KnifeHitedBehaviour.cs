using UnityEngine;

/// <summary>
/// When the hit state exits, it hides the animated object if its parent is named "Canvas".
/// Otherwise it hides the parent, together with all of the parent's children.
/// </summary>
public class KnifeHitedBehaviour : StateMachineBehaviour
{
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (animator.transform.parent.name == "Canvas")
		{
			animator.gameObject.SetActive(false);
		}
		else
		{
			animator.transform.parent.gameObject.SetActive(false);
		}
	}
}
