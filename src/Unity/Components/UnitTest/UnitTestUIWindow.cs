/*
 * Shows unit test results in a GUILayout window with a scroll view, one label per entry of a
 * name-to-pass map. The constructor loads a skin and hands DrawResults to a drawer created by the
 * factory. The Close button destroys that drawer's GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.Components.DefaultUIWrappers;


namespace Unity.Components.UnitTest
{
	public class UnitTestUIWindow
	{
        private Dictionary<string, bool> _data = null;

        private Vector2 _scrollPosition = Vector2.zero;
        private GUISkin _skin = null;

        private StandartGUIDrawer _guiDrawer;
        
        /// <summary>
        /// A 500x400 rectangle centered on the screen size at the time of construction.
        /// </summary>
        public Rect _windowRect = new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 200, 500, 400);



		public UnitTestUIWindow(Dictionary<string, bool> data)
        {
            _skin = (GUISkin)Resources.Load("GUISkins/UnitTests", typeof(GUISkin));

            _data = data;
            _guiDrawer = UIWrappersFactory.CreateStandartGUIDrawer(DrawResults);
        }


        private void DrawResults()
        {
            GUI.skin = _skin;
            // The returned rectangle is stored so the window keeps its position across GUI calls.
            _windowRect = GUILayout.Window(0, _windowRect, ResultWindow, "Unit Tests Results");
        }

        private void ResultWindow(int windowID)
        {
            _scrollPosition = GUILayout.BeginScrollView(_scrollPosition, new GUILayoutOption[0]);

            // Numbering starts at 1, and the entry enumerated last (i == Count) is printed as its
            // bare key, with no number, status or colored style. With three entries, the first two
            // read like "1 - OK: name" and the third shows only its key.
            int i = 1;

            foreach (var res in _data)
            {
                 if (res.Value)
                 {
                     if (i < _data.Count)
                     {
                         GUILayout.Label(i + " - OK: " + res.Key, _skin.GetStyle("Green"));
                     }
                     else
                     {
                         GUILayout.Label(res.Key);
                     }
                 }
                 else
                 {
                     if (i < _data.Count)
                     {
                         GUILayout.Label(i + " - FAILED: " + res.Key, _skin.GetStyle("Red"));
                     }
                     else
                     {
                         GUILayout.Label(res.Key);
                     }
                 }

                i++;
            }
            
            GUILayout.EndScrollView();

            if (GUILayout.Button("Close"))
            {
                // Destroys the drawer's GameObject and drops the reference.
                GameObject.Destroy(this._guiDrawer.gameObject);
                this._guiDrawer = null;
            }
        }
	}
}
