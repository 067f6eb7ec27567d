namespace FlashView.Controls.Bath
{
    using System;

    using Flash;
    using Flash.Controls;

    using FlashView.Utils;
    using FlashView.ViewEntities;

    using UnityEngine;

    using ViewModel.Utils;

    /// <summary>
    /// The price of a cycle in one resource, with a button that raises the cycle to the most the
    /// lord can afford. The price shows red while the cycle cannot be started.
    /// </summary>
    internal class MultiPriceControl : Control
    {
        [Bind("res_mc")]
        private readonly ResourceIcon _resIcon = new ResourceIcon();

        [Bind("value_txt")]
        private readonly TextField _txtValue = new TextField();

        [Bind("max_btn")]
        private readonly Button _btnMaximize = new Button();

        private Color _enabledColor;

        /// <summary>
        /// True while the pointer is over the maximize button, false when it leaves.
        /// </summary>
        public event Action<bool> MouseOverMaximizeButton;

        public event Action Maximized;

        /// <summary>
        /// Whether the maximize button is offered; it is never offered while the cycle works.
        /// </summary>
        public bool CanMaximize { get; set; }

        protected override void Init()
        {
            base.Init();
            _enabledColor = _txtValue.TextColor;
            _btnMaximize.Visible = false;
            _btnMaximize.Click += (s, e) => EventHelper.Invoke(Maximized);
            _btnMaximize.MouseOver += (s, e) => EventHelper.Invoke(MouseOverMaximizeButton, true);
            _btnMaximize.MouseOut += (s, e) => EventHelper.Invoke(MouseOverMaximizeButton, false);
        }

        public void SetPrice(int count, ResourceIconType iconType, bool startEnabled, bool isWorking)
        {
            _resIcon.SwitchToResource(iconType);
            _txtValue.Text = FormattingUtils.GetCostFormattedText(count);
            _txtValue.TextColor = startEnabled || isWorking ? _enabledColor : Color.red;
            _btnMaximize.Visible = CanMaximize && !isWorking;
            _btnMaximize.Enabled = startEnabled;
        }
    }
}
