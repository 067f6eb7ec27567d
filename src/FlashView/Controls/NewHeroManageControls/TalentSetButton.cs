/*
 * A talent grid cell that accepts dragged talents. A drop builds a TalentSetDropContext for this
 * cell's position and hero, and a successful drop plays a one-shot effect clip that hides itself
 * on its last frame. The button also dispatches events from itself on behalf of the drop context.
 */
using Flash;
using Flash.Controls;
using FlashView.DragNDrop;
using FlashView.Events;
using ViewModel.Entities;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class TalentSetButton : TalentButton, IForceEventDispathcer
    {
        [Bind("dropEffect_mc")]
        private readonly MovieClip _dropEffect = new MovieClip();

        public TalentSetButton()
        {
            AddEventListener<DropEvent>(OnDrop);
        }

        public override Talent Talent
        {
            get { return base.Talent; }
            set
            {
                // A non-null talent immediately gets its tooltip content through a fill event;
                // setting null sends nothing.
                base.Talent = value;
                if (value != null)
                    DispatchEvent(new DynamicTooltipFillEvent(value, value.Tooltip, false));
            }
        }

        protected override void Init()
        {
            base.Init();
            _dropEffect.Visible = false;
            _dropEffect.EnterFrame += OnEnterDropEffectFrame;
        }

        private void OnDrop(DropEvent obj)
        {
            if (!DnDController.IsDragging)
                return;

            DoDrop(DnDController.DragObject);

            DnDController.EndDrag();
        }

        public bool DoDrop(DragObject obj)
        {
            // A disabled button still accepts drops unless its hero is hired.
            if (!Enabled && ActiveHero.IsHired)
                return false;

            var context = new TalentSetDropContext(TalentPosition, ActiveHero, LibraryViewModel, this);

            if (obj.DropTo(context))
            {
                _dropEffect.Visible = true;
                // Restarting at frame 1 makes repeated drops replay the whole effect;
                // OnEnterDropEffectFrame hides and stops it at the final frame.
                _dropEffect.GotoAndPlay(1);
                _dropEffect.PlayChildren();
                return true;
            }
            return false;
        }

        private void OnEnterDropEffectFrame(object sender, Event e)
        {
            if (_dropEffect.CurrentFrame == _dropEffect.TotalFrames)
            {
                _dropEffect.Visible = false;
                _dropEffect.Stop();
            }
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }
    }
}
