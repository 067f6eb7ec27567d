using System;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A key binding: an action and the keys that trigger it. A change of what is shown raises
    /// <see cref="Changed"/>.
    /// </summary>
    public class Bind
    {
        private string _name;
        private BindCategory _category;
        private List<string> _keys = new List<string>();
        private bool _isHelperKey;
        private bool _visible = true;

        public Bind()
        {
            DesiredKeys = new List<string>();
        }

        public event Action Changed;

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public BindCategory Category
        {
            get { return _category; }
            set { Set(ref _category, value); }
        }

        /// <summary>
        /// The keys bound now.
        /// </summary>
        public List<string> Keys
        {
            get { return _keys; }
            set { Set(ref _keys, value); }
        }

        /// <summary>
        /// The keys the player chose; they become <see cref="Keys"/> when the binding is written.
        /// </summary>
        public List<string> DesiredKeys { get; set; }

        /// <summary>
        /// Whether the binding is a modifier key (held with other keys).
        /// </summary>
        public bool IsHelperKey
        {
            get { return _isHelperKey; }
            set { Set(ref _isHelperKey, value); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { Set(ref _visible, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed);
        }
    }
}
