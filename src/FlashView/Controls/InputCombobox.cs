/*
 * A combobox whose header is a text input for a nickname, with a second list that suggests known
 * users as the text is typed. Typing, arrow keys and row clicks all go through OnInputText. It
 * filters the id-to-nickname dictionary by case-insensitive prefix and shows the suggestion list
 * in place of the regular one. ShowList and ShowAutocompleteList each hide the other list, so at
 * most one is shown. The first row in both lists has the empty id and stands for entering a name
 * by hand; choosing it clears and focuses the text field.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Flash.Controls;
using Flash.Utils;
using UILocalization;

namespace FlashView.Controls
{
    internal class InputCombobox : ComboBox<string>
    {
        /// <summary>
        /// Rows added before PrivateChannelColor is called get whatever value this field holds at
        /// that moment. PrivateChannelColor then recolors all rows in both lists.
        /// </summary>
        private float[] _privateChannelColor;
        /// <summary>
        /// The text seen by the last OnInputText run, used to skip refiltering when nothing has
        /// changed.
        /// </summary>
        private string _currentBtnComboText;
        /// <summary>
        /// Replaced in Init by an instance created from RowContainer.
        /// </summary>
        private ComboBoxRowContainer<string> _autoCompleteRowContainer = new ComboBoxRowContainer<string>();

        /// <summary> Словарь, где ключ - id пользователя, а значение его ник </summary>
        private readonly Dictionary<string, string> _autoComplete = new Dictionary<string, string>();

        public event Action TabPressed;

        protected override void Init()
        {
            base.Init();
            //Создаем кнопку для инпута текста
            BtnComboBox.SetInputTextButton();
            BtnComboBox.TabPressed += OnTabPressed;
            BtnComboBox.TextInputed += OnInputText;
            BtnComboBox.DownKeyPressed += OnScrollSelectDown;
            BtnComboBox.EnterPressed += OnEnterPressed;
            BtnComboBox.UpKeyPressed += OnScrollSelectUp;
            _currentBtnComboText = string.Empty;
            AddElement(TextResources.ChatWindowEnterName, string.Empty);

            //подписка на событие переключения кнопки списка
            ValueChanged += OnChangedValue;

            // Starts hidden, holding only the manual-entry row with the empty id, and uses the
            // same list direction as the main list.
            _autoCompleteRowContainer = Instantiate<ComboBoxRowContainer<string>>(RowContainer);
            _autoCompleteRowContainer.Visible = false;
            _autoCompleteRowContainer.AddElement(new ComboBoxRowDescription {Name = TextResources.ChatWindowEnterName, Color = _privateChannelColor}, string.Empty, false, IsLeftTextAlignment);
            _autoCompleteRowContainer.RowClick += OnAutoCompleteRowClick;
            _autoCompleteRowContainer.IsDownDirectedList = IsDownDirectedList;
        }

        /// <summary>
        /// Refreshes the suggestions first, so the selection moves within the list for the current
        /// text.
        /// </summary>
        private void OnScrollSelectDown()
        {
            OnInputText();
            _autoCompleteRowContainer.OnScrollSelectDown();
        }

        private void OnScrollSelectUp()
        {
            OnInputText();
            _autoCompleteRowContainer.OnScrollSelectUp();
        }

        private void OnEnterPressed()
        {
            // Enter acts only while the suggestion list is open and a row is selected. The empty
            // id clears the field; any other id puts that user's nickname into the text.
            if (_autoCompleteRowContainer.Visible && _autoCompleteRowContainer.SelectedKey() != null)
            {
                var index = _autoCompleteRowContainer.SelectedKey();
                ShowList(false);

                if (index == string.Empty)
                {
                    BtnComboBox.SetFocusOnTextFieldAndClean();
                }
                else
                {
                    BtnComboBox.Text = _autoComplete[index];

                }
            }
        }

        private void OnInputText()
        {
            // Repeating the same text while suggestions are open does nothing.
            if (_currentBtnComboText == BtnComboBox.Text && _autoCompleteRowContainer.Visible)
            {
                //На самом деле учитывает только регистр, это допустимо так как это контроллер привата
                return;
            }
            _currentBtnComboText = BtnComboBox.Text;

            // Empty text shows the full regular list instead of suggestions.
            if (string.IsNullOrEmpty(_currentBtnComboText))
            {
                ShowList(true);
                return;
            }

            // Starts with the empty id so the manual-entry row stays first. The loop stops at 10
            // entries, so at most 9 users are suggested, in dictionary enumeration order.
            var suggestedPlayers = new List<string> { string.Empty };
            foreach (var autoComplete in _autoComplete)
            {
                var nickName = autoComplete.Value;
                // A match needs the typed text at index 0 of the nickname, ignoring case under the
                // current culture: "ab" matches "Abel" but not "Kabir".
                var index = nickName.IndexOf(BtnComboBox.Text,  StringComparison.CurrentCultureIgnoreCase);
                if (BtnComboBox.Text.Length == 0 ||
                    index == 0 && !suggestedPlayers.Contains(autoComplete.Key))
                {
                    suggestedPlayers.Add(autoComplete.Key);
                }
                if (suggestedPlayers.Count >= 10)
                {
                    break;
                }
            }
            _autoCompleteRowContainer.RefillCombobox(suggestedPlayers);
            ShowAutocompleteList(true);
        }

        //Обновляем бек комбобокса
        private void UpdateAutoCompleteRowsBack()
        {
            // The back frame fits the suggestion rows plus padding above and below. It opens below
            // the input, or above it by its own height. For example, an input at Y 0 with height
            // 30 gives Back.Y 30 when the list opens downward, and a 100-high back gives Back.Y
            // -100 when it opens upward. The mask and rows follow the same frame.
            Back.Height = _autoCompleteRowContainer.Height + 2 * StartRowYOffset;

            if (IsDownDirectedList)
            {
                Back.Y = BtnComboBox.Y + BtnComboBox.Height;
            }
            else
            {
                Back.Y = BtnComboBox.Y - Back.Height;
            }
            RowMask.Y = Back.Y;
            RowMask.Height = Back.Height;

            _autoCompleteRowContainer.Y = Back.Y + StartRowYOffset;
            UpdateLocalBounds();
        }

        private void ShowAutocompleteList(bool show)
        {
            UpdateAutoCompleteRowsBack();

            Back.Visible = show;
            RowContainer.Visible = false;
            _autoCompleteRowContainer.Visible = show;
        }

        /// <summary>
        /// Hides the suggestion list after the base call, so the regular list and suggestions never
        /// show together.
        /// </summary>
        protected override void ShowList(bool show)
        {
            UpdateRowsBack();
            base.ShowList(show);
            _autoCompleteRowContainer.Visible = false;
        }

        private void OnChangedValue(string id)
        {
            // The empty id is the manual-entry row, so the text is cleared for typing; any other
            // choice keeps the text and focuses the field.
            if (string.IsNullOrEmpty(id))
            {
                SetFocusOnTextFieldAndClean();
            }
            else
            {
                SetFocusOnTextField();
            }
            // Reapplied on each selection so the input keeps the channel color.
            BtnComboBox.TextColor(_privateChannelColor);
        }

        private void OnTabPressed()
        {
            ShowList(false);
            EventHelper.Invoke(TabPressed);
        }

        public string CurrentText
        {
            set { BtnComboBox.Text = value; }
            get { return BtnComboBox.Text; }
        }

        public void SetFocusOnTextFieldAndClean()
        {
            BtnComboBox.SetFocusOnTextFieldAndClean();
            ShowList(false);
        }

        public void SetFocusOnTextField()
        {
            BtnComboBox.SetFocusOnTextField();
            ShowList(false);
        }

        public void PrivateChannelColor(float[] channelColor)
        {
            _privateChannelColor = channelColor;
            BtnComboBox.TextColor(_privateChannelColor);
            RowContainer.ChangeAllColors(_privateChannelColor);
            _autoCompleteRowContainer.ChangeAllColors(_privateChannelColor);
        }

        public override void AddElement(string nameElement, string elementId)
        {
            AddElement(new ComboBoxRowDescription { Name = nameElement, Color = _privateChannelColor }, elementId, false);
        }

        protected override void OnRowClick(string elementId)
        {
            base.OnRowClick(elementId);
            OnInputText();
            ShowList(false);
        }

        /// <summary>
        /// The base selection runs first. Then the clicked user's nickname is written into the
        /// input, suggestions are refreshed and both lists are closed.
        /// </summary>
        private void OnAutoCompleteRowClick(string elementId)
        {
            OnRowClick(elementId);
            if (_autoComplete.ContainsKey(elementId))
            {
                BtnComboBox.Text = _autoComplete[elementId];
            }
            OnInputText();
            ShowList(false);
        }

        /// <summary> Добавляет пользователя для автокомплита </summary>
        /// <param name="ircId">Id пользователя</param>
        /// <param name="nickName">Ник пользователя</param>
        public void AddAutoCompleteElement(string ircId, string nickName)
        {
            // Dictionary.Add throws on a repeated id, and in that case no row is added either.
            _autoComplete.Add(ircId, nickName);
            _autoCompleteRowContainer.AddElement(
                new ComboBoxRowDescription { Name = nickName, Color = _privateChannelColor }, ircId, false, IsLeftTextAlignment);
        }
    }
}
