/*
 * Plays a staged building-appearance effect for a construction prefab, and falls back to a stock
 * one-shot effect when the prefab lacks the needed children. Each static Create makes a fresh
 * GameObject holding this component and calls Play. Play returns the construction object at once
 * while the animation goes on in coroutines. The full sequence is a chain: UpMoveStage spawns the
 * base and smoke and raises the construction and tools from underground through TransformMover;
 * its completion callback starts DestroyTools, which plays the tool animations, reports completion
 * and lowers the tools; ToolsDownComplete then removes the effect objects and this controller's
 * own object. SetExistingConstruction has to run before Play to reuse an object instead of making
 * a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lobby.Tools;
using Lobby.Controllers.Constructions.Animations;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;

namespace Lobby.Controllers.FX
{
    public class LobbyBuildingEffectController : MonoBehaviour
    {
        /// <summary>
        /// Called once per Play with the construction, on either the full or the fallback path; a
        /// null callback is skipped by FireCallback.
        /// </summary>
        private System.Action<GameObject> CompletedEvent;

        //Smoke
        private GameObject _smokeProt;
        public float FirstSmokeLifeTime = 2f;

        //Base
        private GameObject _baseProt;

        //Construction
        private GameObject _constructionProt;

        //Tools
        private GameObject _toolsProt;

        //Game objects
        private GameObject _base;
        private GameObject _firstSmoke;
        private GameObject _secondSmoke;
        private GameObject _tools;
        private GameObject _construction;
        private GameObject _constrAndToolsHolder;

        public float StartSmokeDelayTime = 0;
        public float ToolsAndConstructionUpTime = 0.85f;
        public float DestroyToolsPause = 0.75f;
        public float AfterBaseCreationPauseTime = 0.75f;
        public float DestroyToolsTime = 1.5f;
        public float DestroyToolsDownTime = 0.3f;
        public float SecondSmokeLifeTime = 3.0f;

        /// <summary>
        /// When this is set before Play, the object is moved into place and animated instead of
        /// creating a new instance from the Construction prototype.
        /// </summary>
        private GameObject _existingConstruction;
        public float SimpleEffectLength = 1.0f;
        private string _simpleBuildingEffectPath = "Prefabs/Effects/BuildingEffectA";

        private Vector3 _position;
        private Quaternion _rotation;
        /// <summary>
        /// The construction and tools start 70 units below the target and rise to it; the tools and
        /// base later sink 5 units before they are removed.
        /// </summary>
        private Vector3 _undergroundDelta = new Vector3(0f, -70f, 0f);
        private Vector3 _undergroundToolsDelta = new Vector3(0f, -5f, 0f);

        private Animation[] _toolsAnimations;
        private Animation[] _constructionAnimations;


        /// <summary>
        /// Every public factory goes through here, so each effect gets its own GameObject, which
        /// the sequence later destroys together with this component.
        /// </summary>
        private static LobbyBuildingEffectController Create()
        {
            GameObject parentObject = new GameObject("_runtime_buildingEffectPlayer");
            LobbyBuildingEffectController controller = parentObject.AddComponent<LobbyBuildingEffectController>();
            return controller;
        }

        public static GameObject Create(GameObject holder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            LobbyBuildingEffectController controller = Create();
            return controller.Play(holder, position, rotation, completed);
        }

        public static GameObject Create(GameObject holder, GameObject effectHolder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            LobbyBuildingEffectController controller = Create();
            return controller.Play(holder, effectHolder, position, rotation, completed);
        }

        public static GameObject Create(GameObject holder, Vector3 position, Quaternion rotation)
        {
            LobbyBuildingEffectController controller = Create();
            return controller.Play(holder, position, rotation, null);
        }

        public static GameObject CreateOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction)
        {
            LobbyBuildingEffectController controller = Create();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, null);
        }

        /// <summary>
        /// Runs the same steps as the five-argument CreateOnExisting: it stores the construction,
        /// then calls Play with the callback.
        /// </summary>
        public static GameObject CreateMinimalisticOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction, System.Action<GameObject> completed)
        {
            LobbyBuildingEffectController controller = Create();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, completed);
        }

        public static GameObject CreateOnExisting(GameObject holder, Vector3 position, Quaternion rotation, GameObject existingConstruction, System.Action<GameObject> completed)
        {
            LobbyBuildingEffectController controller = Create();
            controller.SetExistingConstruction(existingConstruction);
            return controller.Play(holder, position, rotation, completed);
        }

        public void SetExistingConstruction(GameObject construction)
        {
            _existingConstruction = construction;
        }

        /// <summary>
        /// Rescales scalingObject so its bounds match source's on each axis: source bounds (4,2,6)
        /// and effect bounds (2,2,3) give factors (2,1,2). An axis of zero size on scalingObject
        /// divides by zero and gives an infinite factor.
        /// </summary>
        private void ScaleByColliderProportion(Collider source, Collider scalingObject)
        {
            Vector3 delta = new Vector3(source.bounds.size.x / scalingObject.bounds.size.x, source.bounds.size.y / scalingObject.bounds.size.y, source.bounds.size.z / scalingObject.bounds.size.z);
            scalingObject.transform.localScale = new Vector3(scalingObject.transform.localScale.x * delta.x, scalingObject.transform.lossyScale.y * delta.y, scalingObject.transform.lossyScale.z * delta.z);
        }

        public GameObject Play(GameObject holder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            // The same object supplies both the construction part and the effect parts.
            return Play(holder, holder, position, rotation, completed);
        }

        public GameObject Play(GameObject holder, GameObject effectHolder, Vector3 position, Quaternion rotation, System.Action<GameObject> completed)
        {
            CompletedEvent = completed;
            _position = position;
            _rotation = rotation;

            // When LoadParts reports false, it has already set _constructionProt to the holder
            // itself, so the whole holder is instantiated below.
            bool isFullSet = LoadParts(holder, effectHolder);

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

            // Fallback path: the stock effect prefab is loaded from Resources and scaled to the
            // construction's collider, and the callback fires after SimpleEffectLength seconds.
            // The construction stays active and is not animated or moved underground.
            if (!isFullSet)
            {
                GameObject proto = Resources.Load(_simpleBuildingEffectPath) as GameObject;
                GameObject instance = Instantiate(proto, _position, _rotation) as GameObject;

                if (instance.transform.collider != null && _construction.collider != null)
                {
                    ScaleByColliderProportion(_construction.collider, instance.transform.collider);
                }
                else
                {
                    CydeRa.CLI.Warning("Can't scale simple building effect, because colliders are not found");
                }

                StartCoroutine(FireCallbackWithTimeout(_construction, SimpleEffectLength));
                return _construction;
            }

            // Auto-play is turned off and animations are stopped, so the construction stays still
            // until UpMoveStage calls ResetToIdle on it.
            _constructionAnimations = _construction.GetComponentsInChildren<Animation>();
            foreach (Animation anim in _constructionAnimations)
            {
                anim.playAutomatically = false;
                anim.Stop();
            }

            // The construction stays hidden until UpMoveStage turns it back on underground, after
            // the base and the first smoke have appeared.
            _construction.SetActiveRecursively(false);

            // transform.position here belongs to this controller's own object, which Create made
            // at the world origin; it is not _position.
            SoundsManager.Sound.Play3DUISound("BuildingEffectA", transform.position);
            StartCoroutine(UpMoveStage());

            return _construction;
        }

        IEnumerator FireCallbackWithTimeout(GameObject result, float timeout)
        {
            yield return new WaitForSeconds(timeout);
            // Unity defers Destroy until the end of the frame, so the callback on the next line
            // still runs.
            Object.Destroy(gameObject);
            FireCallback(result);
        }

        private void FireCallback(GameObject result)
        {
            if (CompletedEvent != null)
            {
                CompletedEvent(result);
            }
        }

        /// <summary>
        /// Smoke, Tools and Base come from effectHolder, and Construction comes from holder. A
        /// missing Smoke, Tools or Construction marks the set incomplete. A missing Base is allowed
        /// and only skips the base stage, because UpMoveStage and DestroyTools check _base for
        /// null.
        /// </summary>
        private bool LoadParts(GameObject holder, GameObject effectHolder)
        {
            
            bool isEffectAssetIncomplete = false;

            if (effectHolder.transform.FindChild("Smoke") != null)
            {
                _smokeProt = effectHolder.transform.FindChild("Smoke").gameObject;
            }
            else
            {
                isEffectAssetIncomplete = true;
            }

            if (effectHolder.transform.FindChild("Tools") != null)
            {
                _toolsProt = effectHolder.transform.FindChild("Tools").gameObject;
            }
            else
            {
                isEffectAssetIncomplete = true;
            }

            if (holder.transform.FindChild("Construction") != null)
            {
                _constructionProt = holder.transform.FindChild("Construction").gameObject;
            }
            else
            {
                isEffectAssetIncomplete = true;
            }

            if (effectHolder.transform.FindChild("Base") != null)
            {
                _baseProt = effectHolder.transform.FindChild("Base").gameObject;
            }

            // With the set incomplete, the whole holder becomes the prototype that Play
            // instantiates.
            if (isEffectAssetIncomplete)
            {
                CydeRa.CLI.Debug("Building effect components not found in prefab: {0}", holder.name);
                _constructionProt = holder;
            }

            return (!isEffectAssetIncomplete);
        }


        /// <summary>
        /// Timeline with the default values: the base appears at 0 s; the first smoke appears at
        /// 0.75 s and lives 2 s; because StartSmokeDelayTime is 0, the construction and tools
        /// appear underground in that same frame; they then rise for 0.85 s and reach the target at
        /// about 1.6 s.
        /// </summary>
        IEnumerator UpMoveStage()
        {
            if (_baseProt != null)
            {
                _base = Instantiate(_baseProt, _position, _baseProt.transform.rotation) as GameObject;
                _base.transform.localScale = _baseProt.transform.lossyScale;
            }

            yield return new WaitForSeconds(AfterBaseCreationPauseTime);

            _firstSmoke = Instantiate(_smokeProt, _position, _rotation) as GameObject;
            _firstSmoke.transform.localScale = _smokeProt.transform.lossyScale;
            Destroy(_firstSmoke, FirstSmokeLifeTime);

            yield return new WaitForSeconds(StartSmokeDelayTime);
            // The construction is turned on and reset to idle only now, while it is being placed
            // 70 units down, so it never shows at the target before rising.
            if (_construction != null)
            {
                _construction.SetActiveRecursively(true);
                AnimationsSwitcher.ResetToIdle(_construction);
                _construction.transform.position = _position + _undergroundDelta;
            }
            _tools = Instantiate(_toolsProt, _position + _undergroundDelta, _rotation) as GameObject;
            _tools.transform.localScale = _toolsProt.transform.lossyScale;

            _toolsAnimations = _tools.GetComponentsInChildren<Animation>();
            foreach (Animation anim in _toolsAnimations)
            {
                anim.playAutomatically = false;
                anim.Stop();
                // WrapMode.Once makes each tool animation play a single time when DestroyTools
                // starts it.
                anim.clip.wrapMode = WrapMode.Once;
            }

            // The construction, the tools and this holder all sit at the same underground point,
            // so moving only the holder to _position lifts the other two by 70 units together.
            _constrAndToolsHolder = new GameObject("constrAndTools");
            _constrAndToolsHolder.transform.position = _position + _undergroundDelta;

            if (_construction != null)
                _construction.transform.parent = _constrAndToolsHolder.transform;
            _tools.transform.parent = _constrAndToolsHolder.transform;

            // When this move finishes, TransformMover calls ConstructionAndToolsUpComplete, which
            // starts the next stage.
            TransformMover.StartMoving(_constrAndToolsHolder, _constrAndToolsHolder.transform.position, _position, ToolsAndConstructionUpTime, ConstructionAndToolsUpComplete);
        }

        private void ConstructionAndToolsUpComplete(TransformMover sender)
        {
            StartCoroutine(DestroyTools());
        }

        /// <summary>
        /// Starts after the rise ends. With the default values, 0.75 s later the base sinks over
        /// 0.3 s and is destroyed, the second smoke spawns for 3 s, the tool animations start and
        /// the callback fires; 1.5 s after that the tools sink over 0.3 s.
        /// </summary>
        IEnumerator DestroyTools()
        {
            yield return new WaitForSeconds(DestroyToolsPause);

            if (_base != null)
                TransformMover.StartMoving(_base, _base.transform.position, _base.transform.position + _undergroundToolsDelta, DestroyToolsDownTime, true,
                    (x) =>
                    {
                        Destroy(_base);
                    });

            _secondSmoke = Instantiate(_smokeProt, _position, _rotation) as GameObject;
            _secondSmoke.transform.localScale = _smokeProt.transform.lossyScale;
            Destroy(_secondSmoke, SecondSmokeLifeTime);

            foreach (Animation anim in _toolsAnimations)
                anim.Play();

            // Callers get the construction here, already at its final position and still parented
            // under the holder, while the tools are still animating and before cleanup.
            FireCallback(_construction);
            yield return new WaitForSeconds(DestroyToolsTime);

            // ToolsDownComplete runs when this move ends and finishes the sequence.
            TransformMover.StartMoving(_tools, _tools.transform.position, _tools.transform.position + _undergroundToolsDelta, DestroyToolsDownTime, ToolsDownComplete);
        }

        private void ToolsDownComplete(TransformMover sender)
        {
            if (_tools != null)
                Destroy(_tools);

            // The construction is detached before its holder is destroyed, so it stays in the
            // scene as a root object.
            if (_construction != null)
                _construction.transform.parent = null;

            if (_constrAndToolsHolder != null)
                Destroy(_constrAndToolsHolder);

            // The base may already be gone from the sinking move in DestroyTools; Unity's null
            // check treats a destroyed object as null, so this covers both cases.
            if (_base != null)
                Destroy(_base);

            // Destroying the controller's object ends the effect; each object it spawned has been
            // destroyed or detached by this point.
            Destroy(this.gameObject);
        }
    }
}
