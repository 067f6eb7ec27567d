/*
 * A chat channel tab whose Type is the channel ID. It can blink for new messages when its channel
 * allows it, and it stops blinking once checked.
 */
using System;
using System.Linq.Expressions;
using Flash;
using Flash.Tweens;
using ViewModel.Entities;

namespace FlashView.Controls
{
    internal class ChatBarTab : BaseContainersTab<int,ChatTabSelectionButton>
    {
        private bool _isBlinkingOnMessage; 
        public ChatBarTab():base()
        {
        }

        public void SetChannelDescription(ChannelDescription channelDescription)
        {
            TooltipText = channelDescription.ChannelName;
            Image = channelDescription.ChannelIcon;
            Type = channelDescription.ChannelID;
            Image = channelDescription.ChannelIcon;
            _isBlinkingOnMessage = channelDescription.BlinkOnMessage;
        }

        public void ShowBlinking()
        {
            // There is no blinking on a tab that is already checked, or for channels with
            // BlinkOnMessage off.
            if(BtnTab.Checked || !_isBlinkingOnMessage)
                return;

            BtnTab.ShowBlinking();
        }

        protected override void OnCheckedChanged()
        {
        	base.OnCheckedChanged();
            // Checking the tab ends any blinking started by ShowBlinking.
            if (BtnTab.Checked)
            {
                BtnTab.HideBlinking();
            }
        }

        public float GetTabWidth()
        {
           return BtnTab.MouseBounds.width;
        }
    }
}
