/*
 * Holds a skin as editor-set data and applies it to the scene or reverts it. Apply deactivates
 * every object with OldObjectsTag and instantiates each NewObjects entry. For each ReplacePairs
 * entry it deactivates the old object and instantiates the new one under the old one's parent.
 * Revert reactivates what Apply deactivated and destroys everything Apply created. _isPermuted
 * makes a repeated Apply or Revert do nothing, so the two calls take effect only when they
 * alternate.
 */
using System.Collections.Generic;

using UnityEngine;
using CydeRa;

namespace Lobby.UI.Skins
{
    /// <summary>
    /// Serializable so pairs can be edited in the Unity inspector as part of a permutation.
    /// </summary>
    [System.Serializable]
    public class GameObjectsPair
    {
        public GameObject OldObject;
        public GameObject NewObject;
    }

    [System.Serializable]
    public class GameObjectPermutation
    {
        public string OldObjectsTag;
        public GameObject[] NewObjects;
        public GameObjectsPair[] ReplacePairs;

        /// <summary>
        /// Every instance Apply creates, from both NewObjects and ReplacePairs, kept so that Revert
        /// can destroy them.
        /// </summary>
        private List<GameObject> _createObjects = new List<GameObject>(0);
        /// <summary>
        /// Snapshot of the tagged objects taken at Apply time; Revert reactivates this same set, so
        /// tagged objects added later are not touched.
        /// </summary>
        private GameObject[] _oldObjects = null;
        private bool _isPermuted = false;

        public List<GameObject> CreatedObjects
        {
            get { return this._createObjects; }
        }

        public bool IsPermuted
        {
            get { return this._isPermuted; }
        }

        public void Apply()
        {
            if (this._isPermuted)
                return;

            CLI.Debug("Applying skin...");

            // Unity's tag search returns only active objects, so objects already inactive are left
            // alone here and are not activated by Revert.
            this._oldObjects = GameObject.FindGameObjectsWithTag(this.OldObjectsTag);
            if (this._oldObjects != null)
            {
                for (int i = 0; i < this._oldObjects.Length; i++)
                {
                    if (this._oldObjects[i] == null)
                        continue;
                    this._oldObjects[i].SetActiveRecursively(false);
                }
            }

            if (this.NewObjects != null)
            {
                for (int i = 0; i < this.NewObjects.Length; i++)
                {
                    if (this.NewObjects[i] != null)
                    {
                        GameObject newObject = GameObject.Instantiate(this.NewObjects[i]) as GameObject;
                        this._createObjects.Add(newObject);
                    }
                }
            }

            if (this.ReplacePairs != null)
            {
                for (int i = 0; i < this.ReplacePairs.Length; i++)
                {

                    if (this.ReplacePairs[i].OldObject != null)
                    {
                        this.ReplacePairs[i].OldObject.SetActiveRecursively(false);
                    }

                    if (this.ReplacePairs[i].NewObject != null)
                    {
                        GameObject newObject = GameObject.Instantiate(this.ReplacePairs[i].NewObject) as GameObject;
                        this._createObjects.Add(newObject);

                        if (this.ReplacePairs[i].OldObject != null)
                        {
                            // Only the parent is taken from the old object; Unity keeps the world
                            // position when the parent is set, so the instance stays where the
                            // prefab put it.
                            newObject.transform.parent = this.ReplacePairs[i].OldObject.transform.parent;
                        }
                    }

                }
            }

            this._isPermuted = true;
            CLI.Debug("Applying skin...Ok");
        }

        public void Revert()
        {
            if (!this._isPermuted)
                return;

            CLI.Debug("Reverting skin...");

            if (this._oldObjects != null)
            {
                for (int i = 0; i < this._oldObjects.Length; i++)
                {
                    // Like Apply, this loop skips null entries, so an old object destroyed while
                    // the skin was on is passed over.
                    if (this._oldObjects[i] == null)
                        continue;
                    this._oldObjects[i].SetActiveRecursively(true);
                }
            }

            // Destroy takes effect at the end of the frame, so the created objects still exist
            // until then.
            for (int i = 0; i < this._createObjects.Count; i++)
            {
                GameObject.Destroy(this._createObjects[i]);
            }

            // Pair objects were deactivated one by one rather than by tag, so they are reactivated
            // separately here.
            if (this.ReplacePairs != null)
            {
                for (int i = 0; i < this.ReplacePairs.Length; i++)
                {
                    if (this.ReplacePairs[i].OldObject != null)
                    {
                        this.ReplacePairs[i].OldObject.SetActiveRecursively(true);
                    }
                }
            }

            this._createObjects.Clear();
            this._isPermuted = false;
            CLI.Debug("Reverting skin...Ok");
        }
    }
}
