/*
 * Keeps a log of guild investments in step with a NotifiesList, with one pooled message clone for
 * each investment. After every list change it sorts the shown messages by timestamp, stacks them
 * from the template's position and raises LogUpdated.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using UnityEngine;
using ViewModel.Entities.Guild;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
    internal class GuildInvestLogContainer : Control
    {
        public event Action LogUpdated;

        [Bind("logMessage")]
        private readonly GuildInvestLogMessage _templateMessage = new GuildInvestLogMessage();

        private ObjectPool<GuildInvestLogMessage> _messages;
        private readonly NotifiesList<GuildInvestment> _investments;

        public GuildInvestLogContainer(NotifiesList<GuildInvestment> investments)
        {
            _investments = investments;
            // Every list change is handled here; the message pool itself is created later in Init.
            _investments.ListChanged += OnListChanged;
        }

        protected override void Init()
        {
            base.Init();
            _templateMessage.Visible = false;
            _messages = new ObjectPool<GuildInvestLogMessage>(() => DisplayObject.Instantiate(_templateMessage));
        }

        private void OnListChanged(object sender, NotifiesListChangedArgs<GuildInvestment> e)
        {
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                case NotifiesListChangedType.ItemInserted:
                    // Each added or inserted investment gets its own message taken from the pool.
                    foreach (GuildInvestment item in e.Items)
                    {
                        AddMessage(item);
                    }
                    break;
                case NotifiesListChangedType.ItemRemovedAt:
                case NotifiesListChangedType.Cleared:
                    // Removal and clearing both look up each investment in e.Items and release its
                    // message.
                    foreach (GuildInvestment item in e.Items)
                    {
                        RemoveMessage(item);
                    }
                    break;
            }
            // Runs for every change type, including ones that changed nothing, so the layout and
            // LogUpdated always follow a change.
            ArrangeItems();
            EventHelper.Invoke(LogUpdated);
        }

        private void AddMessage(GuildInvestment item)
        {
            var msg = _messages.GetNew();
            msg.Visible = true;
            msg.GuildIvestment = item;
        }

        private void RemoveMessage(GuildInvestment item)
        {
            // Looks for the message that shows this investment; if there is none, nothing is
            // released.
            var msg = _messages.ActiveItems.FirstOrDefault(m => m.GuildIvestment == item);
            if (msg == null) return;
            // The message is reset to the template's position and hidden before it goes back to
            // the pool.
            msg.Y = _templateMessage.Y;
            msg.Visible = false;
            _messages.ReleaseObject(msg);
        }

        private void ArrangeItems()
        {
            // Ascending order by timestamp, so the oldest investment is at the top.
            _messages.SortActiveItems((a, b) => a.GuildIvestment.Timestamp.CompareTo(b.GuildIvestment.Timestamp));
            float y = _templateMessage.Y;
            foreach (GuildInvestLogMessage message in _messages.ActiveItems)
            {
                message.Y = y;
                // Each message is placed below the previous one by its own height, because message
                // heights can differ.
                y += message.Height;
            }
            UpdateLocalBounds();
        }
    }
}
