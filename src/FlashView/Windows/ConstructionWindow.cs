/*
 * Shows building plans as copies of a hidden template control laid out in a two-row grid, with
 * four buttons that move a scroll position. Collection changes from the plans view model reach
 * OnBuildingPlanListChanged, which calls AddConstruction for added items. Each call clones the
 * template, appends the copy to _constructions and re-runs ArrangeControls over the whole list.
 * The scroll buttons, wired in Init, all go through MoveForDelta: the arrow buttons move
 * _currentPosition by _step and the end buttons by _stackCount, and the result is clamped.
 */
namespace FlashView.Windows
{
    using Flash;
    using Flash.Controls;
    using System;
    using System.Collections.Generic;
    using ViewModel.Entities.BuildingPlans;
    using ViewModel.Models;
    using ViewModel.Utils;

    internal class ConstructionWindow : GameScreenWindow
    {
        [Bind("heroPanelConstuct_mc")]
        private readonly Control _templateConstruction;
        [Bind("title_back")]
        private readonly Control _titleBack;
        [Bind("listLeft_btn")]
        private readonly Button _btnScrollLeft;
        [Bind("endListLeft_btn")]
        private readonly Button _btnStackLeft;
        [Bind("listRight_btn")]
        private readonly Button _btnScrollRight;
        [Bind("endListRight_btn")]
        private readonly Button _btnStackRight;
        [Bind("title")]
        private readonly TextField _txtTitle;
        private BuildingPlansViewModel _buildingPlans;
        private List<Control> _constructions;
        /// <summary>
        /// Index of the first item in the scrolled page; MoveForDelta clamps it against zero and
        /// against _visibleItems.Count minus _stackCount.
        /// </summary>
        private int _currentPosition;
        /// <summary>
        /// Page size: how far the end buttons move, and the page width used in the upper clamp of
        /// MoveForDelta.
        /// </summary>
        private int _stackCount;
        private int _step;
        private List<Control> _visibleItems;
        /// <summary>
        /// Horizontal gap between grid columns and vertical gap between the two rows;
        /// ArrangeControls adds these to the template's width and height.
        /// </summary>
        private float xOffset;
        private float yOffset;

        public ConstructionWindow(BuildingPlansViewModel buildingPlans, LordViewModel lord)
        {
            this._constructions = new List<Control>();
            this.xOffset = 9f;
            this.yOffset = 11f;
            this._stackCount = 10;
            this._step = 2;
            this._visibleItems = new List<Control>();
            this._templateConstruction = new Control();
            this._titleBack = new Control();
            this._btnScrollLeft = new Button();
            this._btnStackLeft = new Button();
            this._btnScrollRight = new Button();
            this._btnStackRight = new Button();
            this._txtTitle = new TextField();
            this._buildingPlans = buildingPlans;
            // Subscribed in the constructor, so plan changes raised before Init already reach the
            // handler and create controls.
            this._buildingPlans.CollectionChanged += new EventHandler<OrderedCollectionChangedArgs<BuildingPlan>>(this.OnBuildingPlanListChanged);
        }

        protected override void Init()
        {
            base.Init();
            // The template stays hidden and serves only as the source that AddConstruction copies.
            this._templateConstruction.Visible = false;
            this._btnScrollLeft.Click += new EventHandler<MouseEvent>(this.OnScrollLeft);
            this._btnStackLeft.Click += new EventHandler<MouseEvent>(this.OnStackLeft);
            this._btnScrollRight.Click += new EventHandler<MouseEvent>(this.OnScrollRight);
            this._btnStackRight.Click += new EventHandler<MouseEvent>(this.OnStackRight);
        }

        private void OnScrollLeft(object sender, MouseEvent e)
        {
            this.MoveForDelta(-this._step);
        }

        private void OnScrollRight(object sender, MouseEvent e)
        {
            this.MoveForDelta(this._step);
        }

        private void OnStackLeft(object sender, MouseEvent e)
        {
            this.MoveForDelta(-this._stackCount);
        }

        private void OnStackRight(object sender, MouseEvent e)
        {
            this.MoveForDelta(this._stackCount);
        }

        /// <summary>
        /// Adds the delta, then clamps it at zero, then pulls it back so that a full page of
        /// _stackCount items ends at the last visible item. Example: with 25 visible items,
        /// position 12 plus delta 10 gives 22; 22 + 10 exceeds 25, so the position becomes 15.
        /// </summary>
        private void MoveForDelta(int step)
        {
            this._currentPosition += step;
            if (this._currentPosition < 0)
            {
                this._currentPosition = 0;
            }
            if ((this._currentPosition + this._stackCount) > this._visibleItems.Count)
            {
                this._currentPosition = this._visibleItems.Count - this._stackCount;
            }
        }

        private void AddConstruction(BuildingPlan item)
        {
            Control control = DisplayObject.Instantiate<Control>(this._templateConstruction);
            // The template is hidden in Init, so each copy is made visible explicitly.
            control.Visible = true;
            this._constructions.Add(control);
            // Re-lays out every control, not only the new one, so each addition costs one pass
            // over the list.
            this.ArrangeControls();
        }

        /// <summary>
        /// Fills the grid column by column, two items per column. The first item goes at the
        /// template's position and the second goes directly below it, after yOffset. The next
        /// column then starts xOffset plus the template width to the right. With the template at
        /// (0,0), width 100 and height 50, the positions are (0,0), (0,61), (109,0), (109,61).
        /// </summary>
        private void ArrangeControls()
        {
            float x = this._templateConstruction.X;
            float y = this._templateConstruction.Y;
            bool flag = true;
            foreach (Control control in this._constructions)
            {
                control.X = x;
                control.Y = y;
                // x advances only after the lower item of a column has been placed, while y
                // alternates between the lower row and the template's Y.
                x += flag ? 0f : (this.xOffset + this._templateConstruction.Width);
                y = (flag ? (this.yOffset + this._templateConstruction.Height) : 0f) + this._templateConstruction.Y;
                flag = !flag;
            }
        }

        private void OnBuildingPlanListChanged(object sender, OrderedCollectionChangedArgs<BuildingPlan> args)
        {
            switch (args.ChangedType)
            {
                // Add and Insert are handled alike: each item is appended to the end of
                // _constructions, so the grid order follows the order in which items arrive. Other
                // change types fall through the switch untouched.
                case OrderedCollectionChangedType.Add:
                case OrderedCollectionChangedType.Insert:
                    foreach (BuildingPlan current in args.Items)
                    {
                        this.AddConstruction(current);
                    }
                    break;

                case OrderedCollectionChangedType.Remove:
                case OrderedCollectionChangedType.RemoveFromBegin:
                    foreach (BuildingPlan current in args.Items)
                    {
                        this.RemoveConstruction(current);
                    }
                    break;
            }
        }

        private void RemoveConstruction(BuildingPlan item)
        {
        }
    }
}
