/*
 * Shows one portrait per quest in a QuestViewModel list, following its ListChanged events: each
 * added quest clones a hidden template portrait, the clones are stacked vertically from the
 * template's position, and they are animated in or out. A click on a portrait, or an auto-open,
 * sets the view model's active quest and dispatches an open event for QuestWindow. While
 * SilentMode is on, stacking and animations are skipped and pending add/remove animations are
 * queued. Turning SilentMode off replays the queue and offers the first portrait for auto-open.
 * Auto-open also needs AllowAutoOpen(true) to have been called.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Animations;
using FlashView.Controls.QuestControls;
using FlashView.Events;
using FlashView.Windows;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Widgets
{
  internal class QuestButtonsWidget : Widget
  {
    private const float SlideDuration = 0.3f;

    /// <summary>
    /// Live portraits in insertion order; ArrangeQuests walks the list from the end, so the newest
    /// portrait takes the template's Y and older ones follow at larger Y.
    /// </summary>
    private readonly List<QuestPortret> _items = new List<QuestPortret>();
    /// <summary>
    /// Portraits whose add or remove animation was held back by SilentMode; UpdateQuestButtons
    /// drains both lists.
    /// </summary>
    private readonly List<QuestPortret> _itemAnimateAdd = new List<QuestPortret>();
    private readonly List<QuestPortret> _itemAnimateRemove = new List<QuestPortret>();
    private readonly QuestViewModel _questViewModel;

    /// <summary>
    /// The bound template is kept hidden and is used only as the source that Instantiate clones.
    /// </summary>
    [Bind("questIcon_mc")]
    private readonly QuestPortret _questItem = new QuestPortret();
    private bool _allowAutoAccept;
    private bool _silentMode;

    public QuestButtonsWidget(QuestViewModel questViewModel)
    {
      _questViewModel = questViewModel;

      _questViewModel.ListChanged += OnListChanged;

      _questItem.Visible = false;
    }

    public bool SilentMode
    {
      get
      {
        return _silentMode;
      }

      set
      {
        _silentMode = value;

        if(!value)
          UpdateQuestButtons();
      }
    }

    /// <summary>
    /// Stores the flag and, when it is true, offers each portrait in list order; Any stops at the
    /// first one that opens, so at most one window-open event is raised per call, and the result
    /// tells whether one was.
    /// </summary>
    public bool AllowAutoOpen(bool value)
    {
      _allowAutoAccept = value;

      if(!value)
        return false;

      return _items.Any(TryAutoOpen);
    }

    /// <summary>
    /// A deferred removal plays only if the portrait is no longer in _items, and a deferred
    /// addition only if it still is, so a quest added and then removed while silent gets no add
    /// animation.
    /// </summary>
    private void UpdateQuestButtons()
    {
      foreach(var questPortret in _itemAnimateRemove)
      {
        if(_items.Contains(questPortret))
          continue;

        AnimateRemove(questPortret);
      }

      _itemAnimateRemove.Clear();

      foreach(var questPortret in _itemAnimateAdd)
      {
        if(!_items.Contains(questPortret))
          continue;

        questPortret.Visible = true;

        ArrangeQuests(true);
        AnimateAdd(questPortret);
      }

      _itemAnimateAdd.Clear();

      // The break means only the first portrait in _items is offered for auto-open.
      foreach(var questPortret in _items)
      {
        TryAutoOpen(questPortret);
        break;
      }
    }

    /// <summary>
    /// Opens the quest only when the widget is not silent, auto-accept has been allowed, the quest
    /// is marked AutoAccept, and its state is Starting.
    /// </summary>
    private bool TryAutoOpen(QuestPortret questPortret)
    {
      if(!SilentMode
        && questPortret.Quest.AutoAccept
        && _allowAutoAccept
        && questPortret.Quest.State == QuestState.Starting)
      {
        OnQuestClick(questPortret.Quest);
        return true;
      }

      return false;
    }

    private void OnListChanged(object sender, NotifiesListChangedArgs<Quest> changedArgs)
    {
      switch(changedArgs.ListChangedType)
      {
        case NotifiesListChangedType.Added:
        case NotifiesListChangedType.AddedRange:
          foreach(var item in changedArgs.Items)
            AddItem(item);
          break;
        case NotifiesListChangedType.Removed:
        case NotifiesListChangedType.RemovedRange:
          foreach(var item in changedArgs.Items)
            RemoveItem(item);
          break;
      }
    }

    private void AddItem(Quest quest)
    {
      // While silent the clone stays hidden until UpdateQuestButtons shows it.
      var questPortret = Instantiate(_questItem);
      questPortret.QuestClick += OnQuestClick;
      questPortret.Quest = quest;
      questPortret.Visible = !SilentMode;

      _items.Add(questPortret);

      // Restacking first sets the portrait's X, which AnimateAdd reads as the end point of its
      // horizontal slide.
      ArrangeQuests(true);
      AnimateAdd(questPortret);

      TryAutoOpen(questPortret);
    }

    private void OnQuestClick(Quest quest)
    {
      _questViewModel.ActiveQuest = quest;
      DispatchEvent(new WindowEvent<QuestWindow>(WindowActionType.Open));
    }

    private void RemoveItem(Quest quest)
    {
      // A quest that has no portrait is ignored. The click handler is detached before the fade, so
      // clicks on a fading portrait no longer reach OnQuestClick.
      var portret = _items.FirstOrDefault(x => x.Quest == quest);
      if(portret == null)
        return;

      portret.QuestClick -= OnQuestClick;
      _items.Remove(portret);

      AnimateRemove(portret);
    }

    private void ArrangeQuests(bool animated)
    {
      if(SilentMode)
        return;

      // Example: template Y 100, template height 40, three portraits: the newest slides to 100,
      // the next to 140, the oldest to 180.
      var top = _questItem.Y;

      for(var i = _items.Count - 1; i >= 0; --i)
      {
        var item = _items[i];

        GeneralAnimations.SlideVerticaly(item, SlideDuration, item.Y, top);
        item.X = _questItem.X;

        top += _questItem.GetHeight();
      }
    }

    protected override void OnLayout(int width, int height)
    {
      base.OnLayout(width, height);

      // Only X is forced to 0 after the base layout; Y is left to the base class.
      X = 0;
    }

    private void AnimateAdd(QuestPortret portret)
    {
      if(SilentMode)
      {
        _itemAnimateAdd.Add(portret);
        return;
      }

      portret.Visible = true;
      GeneralAnimations.FadeIn(portret, SlideDuration);

      var x = portret.X;
      var width = portret.Width;
      var height = portret.Height;

      GeneralAnimations.FadeIn(portret, SlideDuration);
      // The portrait grows from 1×1 to full size while sliding in from its horizontal centre: with
      // X 10 and width 60 it starts at X 40.
      GeneralAnimations.SlideHorizontaly(portret, SlideDuration, x + width / 2, x);
      GeneralAnimations.AnimateWidth(portret, SlideDuration, 1, width);
      GeneralAnimations.AnimateHeight(portret, SlideDuration, 1, height);
    }

    private void AnimateRemove(QuestPortret portret)
    {
      if(SilentMode)
      {
        _itemAnimateRemove.Add(portret);
        return;
      }

      // The portrait is destroyed and the rest restacked only when the fade finishes, so the gap
      // closes after the portrait has gone.
      GeneralAnimations.FadeOut(portret, SlideDuration, f =>
        {
          f.Destroy();
          ArrangeQuests(true);
        });

      var x = portret.X;
      var y = portret.Y;
      var width = portret.Width;
      var height = portret.Height;
      // Shrinks to 90% about its centre: width 60 becomes 54, and X moves right by 3 so the centre
      // stays put.
      var swidth = width * 0.9f;
      var sheight = height * 0.9f;

      GeneralAnimations.SlideHorizontaly(portret, SlideDuration, x, x + (width - swidth) / 2);
      GeneralAnimations.SlideVerticaly(portret, SlideDuration, y, y + (height - sheight) / 2);
      GeneralAnimations.AnimateWidth(portret, SlideDuration, width, swidth);
      GeneralAnimations.AnimateHeight(portret, SlideDuration, height, sheight);
    }
  }
}
