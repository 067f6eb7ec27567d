/*
 * Switches constructions between the work and idle animations and their tagged objects, ignoring
 * fade states. Going from work to idle waits for the running work cycle to finish before idle
 * plays.
 */
using UnityEngine;

namespace Lobby.Controllers.Constructions.Animations
{
	public class WorkAnimationsSwitcher : AnimationsSwitcher
	{
		/// <summary>
		/// True while a switch from work to idle is waiting for the current work cycle to end.
		/// </summary>
		private bool _switchingMode;
		/// <summary>
		/// Highest work clip time seen so far, wrapped to one length. It is shared by all
		/// animations.
		/// </summary>
		private float _lastTime;
		
		public override void RestoreState(ConstructionAnimationStates state)
		{
			if (state == ConstructionAnimationStates.FADE_IN ||
				state == ConstructionAnimationStates.FADE_OUT) 
			{
				return;
			}
			
			SwitchGameObjects(state);
			SwitchToAnimation(state.ToString().ToLower(), true);
			_currentState = state;
		}

		public override void SwitchState(ConstructionAnimationStates state)
		{
			if (_currentState == state)
			{
				return;
			}

			if (state == ConstructionAnimationStates.FADE_IN ||
				state == ConstructionAnimationStates.FADE_OUT) 
			{
				return;
			}
			
			SwitchGameObjects(state);
			SwitchToAnimation(state.ToString().ToLower(), false);
			_currentState = state;
		}

	
		/// <summary>
		/// A drop in the wrapped time means the loop restarted. For example, with length 2 and
		/// _lastTime 1.9, a time of 2.05 wraps to 0.05, which is below 1.9, so idle plays or work
		/// stops. Waiting ends once no animation is playing "work".
		/// </summary>
		private void Update()
		{
			if (_switchingMode)
			{	
				// как только запущенный анимации завершатся,
				// переходим из work в idle, пока они не начнут играться вновь
				int workCount = 0;
				foreach (Animation anim in _animations)
				{					
					if(anim.IsPlaying("work"))
					{
						workCount++;
					}
					
					if (anim["work"] != null)
					{
						float tmp = anim["work"].time % anim["work"].length;
						
						if (tmp < _lastTime)
						{
							if (anim["idle"] != null)
							{
								anim.Play("idle");
							}
							else
							{
								anim.Stop("work");
							}
						}
						else
						{
							_lastTime = tmp;	
						}
					}
				}
				
				if (workCount <= 0)
				{
					_switchingMode = false;
				}
			}
		}
		
		/// <summary>
		/// Idle after work defers through _switchingMode unless restoring. Any other idle switch
		/// resets to idle immediately, once per Animation that has the clip. Work cancels a pending
		/// deferral and plays "work" with all other clips stopped.
		/// </summary>
		private void SwitchToAnimation(string clipName, bool isRestoring)
		{
			if (_animations == null)
			{
				return;
			}

			foreach (Animation anim in _animations)
			{
				if (anim[clipName] != null)
				{
					if (clipName == ConstructionAnimationStates.IDLE.ToString().ToLower())
					{
						if (_currentState == ConstructionAnimationStates.WORK && !isRestoring)
						{
							_lastTime = 0;
							_switchingMode = true;
						}
						else
						{
							ResetToIdle(gameObject);
						}
						
					}
					
					if (clipName == ConstructionAnimationStates.WORK.ToString().ToLower())
					{
						if (_switchingMode)
						{
							_switchingMode = false;
						}
						
						anim.Play(clipName, PlayMode.StopAll);
					}
				}
			}
		}
	}
}
