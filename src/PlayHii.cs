/*
 * On entering its animator state, plays PlayAnim_1 through the CharacterSoundPlayer on tmp.
 */
using UnityEngine;

public class PlayHii : StateMachineBehaviour {

    public   GameObject tmp;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int LayerIndex)
    {
        tmp.GetComponent<CharacterSoundPlayer>().PlayAnim_1();
    }
}
