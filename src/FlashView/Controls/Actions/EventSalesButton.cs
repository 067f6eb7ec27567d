/*
 * A button that raises OpenBtnClick when clicked and shows a counter of new items. While the count
 * is positive it runs a cyclic animation on the button, and it stops the animation once the count
 * falls to zero or below. The _playing flag pairs each start with one end, so a second positive
 * count does not restart the animation.
 */
namespace FlashView.Controls.Actions
{
    using Flash;
    using Flash.Controls;
    using FlashView.Animations;
    using FlashView.Controls.ContainersWidget.Constructions;
    using System;
    using UnityEngine;
    using ViewModel.Models;
    using ViewModel.Utils;

    internal class EventSalesButton : Flash.Controls.Control
    {
        [Bind("counter")]
        private readonly HeroPanelLevel _count = new HeroPanelLevel();

        [Bind("sales_btn")]
        private readonly Button _btnEvents = new Button();

        private bool _playing;

        public event Action OpenBtnClick;

        protected override void Init()
        {
            base.Init();

            _btnEvents.Click += OnEventsClick;
            // The counter stays hidden and takes no mouse input until SetNewItemsCount reports a
            // positive count.
            _count.Visible = false;
            _count.MouseChildren = false;
            _count.MouseEnabled = false;
            _btnEvents.TooltipText = UILocalization.TextResources.TooltipMarketingEventWindowOpenButton;
        }

        public void SetNewItemsCount(int count)
        {
            _count.Level = count;
            _count.Visible = count > 0;

            if (count > 0 && !_playing)
            {
                _playing = true;
                CyclicAnimation.StartCyclicAnimation(_btnEvents);
            }

            if (_playing && count <= 0)
            {
                CyclicAnimation.EndCyclicAnimation(_btnEvents);
                _playing = false;
            }
        }

        private void OnEventsClick(object sender, MouseEvent e)
        {
            EventHelper.Invoke(OpenBtnClick);
        }
    }
}
