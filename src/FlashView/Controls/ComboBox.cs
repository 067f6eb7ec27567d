/*
 * Generic drop-down with a button showing the selected entry and a list of rows. The list opens
 * above the button, or below it after SetDownDirectionCombo. Entries are kept in a dictionary
 * keyed by T together with their row descriptions and mirrored into RowContainer, and each add or
 * remove resizes the frame and mask through UpdateRowsBack. Clicking the button toggles the list,
 * clicking elsewhere on the stage closes it, and while it is open the arrow and Return keys move
 * through and pick rows. Picking a row closes the list, updates the button and raises
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using UnityEngine;
using Event = Flash.Event;

namespace FlashView.Controls
{
    public class ComboBoxRowDescription
    {
        /// <summary>
        /// Row text. SelectedName, when not empty, replaces it on the button, and Color is handed
        /// to the button's text colour.
        /// </summary>
        public string Name = string.Empty;
        public string SelectedName = string.Empty;
        public float[] Color;
    }

    internal class ComboBox<T> : SystemTooltipControl
    {
        public bool UseFormattedText;
        public bool IsLeftTextAlignment;

        /// <summary>
        /// Gap between the frame top and the first row. It is taken from the designed layout in
        /// Init and applied above and below the rows.
        /// </summary>
        protected float StartRowYOffset;

        [Bind("chatCombo_btn")]
        protected readonly ComboBoxInputButton BtnComboBox = new ComboBoxInputButton();

        [Bind("frame")]
        protected readonly Control Back = new Control();

        [Bind("rowContainer")]
        protected readonly ComboBoxRowContainer<T> RowContainer = new ComboBoxRowContainer<T>();

        [Bind("rowMask")]
        protected readonly Control RowMask = new Control();

        protected bool IsDownDirectedList;

        private T _selectedElement;
        private bool _isMouseOver;
        private bool _enabled;

        /// <summary>
        /// Keys are unique, and the first key enumerated becomes the fallback selection.
        /// </summary>
        private readonly Dictionary<T, ComboBoxRowDescription> _comboBoxData = new Dictionary<T, ComboBoxRowDescription>();

        public event Action<T> ValueChanged;

        protected override void Init()
        {
            base.Init();

            Back.Visible = false;
            RowMask.Visible = false;
            RowContainer.Visible = false;

            StartRowYOffset = RowContainer.Y - Back.Y;
            // The mask is made to cover the frame exactly.
            RowMask.X = Back.X;
            RowMask.Y = Back.Y;
            RowMask.Height = Back.Height;
            RowMask.Width = Back.Width;

            RowContainer.RowClick += OnRowClick;
            BtnComboBox.Click += ShowList;
            // The button gets the text options these fields hold at the moment Init runs.
            BtnComboBox.SetTextOptions(IsLeftTextAlignment, UseFormattedText);
            Stage.Click += OnStageClick;

        }

        protected override void OnGetEvent(Event e)
        {
            base.OnGetEvent(e);

            // Keys are handled only while the list is open. Return picks the row that RowContainer
            // currently marks as selected.
            if (!RowContainer.Visible)
                return;

            if (e.UnityEvent.keyCode == KeyCode.UpArrow && e.UnityEvent.type == EventType.keyDown)
                RowContainer.OnScrollSelectUp();
            else if (e.UnityEvent.keyCode == KeyCode.DownArrow && e.UnityEvent.type == EventType.keyDown)
                RowContainer.OnScrollSelectDown();
            else if (e.UnityEvent.keyCode == KeyCode.Return && e.UnityEvent.type == EventType.keyDown)
                OnRowClick(RowContainer.SelectedKey());
        }

        public void SetBtnComboBoxTooltip(string text)
        {
            BtnComboBox.TooltipText = text;
        }

        public void SetDownDirectionCombo()
        {
            IsDownDirectedList = true;
            RowContainer.IsDownDirectedList = IsDownDirectedList;
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);

            _isMouseOver = true;
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);

            _isMouseOver = false;
        }

        private void OnStageClick(object sender, MouseEvent e)
        {
            // Clicks while the pointer is over the combo are ignored here, so only clicks outside
            // close an open list.
            if (_isMouseOver)
                return;
            if (!Back.Visible)
                return;
            ShowList(false);
        }

        private void ShowList(object sender, MouseEvent e)
        {
            // An empty combo never opens.
            if (_comboBoxData.Count == 0)
                return;

            ShowList(!Back.Visible);
        }

        public virtual void AddElement(string nameElement, T elementId)
        {
            AddElement(new ComboBoxRowDescription { Name = nameElement }, elementId, false);
        }

        public void AddElement(ComboBoxRowDescription description, T elementId, bool useFormatedText)
        {
            // Duplicate ids are ignored, and the first description is kept.
            if (_comboBoxData.ContainsKey(elementId))
                return;

            _comboBoxData.Add(elementId, description);

            RowContainer.AddElement(description, elementId, useFormatedText, IsLeftTextAlignment);

            UpdateRowsBack();
        }

        public T SelectedElement
        {
            get
            {
                return _selectedElement;
            }
            set
            {
                // With no entries the setter does nothing, and the previous selection stays.
                if (_comboBoxData.Count == 0)
                    return;

                // Null or unknown values fall back to the first key. For value types the null test
                // is never true.
                if (value == null || !_comboBoxData.ContainsKey(value))
                    value = _comboBoxData.Keys.First();

                _selectedElement = value;

                var comboBoxDescription = _comboBoxData[value];
                BtnComboBox.Text = string.IsNullOrEmpty(comboBoxDescription.SelectedName) ? comboBoxDescription.Name : comboBoxDescription.SelectedName;
                BtnComboBox.TextColor(comboBoxDescription.Color);
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                BtnComboBox.Enabled = value;
            }
        }

        public bool ContainsElement(T element)
        {
            return _comboBoxData.ContainsKey(element);
        }

        public IEnumerable<T> Items
        {
            get { return _comboBoxData.Keys; }
        }

        protected virtual void OnRowClick(T elementId)
        {
            ShowList(false);
            SelectedElement = elementId;
            // ValueChanged fires even when the same row is picked again.
            EventHelper.Invoke(ValueChanged, elementId);
        }

        protected virtual void ShowList(bool show)
        {
            Back.Visible = show;
            RowContainer.Visible = show;
        }

        public void RemoveElement(T channelId)
        {
            _comboBoxData.Remove(channelId);
            RowContainer.RemoveElement(channelId);
            UpdateRowsBack();
        }

        public void ClearAll()
        {
            // Rows are removed before the dictionary is cleared, since the loop reads the
            // dictionary's keys.
            foreach (var data in _comboBoxData)
                RowContainer.RemoveElement(data.Key);
            
            _comboBoxData.Clear();
            UpdateRowsBack();
        }

        protected void UpdateRowsBack()
        {
            // For example, rows 100 high and an offset of 3 give a frame 110 high. Opened upward,
            // the frame sits at the button's Y minus 110.
            Back.Height = RowContainer.Height + StartRowYOffset * 2 + 4; // 4 это как рамка
            if (IsDownDirectedList)
                Back.Y = BtnComboBox.Y + BtnComboBox.Height;
            else
                Back.Y = BtnComboBox.Y - Back.Height;
            RowMask.Y = Back.Y;
            RowMask.Height = Back.Height;
            // In both directions, the rows start StartRowYOffset below the frame top.
            RowContainer.Y = Back.Y + StartRowYOffset;
            UpdateLocalBounds();
        }
    }
}
