/*
 * An invisible click area that reports each click on a chat output line as an event, carrying
 * whether it covers the channel part or the player part and its ID.
 */
using FlashView.Events;
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    internal class ChatOutputTextBack : Control
    {
        public bool IsChannelBack { private get; set; }

        public int ID { private get; set; }

        protected override void Init()
        {
            base.Init();
            Alpha = 0;
        }

        protected override void OnMouseClick(MouseEvent args)
        {
            base.OnMouseClick(args);
            DispatchEvent(new ChatOutputTextEvent(IsChannelBack, ID));
        }
    }
}
