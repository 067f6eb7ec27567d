/*
 * Scene component holding the premium skin permutation; GetConfig finds it through the active
 * object tagged SkinsConfig, or returns null when there is none.
 */
using UnityEngine;
using Lobby.UI.Skins;

public class SkinsConfig : MonoBehaviour
{
    public const string CONFIG_TAG = "SkinsConfig";

    public GameObjectPermutation Premium;

    public static SkinsConfig GetConfig()
    {
        GameObject configObject = GameObject.FindGameObjectWithTag(CONFIG_TAG);
        if (configObject != null)
        {
            return configObject.GetComponent<SkinsConfig>();
        }
        else
        {
            return null;
        }
    }
}
