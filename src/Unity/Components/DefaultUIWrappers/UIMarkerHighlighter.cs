/*
 * Attaches a projected selection marker to a scene object and shows it while the linked UIControl
 * is hovered. Create adds this component, then Initialize loads the marker prefab from Resources
 * and makes sure a collider exists. It takes field of view and offset from MarkerParameters or the
 * collider's width, instantiates the marker as a child and prepares its MarkerController. OnOver
 * and OnExit, subscribed to the control's events, toggle the marker and OutlineEffect's outlined
 * object. LateUpdate keeps the marker's rotation equal to the prefab's, and Clear destroys the
 * marker and unsubscribes.
 */
using CydeRa;
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public class UIMarkerHighlighter : MonoBehaviour
	{

		public Transform Marker;
		public MarkerController markerController;
		public Transform CurrentMarker;
		private UIControl _control;

		public static UIMarkerHighlighter Create(UIControl control)
		{
			if(control == null)
			{
				CLI.Assert("Try to create MarkerHighlighter on empty UIControl");
				return null;
			}
			var result = control.gameObject.AddComponent<UIMarkerHighlighter>();
			result.Initialize(control);

			return result;
		}
		
		/// <summary>
		/// No control events are subscribed here, so the marker stays hidden unless OnOver or its
		/// MarkerController is called directly.
		/// </summary>
		public static UIMarkerHighlighter Create(GameObject target)
		{
			if(target == null)
			{
				CLI.Assert("Try to create MarkerHighlighter on empty GameObject");
				return null;
			}
			var result = target.gameObject.AddComponent<UIMarkerHighlighter>();
			result.Initialize();

            return result;
		}
		
		void Initialize(UIControl control)
		{
			_control = control;
			control.MouseOverEvent += OnOver;
			control.MouseExitEvent += OnExit;	
			Initialize();


		}

		void Initialize()
		{
			string markerPath = "Prefabs/Selection/Marker";

			// The prefab is loaded only when Marker is not already set.
			if(Marker == null)
			{
				Marker = Resources.Load(markerPath, typeof(Transform)) as Transform;
			}
			if (Marker == null)
			{
				// A failed load is only reported: collider and field-of-view setup still run, but
				// no marker is created below.
				CLI.DataAssert("Can't load Marker prefab from '{0}'.", markerPath);
			}

			Vector3 offset = new Vector3(0, 80, 0);
			float fov = 0;

			// The fallback 20-unit box, centered 10 above the pivot, gives the object mouse hits
			// and a width for the field of view, so fov becomes 25.
			if (collider == null)
			{
				CLI.Warning("Collider not found at object '{0}'.", gameObject.name);
				BoxCollider box = gameObject.AddComponent<BoxCollider>();
				box.size = new Vector3(20f, 20f, 20f);
				box.center = new Vector3(0f, 10f, 0f);
			}

			var targetParameters = gameObject.GetComponent<MarkerParameters>();
			if (targetParameters == null)
			{
				CLI.Warning("MarkerParameters script not found at object '{0}'.", gameObject.name);
			}


			if (targetParameters != null)
			{
				// An FOV of 0 counts as unset and falls back to collider width plus 5; a 30-wide
				// collider gives 35.
				if(targetParameters.FOV != 0)
				{
					fov = targetParameters.FOV;
				}else
				{
					fov = collider.bounds.size.x + 5; 
				}
				offset = targetParameters.Offset;
			}
			else
			{
				fov = collider.bounds.size.x + 5;
			}

			if (Marker != null)
			{
				Transform newMarker = Marker;
				// Spawned with the prefab's rotation, parented to this object, then moved to the
				// offset in local space.
				newMarker = Instantiate(Marker, transform.position, Marker.rotation) as Transform;
				newMarker.parent = transform;
				newMarker.transform.localPosition = offset;
				markerController = newMarker.GetComponent<MarkerController>();
				if(markerController == null)
				{
					markerController = newMarker.gameObject.AddComponent<MarkerController>();
				}
			    // Calling Awake again re-caches the Projector and hides it before SetFov.
			    markerController.Awake();

				markerController.SetFov(fov);
			    CurrentMarker = newMarker;
			}
		}

		void LateUpdate()
		{
			if (Marker != null && CurrentMarker != null && CurrentMarker.transform.rotation != Marker.rotation)
			{
				CurrentMarker.transform.rotation = Marker.rotation;
			}
		}

		public void OnOver(UIControl sender)
		{
			// When focus is off the main stage, an over event clears the outline and hides the
			// marker instead.
			if(Flash.FlashInput.MouseFocus != Flash.UniFlashPlayer.MainStage)
			{
                OutlineEffect.OutlinedObject = null;
				markerController.UnHover();
				return;
			}

			if (markerController.IsHovered == false)
			{
				markerController.Hover();
			}

            OutlineEffect.OutlinedObject = gameObject;
		}

		void OnExit(UIControl sender)
		{
			markerController.UnHover();

            OutlineEffect.OutlinedObject = null;
		}

		public void Clear()
		{
			if (CurrentMarker!=null)
			{
				// DestroyImmediate removes the marker in this same frame. Events are unsubscribed
				// only when a marker existed.
				DestroyImmediate(CurrentMarker.gameObject);
				CurrentMarker = null;
				if(_control != null)
				{
					_control.MouseOverEvent -= OnOver;					
					_control.MouseExitEvent -= OnExit;	
				}
			}
		}
	}
}
