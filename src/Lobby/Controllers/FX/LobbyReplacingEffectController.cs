/*
 * Plays a short replacement effect. The construction, new or existing, is set in place, and a
 * smoke instance runs alongside it for EffectDuration seconds; after that the smoke is destroyed
 * and the completion callback gets the construction. Each static Create builds a fresh GameObject
 * with this component and calls Play, which returns the construction at once while UpMoveStage
 * runs as a coroutine. When the holder lacks a Smoke or Construction child, Play instead spawns
 * the stock building effect scaled to the construction's collider, destroys its own controller
 * object and does not call the callback.
 */
using System.Collections;
using System.Collections.Generic;
using Lobby.Controllers.Constructions.Animations;
using UnityEngine;

namespace Lobby.Controllers.FX
{
    public class LobbyReplacingEffectController : MonoBehaviour
    {
        /// <summary>
        /// Every controller object made by the factories gets this name.
        /// </summary>
        private static string _baseObjectName = "_runtime_replacingEffectPlayer";
        private System.Action<GameObject> CompletedEvent;

        //Smoke
        private GameObject _smokeProt;

        //Construction
        private GameObject _constructionProt;

        //Game objects
        private GameObject _construction;

        /// <summary>
        /// When this is set before Play, the object is moved to the given position instead of
        /// creating a new instance from the Construction prototype.
        /// </summary>
        private GameObject _existingConstruction;

        /// <summary>
        /// Seconds the smoke stays before it is destroyed and the callback fires.
        /// </summary>
        public float EffectDuration = 3.0f;

        private string _simpleBuildingEffectPath = "Prefabs/Effects/BuildingEffectA";

        private Vector3 _position;
        private Quaternion _rotation;

        private Animation[] _constructionAnimations;

        /// <summary>
        /// Each factory makes its own object. The CreateOnExisting variants call
        /// SetExistingConstruction before Play, because Play reads that field right away.
        /// </summary>
        public static GameObject Create(GameObject holder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            var parentObject = new GameObject(_baseObjectName);
            var controller = parentObject.AddComponent<LobbyReplacingEffectController>();
            return controller.Play(holder, position, rotation, completed);
        }

        public static GameObject Create(GameObject holder, Vector3 position, Quaternion rotation)
        {
            var parentObject = new GameObject(_baseObjectName);
            var controller = parentObject.AddComponent<LobbyReplacingEffectController>();
            return controller.Play(holder, position, rotation, null);
        }

        public static GameObject CreateOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction)
        {
            var parentObject = new GameObject(_baseObjectName);
            var controller = parentObject.AddComponent<LobbyReplacingEffectController>();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, null);
        }

        public static GameObject CreateMinimalisticOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction, System.Action<GameObject> completed)
        {
            var parentObject = new GameObject(_baseObjectName);
            var controller = parentObject.AddComponent<LobbyReplacingEffectController>();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, completed);
        }

        public static GameObject CreateOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction, System.Action<GameObject> completed)
        {
            var parentObject = new GameObject(_baseObjectName);
            var controller = parentObject.AddComponent<LobbyReplacingEffectController>();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, completed);
        }

        public void SetExistingConstruction(GameObject construction)
        {
            _existingConstruction = construction;
        }

        /// <summary>
        /// Matches scalingObject's bounds to source's on each axis: source bounds (6,3,6) and
        /// effect bounds (3,3,2) give factors (2,1,3).
        /// </summary>
        private void ScaleByColliderProportion(Collider source, Collider scalingObject)
        {
            var delta = new Vector3(source.bounds.size.x / scalingObject.bounds.size.x, source.bounds.size.y / scalingObject.bounds.size.y, source.bounds.size.z / scalingObject.bounds.size.z);
            scalingObject.transform.localScale = new Vector3(scalingObject.transform.localScale.x * delta.x, scalingObject.transform.lossyScale.y * delta.y, scalingObject.transform.lossyScale.z * delta.z);
        }

        public GameObject Play(GameObject holder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            CompletedEvent = completed;
            _position = position;
            _rotation = rotation;

            // When parts are missing, LoadParts points _constructionProt at the holder, so the
            // whole holder is instantiated below.
            bool partsLoaded = LoadParts(holder);

            if (_existingConstruction == null)
            {
                _construction = Instantiate(_constructionProt, _position, _rotation) as GameObject;
                _construction.transform.localScale = _constructionProt.transform.lossyScale;
            }
            else
            {
                _construction = _existingConstruction;
                _construction.transform.position = _position;
            }

            // Fallback path: the stock effect is loaded from Resources and scaled to match the
            // construction's collider, and a warning is logged when either collider is missing.
            if (!partsLoaded)
            {
                var proto = Resources.Load(_simpleBuildingEffectPath) as GameObject;
                var instance = Instantiate(proto, _position, _rotation) as GameObject;

                if (instance.transform.collider != null && _construction.collider != null)
                {
                    ScaleByColliderProportion(_construction.collider, instance.transform.collider);
                }
                else
                {
                    CydeRa.CLI.Warning("Can't scale simple building effect, because colliders are not found");
                }

                // Only the controller object is destroyed here; the stock effect instance and the
                // construction remain in the scene.
                Destroy(gameObject);
                return _construction;
            }

            // Auto-play is turned off and any running animation is stopped before UpMoveStage puts
            // the construction back into its idle state.
            _constructionAnimations = _construction.GetComponentsInChildren<Animation>();
            foreach (Animation anim in _constructionAnimations)
            {
                anim.playAutomatically = false;
                anim.Stop();
            }

            StartCoroutine(UpMoveStage());

            return _construction;
        }

        /// <summary>
        /// Both children are looked up on the same holder. A missing child makes this return false
        /// and makes the holder itself the construction prototype.
        /// </summary>
        private bool LoadParts(GameObject holder)
        {
            bool partsAreMissing = false;
            if (holder.transform.FindChild("Smoke") != null)
            {
                _smokeProt = holder.transform.FindChild("Smoke").gameObject;
            }
            else
            {
                partsAreMissing = true;
            }

            if (holder.transform.FindChild("Construction") != null)
            {
                _constructionProt = holder.transform.FindChild("Construction").gameObject;
            }
            else
            {
                partsAreMissing = true;
            }

            if (partsAreMissing)
            {
                CydeRa.CLI.Debug("Replacing effect components not found in prefab: {0}", holder.name);
                _constructionProt = holder;
            }

            return (!partsAreMissing);
        }


        /// <summary>
        /// There is no underground stage: the construction is turned on, reset to idle and set at
        /// _position in the same frame the smoke appears.
        /// </summary>
        IEnumerator UpMoveStage()
        {
            var smoke = Instantiate(_smokeProt, _position, _rotation) as GameObject;
            smoke.transform.localScale = _smokeProt.transform.lossyScale;
            if (_construction != null)
            {
                _construction.SetActiveRecursively(true);
                AnimationsSwitcher.ResetToIdle(_construction);
                _construction.transform.position = _position;
            }

            // With the default 3 s, the smoke is removed and the callback fires three seconds
            // after Play.
            yield return new WaitForSeconds(EffectDuration);

            Destroy(smoke);
            // A null callback is allowed and is skipped.
            if (CompletedEvent != null)
            {
                CompletedEvent(_construction);
            }
        }
    }
}
