/*
 * A base for panel items with a glow overlay whose alpha shows selection and hover: selection
 * raises its base alpha to 1, and hover adds 0.3 on top. On hover, the item asks subclasses to
 * fill a context menu list and dispatches it in a PanelContextEvent. On mouse out, it dispatches
 * an empty event and stops any drop highlight. AnimatedPanelItem adds the view-model object that
 * containers sort and search by.
 */
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Flash.Tweens;
using FlashView.Animations;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using CydeRa;

namespace FlashView.Controls.ContainersWidget
{
   internal abstract class NonTemplateAnimatedPanelItem : Control
   {
      private const float DURATION = 0.2f;

      private const float MAX_ALPHA = 1f;

      private const float OVER_ALPHA = 0.3f;

      /// <summary>
      /// The glow's resting alpha: 1 while selected, 0 otherwise.
      /// </summary>
      private float _alphaBase;        

      [Bind("heroPanelContainerOver")]
      private readonly Control _glow = new Control();      

      private readonly AnimationContext _selectionContext = new AnimationContext();

      protected bool _mouseOver;
      private bool _isSelected;
      private bool _isShowingGlow;
      protected readonly List<ContextMenuItem> ContextMenuList = new List<ContextMenuItem>(0);
      protected virtual void FillContextMenuList()
      {
          
      }

      protected NonTemplateAnimatedPanelItem()
      {
      }      

      public virtual PanelState PanelState { get; set; }

      public IDropHighlight OverHightlight { get; set; }

      public virtual bool IsSelected
      {
         get { return _isSelected; }
         set
         {
            if (_isSelected == value)
               return;
            _isSelected = value;
            // Updated before AnimateSelection, which reads it for both ends of the fade.
            _alphaBase = _isSelected ? 1f : 0f;
            AnimateSelection(value);            
         }
      }


      private void AnimateSelection(bool showSelect)
      {
          if (_glow == null)
          {
              CLI.Warning("Not set glow. Animation is off.");
              return;
          }
          // Skips the fade when the glow is already in the requested state.
          if (showSelect == _isShowingGlow)
              return;

          _isShowingGlow = showSelect;
          float from = showSelect ? _glow.Alpha : _alphaBase + OVER_ALPHA;
          // Selecting fades from the current alpha to 1.3. Deselecting fades from 0.3 to 0.3 if
          // the pointer is over the item, and to 0 otherwise.
          float to = showSelect ? _alphaBase + OVER_ALPHA : _mouseOver ? OVER_ALPHA : 0f;
          GeneralAnimations.Fade(_glow, DURATION, from, to, null, _selectionContext);
      }

      protected override void Init()
      {
         base.Init();
         _glow.Alpha = 0f; 
         // The glow does not take mouse input, leaving hover to the item.
         _glow.MouseEnabled = false;
         TutorialHighlightHelper.HideHighlightAnimation(this);         
      }

      protected override void OnMouseOver(MouseEvent args)
      {
          _mouseOver = true;
          float from = _alphaBase;
          // Unselected items glow from 0 to 0.3 on hover; selected ones glow from 1 to 1.3.
          float to = OVER_ALPHA + _alphaBase;          
         GeneralAnimations.Fade(_glow, DURATION, from, to, null, _selectionContext);
          FillContextMenuList();
          // Only a non-empty menu is announced.
          if (ContextMenuList.Count != 0)
          {
              DispatchEvent(new PanelContextEvent(this, ContextMenuList));
          }
            
      }

      protected override void OnMouseOut(MouseEvent args)
      {
          _mouseOver = false;
          float from = OVER_ALPHA + _alphaBase;
          float to = _alphaBase;
         GeneralAnimations.Fade(_glow, DURATION, from, to, null, _selectionContext);
          if (OverHightlight != null)
         { 
            OverHightlight.StopHightligh();
         }
          // A PanelContextEvent with a null item and a null list follows every mouse out.
          DispatchEvent(new PanelContextEvent(null, null));
      }
   }


   internal abstract class AnimatedPanelItem<TViewModelItem> : NonTemplateAnimatedPanelItem where TViewModelItem : class
   {
      protected AnimatedPanelItem()
      {
      }

      public TViewModelItem ViewModelItem { get; set; }
   }
}
