/*
 * Loops the default animations of objects tagged BlockAnimSwitching whatever state is requested.
 */
using UnityEngine;

namespace Lobby.Controllers.Constructions.Animations
{
    public class PersistentLoopAnimationSwitcher : AnimationsSwitcher
    {
        /// <summary>
        /// Restoring needs no work because the loop never changes.
        /// </summary>
        public override void RestoreState(ConstructionAnimationStates state)
        {
            return;
        }

        /// <summary>
        /// Every requested state only restarts default clips that have stopped. Clips that are
        /// already playing are left alone.
        /// </summary>
        public override void SwitchState(ConstructionAnimationStates state)
        {
            if (_animations == null)
            {
                return;
            }

            foreach (Animation anim in _animations)
            {
                if (!anim.isPlaying)
                {
                    anim.Play();
                }
                    
            }
        }
    }
}
