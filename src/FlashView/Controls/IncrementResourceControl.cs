/*
 * Adds a numeric text field of at most three characters and a resource icon to the plus and minus
 * buttons. The field mirrors Value through ValueChanged. A typed number is applied only if it
 * already lies within Min..Max, and losing focus clamps whatever was typed. For example, with Min
 * 10 and Max 500, typing "5" leaves Value unchanged until focus is lost, when it becomes 10.
 */
using Flash;
using Flash.Controls;
using ViewModel.Models;
using ViewModel.NameMaps;
using FlashView.ViewEntities;
using UILocalization;
using Color = UnityEngine.Color;

namespace FlashView.Controls
{
    internal class IncrementResourceControl: IncrementButtonsControl
    {
        [Bind("res_txt")]
        private readonly Chat.InputTextControl _txtResources = new Chat.InputTextControl();

        [Bind("produceIconPlus_mc")]
        private readonly Bath.ResourceIcon _resIcon = new Bath.ResourceIcon();

        protected LordNameMap LordNameMap;

        /// <summary>
        /// Also switches the field between editable input and a plain label.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                _txtResources.TextFieldType = value ? TextFieldType.Input : TextFieldType.Label;
            }
        }

        protected override void Init()
        {
            base.Init();
            _txtResources.MaxLenght = 3;
            _txtResources.NumericInput = true;
            _txtResources.TextFieldType = TextFieldType.Input;
            _txtResources.CarriageColor = Color.white;
            _txtResources.LostFocus += (o, s) => OnFocusLost();
            _txtResources.SelectTextOnFocus = true;
            _txtResources.TextInput += OnInputChanged;
            _resIcon.SwitchToResource(ResourceIconType.Crystal);
            _txtResources.Text = Value.ToString();
            // Keeps the field text in step with every later Value change, including steps made
            // with the buttons.
            ValueChanged += () => _txtResources.Text = Value.ToString();
        }

        public void SetResourceType(ResourceIconType iconType)
        {
            _resIcon.SwitchToResource(iconType);
        }

        private void OnInputChanged()
        {
            var newValue = GetNewValue();
            if (newValue >= Min && newValue <= Max)
            {
                Value = newValue;
            }
        }

        private int GetNewValue()
        {
            // Empty text reads as 0; any other text goes through int.Parse.
            return _txtResources.Text == string.Empty ? 0 : int.Parse(_txtResources.Text);
        }


        private void OnFocusLost()
        {
            int newValue = GetNewValue();
            if (newValue < Min)
            {
                newValue = Min;
            }
            if (newValue > Max)
            {
                newValue = Max;
            }
            Value = newValue;
            // Rewrites the text even when Value did not change, so out-of-range input is replaced
            // by the clamped number.
            _txtResources.Text = Value.ToString();
        }

        public void SetLordViewModel(LordViewModel lord)
        {
            LordNameMap = new LordNameMap(lord);
        }

        /// <summary>
        /// Unlike Enabled, this hides the buttons and locks the field without changing the Enabled
        /// state.
        /// </summary>
        public void SetChangableState(bool canChangeValue)
        {
            _txtResources.TextFieldType = canChangeValue ? TextFieldType.Input : TextFieldType.Label;
            SetButtonsVisible(canChangeValue);
        }

        public bool IsValueValid()
        {
            return Value >= Min && Value <= Max;
        }
    }
}
