/*
 * Visual for one map cell that swaps between open and locked materials to follow its SectionData.
 * Initialize stores the cell indices, subscribes to StatusChanged and applies the current state at
 * once.
 */
using UnityEngine;

namespace Unity.Components.MapEditor
{
    [ExecuteInEditMode]
    public class SectionView : MonoBehaviour
    {
        /// <summary>
        /// Both materials are loaded from Resources once and shared by every section view.
        /// </summary>
        private static Material LockedMaterial = Resources.Load("MapEditor/LockedSection") as Material;
        private static Material OpenMaterial = Resources.Load("MapEditor/OpenSection") as Material;
        private bool _active = true;
        private int _i;
        private bool _isSelected = true;
        private int _j;
        private SectionData _section;

        public int i
        {
            get { return _i; }
        }

        public int j
        {
            get { return _j; }
        }

        public bool Active
        {
            get { return _active; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
        }

        public SectionData Section
        {
            get { return _section; }
        }

        public void Initialize(int i, int j, SectionData section)
        {
            _i = i;
            _j = j;
            _section = section;
            _section.StatusChanged += SetState;
            // The initial call makes the material match the state the cell already has.
            SetState(_section);
        }

        private void SetState(SectionData data)
        {
            // The handler reads the stored _section rather than its argument; both are the same
            // cell.
            _active = _section.IsOpen;
            if (_active == true)
            {
                renderer.material = OpenMaterial;
            }
            else
            {
                renderer.material = LockedMaterial;
            }
        }
    }
}
