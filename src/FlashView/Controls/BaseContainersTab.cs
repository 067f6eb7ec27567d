/*
 * Wraps a bound tab button that slides vertically between its design position and Y = 0. It rises
 * on hover or when checked and falls back when neither holds. The rest position is read in Init,
 * and each slide's duration is scaled to the distance left, so a slide that starts partway does
 * not take the full time. Checking the tab raises CheckedChanged with the tab's Type value;
 * unchecking it raises nothing.
 */
using System;
using FlashView.Animations;
using Flash;
using Flash.Controls;
using Flash.Tweens;
using Flash.Utils;
using FlashView.Controls.ContainersWidget;
using CydeRa;
using UnityEngine;

namespace FlashView.Controls
{
    internal class BaseContainersTab<TType,TBtnType> : Control where TBtnType : ImageSelectionButton, new()
    {
        public TType Type { get; set; }
        [Bind("bookmark_mc")]
        protected readonly TBtnType BtnTab;
        /// <summary>
        /// Rest Y of the button, captured in Init; it is 0 until then, which makes every slide use
        /// the full Duration.
        /// </summary>
        private float _startY;
        private const float Duration = 0.1f;
        private bool _isEnabled;
        /// <summary>
        /// All slides of this tab run through this one animation context.
        /// </summary>
        private AnimationContext _tabSlideContext;
	    public BaseContainersTab()
	    {
            BtnTab = new TBtnType();            
            _tabSlideContext = new AnimationContext();            
            Visible = false;
            BtnTab.CheckedChanged += (s, e) => OnCheckedChanged();            
	    }

        public event Action<TType> CheckedChanged;

        protected virtual void OnCheckedChanged()
        {
            if (Checked)
            {
                // Duration scales with the distance to 0: with _startY 20 and Y 10, the slide up
                // takes 0.1 * 10 / 20 = 0.05 s. The zero check keeps the division away from a rest
                // position of 0.
                GeneralAnimations.SlideVerticaly(BtnTab, _startY != 0f ? Duration * BtnTab.Y / _startY : Duration, BtnTab.Y, 0, null, _tabSlideContext);
            }
            else
            {
                // Same scaling toward the rest position: from Y 5 with _startY 20, the slide down
                // takes 0.1 * 15 / 20 = 0.075 s.
                GeneralAnimations.SlideVerticaly(BtnTab, _startY != 0f ? Duration * (_startY - BtnTab.Y) / _startY : Duration, BtnTab.Y, _startY, null, _tabSlideContext);
            }
            if (BtnTab.Checked)
            { 
               EventHelper.Invoke(CheckedChanged, Type);
            }

        }

        public String Image
        {
            get { return BtnTab.Image; }
            set { BtnTab.Image = value; }
        }

        protected override void Init()
        {
            base.Init();
            BtnTab.AutoCheck = false;
            // Read after base.Init so the button already holds its laid-out position.
            _startY = BtnTab.Y;
            BtnTab.MouseOver += OnTabMouseOver;
            BtnTab.MouseOut += OnTabMouseOut;            
            var downEffect = BtnTab.GetChildByName("downEffect_mc") as MovieClip;
            if (downEffect != null)
            {
               downEffect.Visible = false;
            }             
        }

        public DisplayObjectContainer GroupContainer
        {
            get { return BtnTab.GroupContainer; }
            set { BtnTab.GroupContainer = value; }
        }

        public bool Checked
        {
            get { return BtnTab.Checked; }
            set { BtnTab.Checked = value; }
        }

        


        protected void OnTabMouseOver(object sender, MouseEvent mouseEvent)
        {
            GeneralAnimations.SlideVerticaly(BtnTab, _startY != 0f ? Duration * BtnTab.Y / _startY : Duration, BtnTab.Y, 0, null, _tabSlideContext);
        }

        protected void OnTabMouseOut(object sender, MouseEvent mouseEvent)
        {
            // A checked tab stays raised when the pointer leaves.
            if(Checked)
                return;

            GeneralAnimations.SlideVerticaly(BtnTab, _startY != 0f ? Duration * (_startY - BtnTab.Y) / _startY : Duration, BtnTab.Y, _startY, null, _tabSlideContext);
        }


        public bool Enabled
        {
            get{ return _isEnabled; }
            set
            {
                _isEnabled = value;
                BtnTab.Enabled = value;
            }

        }

        public string TooltipText
        {
            get{ return BtnTab.TooltipText; }
            set{BtnTab.TooltipText = value;}
        }
	}
}
