/*
 * Builds a combo box list by cloning a bound template row for each element, keyed by element ID
 * and stacked downward by the template height. A selection index into _visibleContent moves with
 * scroll-up and scroll-down calls and with mouse hover. Only the row at that index is checked, and
 * SelectedKey reads it back. When nothing is selected, the index rests outside the list: at -1 for
 * a list that opens downward and at the visible count for one that opens upward, so the first
 * scroll step lands on the nearest row. Clicking a row raises RowClick with its ID.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Flash.Utils;

namespace FlashView.Controls
{
   public class ComboBoxRowContainer<T> : Control
   {
      /// <summary>
      /// Template only; it stays hidden, and clones of it become the rows.
      /// </summary>
      [Bind("row_btn")]
      private readonly ComboBoxRow<T> _comboRow = new ComboBoxRow<T>();      
      private readonly Dictionary<T, ComboBoxRow<T>> _comboRows = new Dictionary<T, ComboBoxRow<T>>();      
      private float _rowYPos;
      /// <summary>
      /// A value of -1 or _visibleContent.Count means no row is selected; see IsDownDirectedList.
      /// </summary>
      private int _currentSelectionPosition = -1;
      public bool IsDownDirectedList;
      private List<T> _visibleContent = new List<T>();      

      public event Action<T> RowClick;
      protected override void Init()
      {
         base.Init();
         _comboRow.Visible = false;
         _rowYPos = _comboRow.Y;
      }      

      public void  AddElement(ComboBoxRowDescription description, T elementId, bool useFormatedText, bool useLeftTextAlignment)
      {
         ComboBoxRow<T> comboRow = DisplayObject.Instantiate(_comboRow);
         comboRow.Y = _rowYPos;
         if (useFormatedText)
         {
            comboRow.SetFormatedTextField(description.Name);
         }
         else
         {
            comboRow.Text = description.Name;
         }
         comboRow.TextColor(description.Color);
         comboRow.RowID = elementId;
         comboRow.Visible = true;
         comboRow.UseLeftTextAlignment(useLeftTextAlignment);
         comboRow.MouseUp += OnRowClick;
         comboRow.MouseOver +=OnRowMouseOver;
         comboRow.MouseOut += OnRowMouseOut;
         // Adding an ID already present throws, as Dictionary.Add does for duplicate keys.
         _comboRows.Add(elementId, comboRow);
         _rowYPos += _comboRow.Height;
         _visibleContent.Add(elementId);
         UpdateLocalBounds();
         // For an upward list, the rest index equals the old count, which is now Count - 1, so it
         // is moved to the new count. With 2 rows at index 2, adding a third gives Count 3, the
         // index moves to 3, and no row becomes checked.
         if (_currentSelectionPosition == -1 || (IsDownDirectedList == false && _currentSelectionPosition == (_visibleContent.Count - 1)))
         {
             _currentSelectionPosition = IsDownDirectedList ? -1 : _visibleContent.Count;
         }
      }

      private void OnRowClick(object sender, MouseEvent e)
      {
         ComboBoxRow<T> row = sender as ComboBoxRow<T>;
         if (row == null)
         {
            return;
         }
         EventHelper.Invoke(RowClick, row.RowID);
      }

      public void RemoveElement(T channelId)
      {
         if (_comboRows[channelId] == null)
         {
            return;
         }
         if (!_comboRows.ContainsValue(_comboRows[channelId]))
         {
            return;
         }
         _comboRows[channelId].Destroy();
         _comboRows.Remove(channelId);
         if (_visibleContent.Contains(channelId))
         {
            _visibleContent.Remove(channelId);
         }
         UpdateRawVision();
         UpdateLocalBounds();
         // This mirrors the AddElement rule: after removing one of 3 rows, the rest index 3 equals
         // the new Count + 1 and is pulled back to 2.
         if (_currentSelectionPosition == -1 || (IsDownDirectedList == false && _currentSelectionPosition == (_visibleContent.Count + 1)))
             _currentSelectionPosition = IsDownDirectedList ? -1 : _visibleContent.Count;
      }

      private void UpdateRawVision()
      {
         _rowYPos = 0f;
         foreach (KeyValuePair<T, ComboBoxRow<T>> pair in _comboRows)
         {
             // A row whose key prints as an empty string is always stacked, even when hidden.
             if (pair.Key.ToString() == string.Empty)
             {
                 pair.Value.Y = _rowYPos;
                 _rowYPos += _comboRow.Height;
             }
             else
             if (pair.Value.Visible == false)
             {
                 // Hidden rows are parked at Y 0 and take no space.
                 pair.Value.Y = 0f;
             }
             else
             {
                 pair.Value.Y = _rowYPos;
                 _rowYPos += _comboRow.Height;
             }
         }
      }

      public void ChangeAllColors(float[] channelColor)
      {
         if (_comboRows.Count == 0)
         {
            return;
         }
         foreach (var comboRow in _comboRows.Values)
         {
            comboRow.TextColor(channelColor);
         }
      }

      public void RemoveAllExeptFirst()
      {
          // The keys are copied first because RemoveElement changes the dictionary during the
          // loop.
          foreach (var key in new List<T>(_comboRows.Keys))
          {
              if (key.ToString() != string.Empty)
              {
                  RemoveElement(key);
              }
          }
      }

      public void RefillCombobox(List<T> visibleContent)
      {
          _rowYPos = 0f;
          int visibleContentCount = 0;
          _currentSelectionPosition = IsDownDirectedList ? -1 : visibleContent.Count;
          // An empty list leaves _visibleContent empty, and every row is then hidden below.
          _visibleContent = new List<T>();
          if (visibleContent.Count != 0)
          {
              _visibleContent = new List<T>();
              // This is a copy, so later changes to the caller's list do not affect the selection.
              _visibleContent = visibleContent.GetRange(0, visibleContent.Count);
          }                 
          foreach (var pair in _comboRows)
          {              
              // Visibility and Y both come from the caller's list, but visible rows stack in the
              // dictionary's enumeration order, not the caller's order.
              pair.Value.Visible = visibleContent.Contains(pair.Key);
              if (visibleContent.Contains(pair.Key) == false)
              {
                  pair.Value.Y = 0f;
              }
              else
              {
                  pair.Value.Y = _rowYPos;
                  _rowYPos += _comboRow.Height;
                  visibleContentCount++;
              }
          }
          UpdateLocalBounds();
          UpdateAutoFillCheckedState();
      }

      public void OnScrollSelectDown()
      {
          // Already on the last row, so the down step stops there.
          if (_currentSelectionPosition == _visibleContent.Count - 1)
              return;
          _currentSelectionPosition++;
          // From the upward rest index (Count), this clamps back to Count, leaving nothing
          // selected.
          if (_currentSelectionPosition >= _visibleContent.Count)
          {
              _currentSelectionPosition = _visibleContent.Count;
          }
          DispatchEvent(new VisibilityTooltipEvent(false,this));
          UpdateAutoFillCheckedState();
      }

      public void OnScrollSelectUp()
      {
         if (_currentSelectionPosition == 0)
             return;
         _currentSelectionPosition--;
         // From -1, the downward rest index, this keeps the index at -1.
         if (_currentSelectionPosition < -1)
         {
             _currentSelectionPosition = -1;
         }
          DispatchEvent(new VisibilityTooltipEvent(false,this));
          UpdateAutoFillCheckedState();
      }

      private void UpdateAutoFillCheckedState()
      {
          foreach (T element in _visibleContent)
          {
              if (_comboRows.ContainsKey(element))
              {
                  // Every visible row is unchecked and sent to frame 1 before the selected one is
                  // checked.
                  _comboRows[element].Checked = false;
                  _comboRows[element].GotoAndStop(1);
              }
          }

      if (_currentSelectionPosition >= _visibleContent.Count || _currentSelectionPosition < 0)
            return;
         if (_comboRows.ContainsKey(_visibleContent[_currentSelectionPosition]))
             _comboRows[_visibleContent[_currentSelectionPosition]].Checked =true;
      }

      public T SelectedKey()
      {          
         if (_currentSelectionPosition < 0 || _currentSelectionPosition >= _visibleContent.Count)
             return default(T);         
         return _visibleContent[_currentSelectionPosition];
      }

      private void OnRowMouseOut(object sender, MouseEvent e)
      {
          // Leaving a row drops the hover selection back to the rest index.
          _currentSelectionPosition = IsDownDirectedList ? -1 : _visibleContent.Count;
          UpdateAutoFillCheckedState();
      }

      

      private void OnRowMouseOver(object sender, MouseEvent e)
      {
          ComboBoxRow<T> row = sender as ComboBoxRow<T>;
          if (row == null)
          {
              return;
          }          
          for (int i = 0; i < _visibleContent.Count; i++)
          {              
              // Hover selects by position in _visibleContent; a hidden row's ID is not found there
              // and leaves the index unchanged.
              if (Equals(row.RowID,_visibleContent[i]))
              {
                  _currentSelectionPosition = i;                  
              }
          }
          UpdateAutoFillCheckedState();
      }      
   }
}
