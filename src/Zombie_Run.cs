/*
 * Runs inside an animator state: on entry it finds the player and this animator's body, and each
 * update sets the atak trigger once the player is within attackRange.
 */
using UnityEngine;

public class Zombie_Run : StateMachineBehaviour
{
    Transform player;
    Rigidbody2D rb;

    public float attackRange= 0.1f;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        player= GameObject.FindGameObjectWithTag("Player").transform;
        rb= animator.GetComponent<Rigidbody2D>();
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        float distance = Vector2.Distance(player.position, rb.position);
        if(distance<=attackRange)
        {animator.SetTrigger("atak");}

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Clearing the trigger on exit keeps an unused one from firing later.
        animator.ResetTrigger("atak");
    }
}
