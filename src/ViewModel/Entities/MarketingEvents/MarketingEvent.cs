using System;
using CydeRa.NameMaps;
using ViewModel.Utils;

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An offer or action shown to the lord. Every change of a property raises
    /// <see cref="Changed"/>.
    /// </summary>
    public class MarketingEvent : INameMap
    {
        private string _title;
        private string _text;
        private string _slogan;
        private string _icon;
        private string _image;
        private string _banner;
        private string _buttonActionText;
        private string _cancelButtonActionText;
        private bool _isSpecial;
        private bool _hidden;
        private EventStatus _status;
        private int _minLordLevel;

        public event Action Changed;

        public string Title
        {
            get { return _title; }
            set { Set(ref _title, value); }
        }

        public string Text
        {
            get { return _text; }
            set { Set(ref _text, value); }
        }

        /// <summary>
        /// The caption of the event's button.
        /// </summary>
        public string Slogan
        {
            get { return _slogan; }
            set { Set(ref _slogan, value); }
        }

        public string Icon
        {
            get { return _icon; }
            set { Set(ref _icon, value); }
        }

        public string Image
        {
            get { return _image; }
            set { Set(ref _image, value); }
        }

        /// <summary>
        /// The bonus picture shown with the offer; empty when there is none.
        /// </summary>
        public string Banner
        {
            get { return _banner; }
            set { Set(ref _banner, value); }
        }

        public string ButtonActionText
        {
            get { return _buttonActionText; }
            set { Set(ref _buttonActionText, value); }
        }

        public string CancelButtonActionText
        {
            get { return _cancelButtonActionText; }
            set { Set(ref _cancelButtonActionText, value); }
        }

        /// <summary>
        /// Whether the event is shown in the special place.
        /// </summary>
        public bool IsSpecial
        {
            get { return _isSpecial; }
            set { Set(ref _isSpecial, value); }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set { Set(ref _hidden, value); }
        }

        public EventStatus Status
        {
            get { return _status; }
            set { Set(ref _status, value); }
        }

        /// <summary>
        /// The lord level the event shows from; 0 for any.
        /// </summary>
        public int MinLordLevel
        {
            get { return _minLordLevel; }
            set { Set(ref _minLordLevel, value); }
        }

        protected void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed);
        }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}
