using System.Collections.Generic;
using Lobby.Controllers.Constructions.BuildingProcess;
using ModelData;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part loads the castle's models and finds their parts.
    /// </summary>
    public static partial class Utils
    {
        private const string LocatorName = "Locator";

        /// <summary>
        /// The objects of that type in a Resources folder, in name order.
        /// </summary>
        public static List<T> LoadAllObjects<T>(string path) where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object item in Resources.LoadAll(path, typeof(T)))
            {
                result.Add((T)item);
            }
            return result;
        }

        /// <summary>
        /// The model that stands in for a missing one.
        /// </summary>
        public static GameObject LoadDummyModel()
        {
            return Resources.Load(Accessor.DummyModelPath, typeof(GameObject)) as GameObject;
        }

        /// <summary>
        /// The model at a Resources path; the dummy model for an empty path or a missing model.
        /// </summary>
        public static GameObject LoadModel(string path)
        {
            GameObject model = string.IsNullOrEmpty(path) ? null : Resources.Load(path, typeof(GameObject)) as GameObject;
            return model != null ? model : LoadDummyModel();
        }

        /// <summary>
        /// The model the building shows at its level.
        /// </summary>
        public static GameObject LoadModel(Construction construction)
        {
            return ConstructionsFactory.GetConstructionModel(construction, construction.Level);
        }

        /// <summary>
        /// The model prefab a construction is copied from; the loaded models are used as they are.
        /// </summary>
        public static GameObject GetClearConstrucionPrefab(this GameObject prefab)
        {
            return prefab;
        }

        /// <summary>
        /// The point over a building model where its overtip stands: its child named Locator, or
        /// the model itself.
        /// </summary>
        public static GameObject GetLocator(GameObject model)
        {
            foreach (Transform child in model.GetComponentsInChildren<Transform>())
            {
                if (child.name == LocatorName)
                {
                    return child.gameObject;
                }
            }
            return model;
        }

        /// <summary>
        /// The children of root with that tag; with recursive also their children's, at any depth.
        /// </summary>
        public static List<Transform> GetChildsWithTag(Transform root, string tag, bool recursive)
        {
            List<Transform> result = new List<Transform>();
            foreach (Transform child in root)
            {
                if (child.tag == tag)
                {
                    result.Add(child);
                }
                if (recursive)
                {
                    result.AddRange(GetChildsWithTag(child, tag, true));
                }
            }
            return result;
        }
    }
}
