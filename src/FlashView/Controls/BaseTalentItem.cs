/*
 * Shows one talent as a clickable icon with a glow effect and turns mouse activity into events. A
 * left click raises ClickToTalentEvent while the item is enabled. Hovering starts the glow and
 * raises the tooltip fill and visibility events when there is an icon, and level highlight events
 * when a position is set. Leaving stops the glow and reverses those events. Subclasses can change
 * the click event and the tooltip contents through the virtual hooks, and the nested KitNameMap
 * answers lookups about how many talents of one kit are present in a talent set.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using CydeRa.NameMaps;
using ViewModel.Entities;

namespace FlashView.Controls
{
    internal abstract class BaseTalentItem : Control
    {
        [Bind("icon_mc")]
        protected readonly ImageBox Icon = new ImageBox();

        [Bind("glow")]
        private readonly Control _glow = new Control();

        private Talent _talent;
        private bool _enabled = true;

        /// <summary>
        /// Setting a talent loads its image into the icon; clearing it empties the icon and stops
        /// the glow through SetTalentIcon.
        /// </summary>
        public virtual Talent Talent
        {
            get { return _talent; }
            set
            {
                _talent = value;
                if (_talent != null)
                {
                    SetTalentIcon(_talent.Image);
                }
                else
                {
                    SetTalentIcon(null);
                }
            }
        }

        /// <summary>
        /// While disabled, filters are switched on and clicks are ignored, though hovering still
        /// shows the tooltip.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                EnableFilters = !_enabled;
            }
        }

        /// <summary>
        /// Holds LevelColumn.InvalidPosition, set in Init, until assigned; while it is invalid no
        /// level highlight events are sent.
        /// </summary>
        public LevelColumn TalentPosition { get; set; }

        protected override void Init()
        {
            base.Init();
            _glow.Visible = false;
            _glow.Stop();

            TalentPosition = LevelColumn.InvalidPosition;
        }

        private void SetTalentIcon(string value)
        {
            Icon.Image = value;
            if (value == null)
            {
                _glow.Visible = false;
                _glow.Stop();
            }
        }

        protected override void OnMouseClick(MouseEvent args)
        {
            base.OnMouseClick(args);

            if (!Enabled)
                return;

            if (args.Button == MouseEvent.Buttons.Left)
                SendClickTalentEvent();
        }

        protected virtual void SendClickTalentEvent()
        {
            this.DispatchEvent(new ClickToTalentEvent(Talent, this));
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);

            ShowTalentTooltip();
            ShowTalentHighlight();
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);

            _glow.Visible = false;
            _glow.Stop();

            HideTalentTooltip();
            HideTalentHighlight();
        }

        public void ShowTalentTooltip()
        {
            // Icon.Image is null once Talent is set to null, so this check keeps the glow off and
            // keeps CreateToolTipEvent from reading an absent talent.
            if (Icon.Image != null)
            {
                _glow.Visible = true;
                _glow.GotoAndPlay(1);
                _glow.PlayChildren();

                var eventTooltip = CreateToolTipEvent();
                
                // The fill event goes out before the visibility event, so listeners receive the
                // contents before being asked to show the tooltip.
                this.DispatchEvent(eventTooltip);
                this.DispatchEvent(new VisibilityTooltipEvent(true, this));
            }
        }

        protected virtual DynamicTooltipFillEvent CreateToolTipEvent()
        {
            return new DynamicTooltipFillEvent(Talent, Talent.Tooltip, true);
        }

        public void HideTalentTooltip()
        {
            this.DispatchEvent(new VisibilityTooltipEvent(false, this));
        }

        public void ShowTalentHighlight()
        {
            if (TalentPosition != LevelColumn.InvalidPosition)
            {
                this.DispatchEvent(new TalentLevelTooltipEvent(true, TalentPosition.Level));
            }
        }

        public void HideTalentHighlight()
        {
            if (TalentPosition != LevelColumn.InvalidPosition)
            {
                this.DispatchEvent(new TalentLevelTooltipEvent(false, TalentPosition.Level));
            }
        }

        /// <summary>
        /// Name map for one talent kit: it counts the talents in the set that belong to the kit and
        /// answers kitIsComplete and activatedInKit; any other name gives null.
        /// </summary>
        protected class KitNameMap : INameMap
        {
            private readonly ViewTalentSet _talentSet;
            private readonly TalentsKit _kit;
            /// <summary>
            /// Any negative value means not yet counted; the first read of Count scans the set and
            /// caches the result, so later changes to the set are not seen by this instance.
            /// </summary>
            private int _count = -100500;

            public KitNameMap(ViewTalentSet talentSet, TalentsKit kit)
            {
                _talentSet = talentSet;
                _kit = kit;
            }

            int Count
            {
                get
                {
                    if (_count < 0)
                    {
                        _count = 0;
                        // Scans a fixed 6 by 6 grid of talent positions, skipping empty cells.
                        for (var i = 0; i < 6; ++i)
                            for (var j = 0; j < 6; ++j)
                            {
                                var t = _talentSet.GetTalent(i, j);
                                if (t != null && t.TalentsKit == _kit)
                                    ++_count;
                            }
                    }
                    return _count;
                }
            }

            public object GetValue(string name, params INameMap[] context)
            {
                // Example: a kit of Size 3 with two of its talents in the set gives kitIsComplete
                // false and activatedInKit 2.
                if (name == "kitIsComplete")
                    return Count == _kit.Size;
                if (name == "activatedInKit")
                    return Count;
                return null;
            }
        }
    }
}
