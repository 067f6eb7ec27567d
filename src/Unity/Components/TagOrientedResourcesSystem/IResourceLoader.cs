/*
 * Loader contract that takes a string path and returns a Texture2D, GameObject, Material or
 * string.
 */
using UnityEngine;

namespace Unity.Components.TagOrientedResourcesSystem
{
    public interface IResourceLoader
    {
        Texture2D LoadTexture(string path);
        GameObject LoadGameObject(string path);
        Material LoadMaterial(string path);
        string LoadString(string path);
    }
}
