/*
 * Provides the common logic for components that switch a construction's animations between states.
 * Create chooses a subclass for a GameObject: objects tagged BlockAnimSwitching get a persistent
 * loop, objects with any fade_in clip in their children get fade switching, and all others get
 * work/idle switching. Awake caches every Animation in the hierarchy, including inactive ones,
 * plus the child objects tagged "work" and "idle". Subclasses use that cache to show or hide those
 * objects and play clips. The static helpers act on any GameObject, whether or not it has a
 * switcher.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lobby.Controllers.Constructions.Animations
{
	public abstract class AnimationsSwitcher : MonoBehaviour
	{
		protected List<Animation> _animations;
		protected List<GameObject> _workGameObjects = null;
		protected List<GameObject> _idleGameObjects = null;
		protected ConstructionAnimationStates _currentState;
		
		/// <summary>
		/// Objects with this tag just loop their default animations and never switch state.
		/// </summary>
		private const string PERSISTENT_LOOP_OBJECT_TAG = "BlockAnimSwitching";
		
		public ConstructionAnimationStates CurrentState
		{
			get { return _currentState; }
		}

		public abstract void SwitchState(ConstructionAnimationStates state);

		public abstract void RestoreState(ConstructionAnimationStates state);

		/// <summary>
		/// For tagged objects it only replays default clips. Otherwise it hides work objects, shows
		/// idle objects, and plays "idle" on each Animation that has that clip.
		/// </summary>
		public static void ResetToIdle(GameObject target)
		{
			List<Animation> targets = CollectClips(target);
			if (target.tag == PERSISTENT_LOOP_OBJECT_TAG)
			{
				foreach (Animation anim in targets)
				{
					anim.Play();
				}
				
				return;
			}

			List<GameObject> workGameObjects;
			List<GameObject> idleGameObjects;

			CollectGameObjects(target, out workGameObjects, out idleGameObjects);
			SetGameObjectsActivity(workGameObjects, false);
			SetGameObjectsActivity(idleGameObjects, true);
			
			foreach (Animation anim in targets)
			{
				if (anim["idle"] != null)
					anim.Play("idle", PlayMode.StopAll);
			}
		}

		/// <summary>
		/// Showing the idle objects starts their animations. The Stop loop that follows also covers
		/// them, because CollectClips includes inactive children.
		/// </summary>
		public static void FreezeAllAnimations(GameObject target)
		{
			List<Animation> targets = CollectClips(target);

			List<GameObject> workGameObjects;
			List<GameObject> idleGameObjects;
			
			CollectGameObjects(target, out workGameObjects, out idleGameObjects);
			SetGameObjectsActivity(workGameObjects, false);
			SetGameObjectsActivity(idleGameObjects, true);

			foreach (Animation anim in targets)
			{
				anim.Stop();
			}
		}
		
		public static AnimationsSwitcher Create(GameObject go)
		{
			if (go.tag == PERSISTENT_LOOP_OBJECT_TAG)
			{
				return go.AddComponent<PersistentLoopAnimationSwitcher>();
			}
			
			const string fadeIn = "fade_in";
			AnimationsSwitcher switcher;
			Animation[] animations = go.GetComponentsInChildren<Animation>(true);
			
			foreach (Animation animation in animations)
			{
				if (animation[fadeIn] != null)
				{
					switcher = go.AddComponent<FadeAnimationsSwitcher>();
					return switcher;
				}
			}

			switcher = go.AddComponent<WorkAnimationsSwitcher>();
			return switcher;
		}

		private void Awake()
		{
			_animations = CollectClips(gameObject);
			CollectGameObjects(gameObject, out _workGameObjects, out _idleGameObjects);
		}

		protected static List<Animation> CollectClips(GameObject target)
		{
			Animation[] anims = target.GetComponentsInChildren<Animation>(true);
			return new List<Animation>(anims);
		}

		/// <summary>
		/// Tags are compared with the enum names in lower case, for example WORK becomes "work".
		/// The target itself is included, and children with other tags are ignored.
		/// </summary>
		protected static void CollectGameObjects(GameObject target, out List<GameObject> work, out List<GameObject> idle)
		{
			work = new List<GameObject>();
			idle = new List<GameObject>();
			
			Transform[] childs = target.GetComponentsInChildren<Transform>(true);

			foreach (Transform go in childs)
			{
				if (go.tag == ConstructionAnimationStates.WORK.ToString().ToLower())
				{
					work.Add(go.gameObject);
				}

				if (go.tag == ConstructionAnimationStates.IDLE.ToString().ToLower())
				{
					idle.Add(go.gameObject);
				}
			}
		}

		/// <summary>
		/// Fade states leave object visibility unchanged. Nothing happens before Awake has filled
		/// the lists.
		/// </summary>
		protected void SwitchGameObjects(ConstructionAnimationStates state)
		{
			if (_workGameObjects == null || _idleGameObjects == null)
			{
				return;
			}

			if (state == ConstructionAnimationStates.WORK)
			{
				SetGameObjectsActivity(_workGameObjects, true);
				SetGameObjectsActivity(_idleGameObjects, false);
			}

			if (state == ConstructionAnimationStates.IDLE)
			{
				SetGameObjectsActivity(_workGameObjects, false);
				SetGameObjectsActivity(_idleGameObjects, true);
			}
		}

		/// <summary>
		/// Null entries, such as destroyed objects, are skipped. Activating an object plays the
		/// default clips of its active descendants only.
		/// </summary>
		protected static void SetGameObjectsActivity(List<GameObject> list, bool active)
		{
			foreach (GameObject go in list)
			{
				if (go == null)
				{
					continue;
				}

				go.active = active;
				
				if (active)
				{
					Animation[] animations = go.GetComponentsInChildren<Animation>();

					foreach (Animation a in animations)
					{
						a.Play();
					}
				}
			}
		}
	}
}
