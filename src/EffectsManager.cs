/*
 * Plays construction visual effects for the lobby scene (building, upgrade, rebuild, expansion,
 * destruction, moving and fade cycles) and holds them back while any UI window is open. Each
 * public Play method first checks IsEffectsFreezed. If effects are frozen, it appends a closure
 * that calls itself again to the shared _effects delegate, and OnLastWindowClosed replays the
 * queued calls in the order they were added, then clears the queue. Most effects spawn a prefab at
 * the target, scale it to the target's collider footprint, destroy it after a set time and report
 * completion through a delayed coroutine callback. Moves are stored in _movingObjects, and Update
 * advances them each frame, easing each target toward its goal and firing its completion callback
 * when the duration has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CastleTypes;
using Lobby.Tools;
using Lobby.UI;
using CydeRa;
using Unity.Components.CustomTools;
using Unity.Components.DefaultUIWrappers;
using Unity.Components.SoundsManager;
using UnityEngine;
using Random = UnityEngine.Random;
using Lobby.Controllers.FX;
using Lobby.Controllers.Constructions.Animations;
using Lobby.Controllers;

public class EffectsManager: MonoBehaviour
{
	/// <summary>
	/// Children carrying this tag are the only parts left active in destruction copies and back
	/// points; if no child carries it, the whole copy stays active.
	/// </summary>
	public string DesctructionPartsTag = "BuildFX";
	public GameObject             BuildingEffect;
	public GameObject             DestructionEffect;
    public AnimationClip          FadeOutAnimationClip;
    public AnimationClip          FadeInAnimationClip;
    public Material               FadeOutMaterial;
    public Material               FadeInMaterial;
    public GameObject rotationEffectFX = null;
    /// <summary>
    /// Duration in seconds of a move started by PlayMoveEffect; Update compares elapsed real time
    /// against it.
    /// </summary>
    public float      RotationEffectTime = 1.0f;
    public float      RotationEffectScaleBoostK = 1.0f;
    /// <summary>
    /// Footprint width at which the scale modifier is exactly 1; the boost factor above sets how
    /// strongly wider or narrower footprints change the effect's size.
    /// </summary>
    public float      RotationEffectIdenityScale = 30.0f;
    public GameObject RebuildAEffectFX = null;
    public float      RebuildAEffectTime = 1.0f;
    public float      RebuildAEffectScaleBoostK = 1.0f;
    public float      RebuildAEffectIdenityScale = 30.0f;
    public Material BackPointMaterial;
    /// <summary>
    /// When true, the upgrade effect is scaled on the y axis as well as x and z; otherwise its
    /// height is kept.
    /// </summary>
    public bool UpgradeEffectScaleY = false;
    public GameObject BuildingUpgradeEffect = null;
    public float      UpgradeEffectScaleBoostK = 1.0f;
    public float      UpgradeEffectIdenityScale = 30.0f;
    public float      BuildingUpgradeEffectLength = 1.0f;
    /// <summary>
    /// Multicast queue of deferred Play calls collected while effects are frozen; null when nothing
    /// is waiting.
    /// </summary>
    private Action _effects;
    /// <summary>
    /// Effect bases that already have an upgrade queued, so repeated upgrade requests for the same
    /// object while frozen add only one replay.
    /// </summary>
    private List<GameObject> _upgradeEffectRequests = new List<GameObject>();
    /// <summary>
    /// Effects are held back whenever any UI window is open.
    /// </summary>
    private bool IsEffectsFreezed
    {
        get
        {
            return UIControllersHolder.IsAnyWindowOpened;
        }
    }
    private void Start()
    {
        UIControllersHolder.OnLastWindowClosed += OnLastWindowClosed;
    }
    /// <summary>
    /// Runs the queued calls in the order they were added, then drops them and empties the upgrade
    /// dedupe list so the next freeze starts clean.
    /// </summary>
    private void OnLastWindowClosed()
    {
        if(_effects != null)
        {
            _effects();
            _effects = null;
            _upgradeEffectRequests.Clear();
        }
    }
    /// <summary>
    /// Waits delay seconds, then passes arg to callback; the Play methods pass the spawned effect
    /// object here, not the base it was placed on.
    /// </summary>
    private IEnumerator CallBack(Action<GameObject> callback, GameObject arg, float delay)
    {
        yield return new WaitForSeconds(delay);

        callback(arg);
    }
    /// <summary>
    /// Hands the effect straight to BuildingEffectB.Create; unlike the other effect methods, it
    /// does not check effectBase for null here.
    /// </summary>
    public void PlayBuildingEffectB(GameObject effectBase, Action<GameObject> callback)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayBuildingEffectB(effectBase, callback);
            return;
        }
        
        BuildingEffectB.Create(effectBase, callback);
    }
	/// <summary>
	/// Delegates playback to the uScript_RebuildEffectBEvent component on the object tagged
	/// uScriptBase. If the object or the component is missing, it only raises a data assert, and
	/// callback is never invoked.
	/// </summary>
	public void PlayRebuildingEffectB(GameObject effectBase, Action<GameObject> callback)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayRebuildingEffectB(effectBase, callback);
            return;
        }

        if (!IsEffectBaseValid(effectBase))
        {
            return;
        }
        
        GameObject build = GameObject.FindGameObjectWithTag("uScriptBase");
        if (build != null)
        {
            if (build.GetComponent<uScript_RebuildEffectBEvent>() != null)
            {
                build.GetComponent<uScript_RebuildEffectBEvent>().PlayReBuildingEffect(effectBase, callback);
            }
            else
            {
                CLI.DataAssert("Component 'uScript_RebuildEffectBEvent' not found on 'uScriptBase' tagged object.");
            }
        }
        else
        {
            CLI.DataAssert("GameObject with tag 'uScriptBase' not found on stage.");
        }
    }
    /// <summary>
    /// Spawns the upgrade effect at effectBase, sized to its footprint, plays the upgrade sound and
    /// calls callback with the effect once BuildingUpgradeEffectLength has passed.
    /// startPlayingCallback runs synchronously just before the effect is created, so it does not
    /// run while the request is still queued.
    /// </summary>
    public void PlayBuildingUpgradeEffect(GameObject effectBase, Action startPlayingCallback, Action<GameObject> callback)
    {
        if(IsEffectsFreezed)
        {
            // Only the first frozen request per effectBase is kept; later requests for it, even
            // with different callbacks, are dropped.
            if(!_upgradeEffectRequests.Contains(effectBase))
            {
                _upgradeEffectRequests.Add(effectBase);

                _effects += () => this.PlayBuildingUpgradeEffect(effectBase, startPlayingCallback, callback);
            }
            return;
        }
        
        if (!IsEffectBaseValid(effectBase))
        {
            return;
        }
        if(startPlayingCallback != null)
        {
            startPlayingCallback();
        }
        if(effectBase == null)
        {
            if(callback != null)
            {
                callback(effectBase);
            }
            return;
        }

        GameObject proto = BuildingUpgradeEffect;
        if(proto == null)
        {
            proto = Utils.LoadModel(string.Empty);
        }
        GameObject effect = Instantiate(proto) as GameObject;
        effect.transform.position = effectBase.transform.position;
        if(effectBase.collider != null)
        {
			// Width is the larger horizontal bounds extent. For example, x = 40 and z = 60 give a
			// width of 60. With an identity scale of 30 and a boost of 1, the modifier is 1 + (2 -
			// 1) * 1 = 2, which doubles the effect. A width of 15 with a boost of 0.5 gives 1 +
			// (0.5 - 1) * 0.5 = 0.75.
			float width = effectBase.collider.bounds.size.x;
			if (effectBase.collider.bounds.size.z > width) {
				width = effectBase.collider.bounds.size.z;
			}
			float effectScaleModifier = 1.0f + (width/UpgradeEffectIdenityScale -1.0f) * UpgradeEffectScaleBoostK;
            effect.transform.localScale = new Vector3(
                    effect.transform.localScale.x*effectScaleModifier, 
                    UpgradeEffectScaleY?effect.transform.localScale.y*effectScaleModifier:effect.transform.localScale.y, 
                    effect.transform.localScale.z*effectScaleModifier);
        }
        effect.name = "UpgradeFX";
        // The destroy delay equals the callback delay below, so the effect's lifetime and the
        // callback are timed together.
        Destroy(effect, BuildingUpgradeEffectLength);
        Sound.PlayUI("VisualUpgradeEffect");
        if(callback != null)
        {
            StartCoroutine(CallBack(callback, effect, BuildingUpgradeEffectLength));
        }
    }
    /// <summary>
    /// Spawns the rebuild effect at effectBase and scales it by footprint with the same formula as
    /// the upgrade effect, using the RotationEffect scale settings and leaving y unchanged. It then
    /// calls back with the effect after RebuildAEffectTime.
    /// </summary>
    public void PlayRebuildingEffectA(GameObject effectBase, Action<GameObject> callback)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayRebuildingEffectA(effectBase, callback);
            return;
        }

        if (!IsEffectBaseValid(effectBase) )
        {
            return;
        }
        GameObject proto = RebuildAEffectFX;
        if(proto == null)
        {
            proto = Utils.LoadModel(string.Empty);
        }
        GameObject effect = Instantiate(proto) as GameObject;
        effect.transform.position = effectBase.transform.position;
        if(effectBase.collider != null)
        {
			float width = effectBase.collider.bounds.size.x;
			if (effectBase.collider.bounds.size.z > width) {
				width = effectBase.collider.bounds.size.z;
			}
			float effectScaleModifier = 1.0f + (width/RotationEffectIdenityScale -1.0f) * RotationEffectScaleBoostK;
			effect.transform.localScale = new Vector3(effect.transform.localScale.x * effectScaleModifier, effect.transform.localScale.y, effect.transform.localScale.z * effectScaleModifier);
        }
        effect.name = "RebuildFX";
        Destroy(effect, RebuildAEffectTime);
        if (callback != null)
            StartCoroutine(CallBack(callback, effect, RebuildAEffectTime));
    }

    /// <summary>
    /// Logs a warning for a null base, so a skipped effect leaves a trace, and returns false in
    /// that case.
    /// </summary>
    private bool IsEffectBaseValid (GameObject effectBase)
    {
		bool validBase = (effectBase != null);
        if (!validBase)
        {
            CLI.Warning("Trying to play effect on null effectBase object.");
        }
		return validBase;
    }
    /// <summary>
    /// Only level 1 has an effect: it plays the expansion sound, fires the uScript input event and
    /// schedules the two expansion effect components for removal after 7 seconds. Any other level
    /// does nothing, although it is still queued while effects are frozen.
    /// </summary>
    public void PlayExpansionEffect(int levelOfExpansion)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayExpansionEffect(levelOfExpansion);
            return;
        }

        if(levelOfExpansion == 1)
        {
            GameObject build = GameObject.FindGameObjectWithTag("uScriptBase");
            if (build != null)
            {
                if (build.GetComponent<uScript_MyInputEvents>() != null)
                {
                    Sound.PlayUI("ExpansionEffect");
                    build.GetComponent<uScript_MyInputEvents>().CallEvent();

                    var effect = build.GetComponent<CastleA_Extension_01_Component>();
                    if (effect != null)
                    {
                        Destroy(effect, 7);
                    }
                    var effect2 = build.GetComponent<ExpandTerritotyEffectB_Component>();
                    if (effect2 != null)
                    {
                        Destroy(effect2, 7);
                    }
                }
                else
                {
                    CLI.DataAssert("Component 'uScript_MyInputEvents' not found on 'uScriptBase' tagged object.");
                }
            }
            else
            {
                CLI.DataAssert("GameObject with tag 'uScriptBase' not found on stage.");
            }
        }
    }
    #region backPoint
    /// <summary>
    /// Makes a static copy of prototype at the prototype's pose. Particle objects, the highlighter
    /// and the UI control are stripped, only the tagged destruction parts stay active when any
    /// exist, and the copy's material is switched to BackPointMaterial.
    /// </summary>
    public Transform CreateBackPoint(Transform prototype)
    {
        Transform result = Instantiate(prototype, prototype.position, prototype.rotation) as Transform;

        ParticleRenderer[] effects = result.gameObject.GetComponentsInChildren<ParticleRenderer>();
        foreach (ParticleRenderer item in effects)
        {
            // Destroying the renderer's whole game object removes that object's children as well.
            Destroy(item.gameObject);
        }

        Destroy(result.GetComponent<UIMarkerHighlighter>());
        Destroy(result.GetComponent<UIControl>());

        List<Transform> destructionParts = Utils.GetChildsWithTag(result, DesctructionPartsTag, true);
        if (destructionParts.Count > 0)
        {
            // Deactivating the root first and then reactivating each tagged part leaves only those
            // parts and their descendants active.
            result.gameObject.SetActiveRecursively(false);
            foreach (Transform part in destructionParts)
            {
                part.gameObject.SetActiveRecursively(true);
            }
        }
        
        MaterialSwitcher.SetMaterial(result.gameObject, BackPointMaterial);

        return result;
    }
    #endregion

    #region destruction
    /// <summary>
    /// Both single-argument overloads work out a prototype and pose and forward them to the
    /// three-argument overload; because the freeze check has already passed, the forwarded call
    /// runs at once.
    /// </summary>
    public void PlayDestructionEffect(GameObject target)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayDestructionEffect(target);
            return;
        }

        if (target == null)
        {
            return;
        }
        PlayDestructionEffect(target, target.transform.position, target.transform.rotation);
    }
    public void PlayDestructionEffect(ModelData.Construction construction)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayDestructionEffect(construction);
            return;
        }

        if (construction == null)
        {
            return;
        }
        // The construction's model is loaded as the prototype and placed at the construction's
        // world position and rotation.
        PlayDestructionEffect(Utils.LoadModel(construction), Utils.GetConstructionWorldPosition(construction), Utils.GetConstructionWorldRotation(construction));
    }
    /// <summary>
    /// Spawns the destruction particles and a copy of prototype that keeps only its tagged parts,
    /// and plays a fraction-specific 3D sound at the copy. It then fades the copy out and destroys
    /// it when the fade clip ends.
    /// </summary>
    public void PlayDestructionEffect(GameObject prototype, Vector3 position, Quaternion rotation)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => PlayDestructionEffect(prototype, position, rotation);
            return;
        }

        if (prototype == null)
        {
            return;
        }
        Instantiate(DestructionEffect.transform, position, rotation);

        GameObject backObj = Instantiate(prototype, position, rotation) as GameObject;
        List<Transform> destructionParts = Utils.GetChildsWithTag(backObj.transform, DesctructionPartsTag, true);
        if (destructionParts.Count > 0)
        {
            backObj.SetActiveRecursively(false);
            foreach (Transform part in destructionParts)
            {
                part.gameObject.SetActiveRecursively(true);
            }
        }
        string sound = string.Empty;

        if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.A)
        {
            sound = "DestructionEffectA";
        }
        else if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.B)
        {
            sound = "DestructionEffectB";
        }
        Sound.Play3DUISound(sound, backObj.transform.position);

        MaterialSwitcher.SetMaterialAndAddAnimations(backObj, FadeOutMaterial, FadeOutAnimationClip);
        // The copy's lifetime matches the fade-out clip length, so it is removed when the fade
        // finishes.
        Destroy(backObj, FadeOutAnimationClip.length);
    }
    #endregion

    #region building
    /// <summary>
    /// Needs a non-null prototype; only its position and rotation are used to place the building
    /// effect.
    /// </summary>
    public void PlayBuildingEffect(Transform prototype)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayBuildingEffect(prototype);
            return;
        }

        Instantiate(BuildingEffect.transform, prototype.position, prototype.rotation);
    }
    #endregion
    #region move object

    /// <summary>
    /// State of one move in progress: start pose, goal pose, spawned effect and completion
    /// callback, with StartTime taken in real time when the instance is created.
    /// </summary>
    internal class MovingObject
    {
        public Transform Target;
        public Vector3 StartPosition;
        public Quaternion StartRotation;
        public float StartTime = Time.realtimeSinceStartup;
        public Vector3 Position;
        public Quaternion Rotation;
        public GameObject Effect;
        public Action<GameObject> CompletedEvent;
        public float DistanceP;
        public float DistanceR;

        public MovingObject(Transform target, Vector3 position, Quaternion rotation, Action<GameObject> callback)
        {
            StartPosition = target.position;
            Target = target;
            Position = position;
            Rotation = rotation;
            // DistanceP lets Update express progress as a fraction of the full straight-line path.
            DistanceP = Vector3.Distance(target.position, position);
            StartRotation = target.rotation;
            // At full progress, RotateTowards turns at most DistanceR degrees toward the goal
            // rotation; smaller gaps are closed exactly.
            DistanceR = 90;
            CompletedEvent = callback;
        }
    }

    /// <summary>
    /// Starts moving obj toward targetPos and targetRot over RotationEffectTime and spawns a
    /// rotation effect, sized to the footprint, at the object's current position; Update then
    /// drives the move. obj must have a collider, because its bounds are read here without a check.
    /// </summary>
    public void PlayMoveEffect(GameObject obj, Vector3 targetPos, Quaternion targetRot, Action<GameObject> callback)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayMoveEffect(obj, targetPos, targetRot, callback);
            return;
        }

        // Ends an earlier move of the same object: its effect is removed, and the new move's
        // callback stands for its own.
        for (int i = 0; i < _movingObjects.Count; i++)
        {
            if(_movingObjects[i].Target == obj.transform)
            {
                Destroy(_movingObjects[i].Effect);
                _movingObjects.RemoveAt(i);
                i--;
            }
        }

        MovingObject mo = new MovingObject(obj.transform, targetPos, targetRot, callback);

        GameObject proto = rotationEffectFX;
        if(proto == null)
        {
            proto = Utils.LoadModel(string.Empty);
        }
        GameObject effect = Instantiate(proto) as GameObject;
        effect.transform.position = obj.transform.position;
        float width = obj.collider.bounds.size.x;
        if (obj.collider.bounds.size.z > width)
        {
            width = obj.collider.bounds.size.z;
        }
        float effectScaleModifier = 1.0f + (width/RotationEffectIdenityScale -1.0f) * RotationEffectScaleBoostK;
        effect.transform.localScale = new Vector3(
            effect.transform.localScale.x*effectScaleModifier, 
            effect.transform.localScale.y, 
            effect.transform.localScale.z*effectScaleModifier);
        effect.name = "RotationFX";
        mo.Effect = effect;
        // From here on, Update moves the object each frame until it completes.
        _movingObjects.Add(mo);
    }
    #endregion

    /// <summary>
    /// Creates a temporary SceneFade object and chains two fades of length seconds each. The first
    /// completion runs onFadedOut and starts StartFadeOut; the second runs onFadedIn and destroys
    /// the fade object.
    /// </summary>
    public void PlayFadeInFadeOutCycle(float length, Action onFadedOut, Action onFadedIn)
    {
        if(IsEffectsFreezed)
        {
            _effects += () => this.PlayFadeInFadeOutCycle(length, onFadedOut, onFadedIn);
            return;
        }

        GameObject obj = new GameObject("Fade");
        SceneFade _fl = obj.AddComponent<SceneFade>();
        // Captured by the handler so it can tell the first FadeComplete from the second.
        byte fired = 0;
        _fl.FadeComplete += delegate(SceneFade f)
        {
            if (fired == 0)
            {
                if (onFadedOut != null)
                {
                    onFadedOut();
                }
                f.StartFadeOut(length);
                ++fired;
            }
            else
            {
                if (onFadedIn != null)
                {
                    onFadedIn();
                }
                Destroy(obj);
            }
        };
        _fl.StartFadeIn(length);
    }

    /// <summary>
    /// Places the building effect at the given position with no rotation.
    /// </summary>
    private void PlayBuildingEffect(ObjectPosition position)
    {
        Instantiate(BuildingEffect.transform, position.Position, Quaternion.identity);
    }

    private List<MovingObject> _movingObjects = new List<MovingObject>();

    /// <summary>
    /// Advances every move by elapsed real time, so the motion is unaffected by Time.timeScale.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < _movingObjects.Count; i++)
        {
            Vector3 position = _movingObjects[i].Position;
            Quaternion rotation = _movingObjects[i].Rotation;
            Transform target = _movingObjects[i].Target;
            
			float time = Time.realtimeSinceStartup - _movingObjects[i].StartTime;
			// totally unrealistic flying but still this is the best way to comrpomise to irregular flying speed
			float t = (float)Math.Sin(time/RotationEffectTime * Math.PI/2);
			// For example, with RotationEffectTime 2 and 1 second elapsed, t = sin(0.5 * pi / 2) ≈
			// 0.71, so the object has covered about 71% of DistanceP. Progress starts fast and
			// slows near the end, and t is clamped to 1 once the duration is reached.
			if (time/RotationEffectTime >= 1) {
				t = 1;
			}
			// Position and rotation are recomputed each frame from the stored start pose rather
			// than the current transform, so the path does not drift.
			target.position = Vector3.MoveTowards(_movingObjects[i].StartPosition, position, _movingObjects[i].DistanceP * t);
			target.rotation = Quaternion.RotateTowards(_movingObjects[i].StartRotation, rotation, _movingObjects[i].DistanceR * t);
            // On completion, the effect is destroyed, the callback receives the moved object and
            // the entry is dropped.
            if (time/RotationEffectTime >= 1.0f)
            {
                Destroy(_movingObjects[i].Effect);
                if (_movingObjects[i].CompletedEvent != null)
                {
                    _movingObjects[i].CompletedEvent(target.gameObject);
                }
                _movingObjects.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Clears obj's particles and snaps it straight to the construction's world pose, then resets
    /// it to idle and plays the rebuild effect for the player's fraction, A or B, which receives
    /// completedCallback. For any other fraction, nothing is played and the callback is never
    /// called.
    /// </summary>
    public void MoveConstruction(ModelData.Construction unit, GameObject obj, Action<GameObject> completedCallback)
    {
        ParticleEmitter[] imitters = obj.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter imit in imitters)
        {
            imit.ClearParticles();
        }

        obj.transform.position = Utils.GetConstructionWorldPosition(unit);
        obj.transform.rotation = Utils.GetConstructionWorldRotation(unit);
        if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.A)
        {
            AnimationsSwitcher.ResetToIdle(obj);
            Accessor.EffectsManager.PlayRebuildingEffectA(obj, completedCallback);
        }
        if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.B)
        {
            AnimationsSwitcher.ResetToIdle(obj);
            Accessor.EffectsManager.PlayRebuildingEffectB(obj, completedCallback);
        }
    }
    /// <summary>
    /// Clears particles, then animates obj to the construction's pose through PlayMoveEffect
    /// instead of snapping it there.
    /// </summary>
    public void RotateConstruction(ModelData.Construction unit, GameObject obj, Action<GameObject> completedCallback)
    {
        ParticleEmitter[] imitters = obj.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter imit in imitters)
        {
            imit.ClearParticles();
        }

        PlayMoveEffect(obj, Utils.GetConstructionWorldPosition(unit), Utils.GetConstructionWorldRotation(unit), completedCallback);
    }
}
