/*
 * Drives constructions that have fade clips. FADE_IN and FADE_OUT are cross-faded by lower-cased
 * enum name, and the work and idle states are ignored.
 */
using UnityEngine;

namespace Lobby.Controllers.Constructions.Animations
{
    public class FadeAnimationsSwitcher : AnimationsSwitcher
    {
        /// <summary>
        /// Unlike SwitchState, it does not skip a state that is already current, so a restore
        /// always replays the clip.
        /// </summary>
        public override void RestoreState(ConstructionAnimationStates state)
        {
            if (state == ConstructionAnimationStates.WORK ||
                state == ConstructionAnimationStates.IDLE)
            {
                return;
            }

            SwitchToAnimation(state.ToString().ToLower());
            _currentState = state;
        }

        public override void SwitchState(ConstructionAnimationStates state)
        {
            if (_currentState == state)
            {
                return;
            }

            if (state == ConstructionAnimationStates.WORK ||
                state == ConstructionAnimationStates.IDLE)
            {
                return;
            }

            SwitchToAnimation(state.ToString().ToLower());
            _currentState = state;
        }

        /// <summary>
        /// Each Animation that has the clip cross-fades to it after its current clips finish. After
        /// "fade_out" the clip "idle" is queued to start once everything else completes.
        /// </summary>
        private void SwitchToAnimation(string clipName)
        {
            if (_animations == null)
            {
                return;
            }

            foreach (Animation anim in _animations)
            {
                if (anim[clipName] != null)
                {
                    anim.CrossFadeQueued(clipName);

                    if (clipName == ConstructionAnimationStates.FADE_OUT.ToString().ToLower())
                    {
                        anim.PlayQueued("idle", QueueMode.CompleteOthers);
                    }
                }
            }
        }
    }
}
