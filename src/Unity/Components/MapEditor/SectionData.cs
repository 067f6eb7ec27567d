/*
 * Open or closed flag for one grid cell. Every assignment to IsOpen raises StatusChanged, even
 * when the value is unchanged, and SectionView uses that to switch its material.
 */
using System;
using UnityEngine;

namespace Unity.Components.MapEditor
{
    public class SectionData
    {
        private bool _isOpen = true;

        public SectionData(bool isOpen)
        {
            _isOpen = isOpen;
        }

        public event Action<SectionData> StatusChanged;

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                if (StatusChanged != null)
                {
                    StatusChanged(this);
                }
            }
        }
    }
}
