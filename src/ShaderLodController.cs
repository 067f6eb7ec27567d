/*
 * On every OnGUI pass, draws the static strings _log1 and then _log as stacked boxes in a
 * 1300-pixel-wide vertical layout.
 */
using UnityEngine;

public class ShaderLodController : MonoBehaviour
{
    public static string _log;
    public static string _log1;

    void OnGUI()
    {
        GUILayout.BeginVertical(GUILayout.Width(1300));
        GUILayout.Box(_log1);
        GUILayout.Box(_log);
        GUILayout.EndVertical();
    }
}
