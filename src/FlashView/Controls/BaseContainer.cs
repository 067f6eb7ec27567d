/*
 * Keeps a list of panel items, each wrapping a view-model object, and lays out the visible ones in
 * a row for the base container to scroll. Adding or removing an item triggers RescaleAndRefresh.
 * ArrangeControls sorts the items by the optional comparison and rebuilds the visible list, which
 * VisibleItemsCount, ScrollToControl and EnsureVisible all read. Highlight finds an item by its
 * view-model object, brings it into view and passes it to a tutorial highlight helper. Those
 * highlights are cleared when the panel is hidden or ClearHighlight is called.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Flash;
using Flash.Utils;
using FlashView.Animations;
using FlashView.Controls.ContainersWidget;
using FlashView.Utils;
using FlashView.ViewEntities;
using CydeRa;
using System.Collections.Generic;

namespace FlashView.Controls
{
   internal abstract class BaseContainer<TPanelItem, TViewModelItem> : NonTemlateBaseContainer
      where TPanelItem : AnimatedPanelItem<TViewModelItem> where TViewModelItem : class
   {
      /// <summary>
      /// Optional; when null, items keep the order in which they were added.
      /// </summary>
      private readonly System.Comparison<TViewModelItem> _comparsion;


      private readonly List<TPanelItem> _items = new List<TPanelItem>();
      /// <summary>
      /// Rebuilt by every ArrangeControls call and holding only visible items in display order, so
      /// an index here is a slot position.
      /// </summary>
      private readonly List<TPanelItem> _arrangedVisibleItems = new List<TPanelItem>();
       private readonly TutorialHighlightHelper _highlightHelper = new TutorialHighlightHelper();
       
      protected BaseContainer(Comparison<TViewModelItem> comparsion)
      {
         _comparsion = comparsion;
      }

      public ReadOnlyCollection<TPanelItem> Items
      {
         get { return _items.AsReadOnly(); }
      }

      protected override void SetItemsPanelState(PanelState value)
      {
         foreach (var item in Items)
         {
            if(item == null)
               continue;
            item.PanelState = value;
         }
      }

      protected override int VisibleItemsCount
      {
         get{ return _arrangedVisibleItems.Count;}
      }

      protected void AddItem(TPanelItem item)
      {
         _items.Add(item);
         // A new item takes the container's current panel state so it matches the items already
         // present.
         item.PanelState = CurrentPanelState;
         RescaleAndRefresh();
      }

      protected void RemoveItem(TPanelItem item)
      {
         _items.Remove(item);
         RescaleAndRefresh();
      }

      protected override void ArrangeControls()
      {         
         _arrangedVisibleItems.Clear();
         if (_comparsion != null)
         {
             // Sorting compares the wrapped view-model objects, not the panel items themselves.
             _items.Sort((x, y) => _comparsion(x.ViewModelItem, y.ViewModelItem));
         }
         int index = 0;         
         foreach (TPanelItem item in _items)
         {
            if (item.Visible)
            {
               // Each visible item sits one OneStep further along, offset by 0.1, so the third
               // visible item gets X = 2 * OneStep + 0.1. Hidden items do not use up a slot.
               item.X = index * OneStep + 0.1f;
               index++;
               _arrangedVisibleItems.Add(item);
            }
            else
            {
               item.X = 0;
            }
         }
      }

      protected void ScrollToControl(TPanelItem control)
      {
         // Hidden or unknown controls are not in the arranged list, so nothing scrolls.
         if (!_arrangedVisibleItems.Contains(control))
         {
            return;
         }
         UpdateLocalBounds();
         int index = _arrangedVisibleItems.IndexOf(control);         
         MoveToIndex(index);
      }

      protected void EnsureVisible(TPanelItem control)
      {
         // For a control that is hidden or not arranged, IndexOf yields -1, and that value reaches
         // the base overload.
         int index = _arrangedVisibleItems.IndexOf(control);         
         base.EnsureVisible(index);
      }

      public override void ShowPanel(bool show)
      {
         base.ShowPanel(show);
         if (!show)
         {
             _highlightHelper.ClearAll();
         }
      }

      public virtual TutorialHighlightHelper.HighlightDescriptor Highlight(TViewModelItem item)
      {
         // The match uses ==, which for a class-constrained type parameter is reference equality;
         // the method returns null when no item wraps this object.
         TPanelItem panelItem = Items.FirstOrDefault(x => x.ViewModelItem == item);
          if (panelItem == null)
          {
              return null;
          }
          EnsureVisible(panelItem);
          return _highlightHelper.HighlightElement(panelItem);
      }

      public void ClearHighlight()
      { 
        _highlightHelper.ClearAll();
      }
   }
}
