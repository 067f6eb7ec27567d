/*
 * Holds the rows of one bind category under a title, taking BindItem rows from a pool whose
 * factory clones a hidden template row. Adding or removing a bind restacks the visible rows from
 * the template's position. The block hides itself when no row is visible, and
 * BindCategoryContainer relies on that to skip it.
 */
namespace FlashView.Controls.Binds
{
    using Flash;
    using Flash.Controls;
    using ViewModel.Entities;
    using ViewModel.Utils;

    internal class BindItemCategory : Control
    {
        private ObjectPool<BindItem> _bindItems;

        [Bind("title")]
        private readonly TextField _txtTitle = new TextField();

        [Bind("shortcutsLine")]
        private readonly BindItem _templateItem = new BindItem();
        /// <summary>
        /// Gap that BindCategoryContainer puts after this block; Init takes it from the title's Y.
        /// </summary>
        public float Offset { get; private set; }

        protected override void Init()
        {
            base.Init();
            // The pool factory clones the template, so every row inherits its layout.
            this._bindItems = new ObjectPool<BindItem>(() => DisplayObject.Instantiate(this._templateItem));
            this._templateItem.Visible = false;
            this.Offset = this._txtTitle.Y;
        }

        public void AddItem(Bind bind)
        {
            var item = this._bindItems.GetNew();
            item.Bind = bind;
            this.UpdateItemsPosition();
        }

        public void RemoveItem(Bind bind)
        {
            foreach (var item in this._bindItems.ActiveItems)
            {
                // Matched by reference. The loop breaks right after the release, so only the first
                // match is removed and enumeration does not continue over the changed pool; its Y
                // is reset to the template's before release.
                if (ReferenceEquals(item.Bind, bind))
                {
                    item.Y = this._templateItem.Y;
                    item.Visible = false;
                    this._bindItems.ReleaseObject(item);
                    break;
                }
            }

            this.UpdateItemsPosition();
        }

        private void UpdateItemsPosition()
        {
            // Rows hidden because their Bind is not visible take no space. Example: template Y 30
            // and Height 20 put three visible rows at 30, 50 and 70.
            var y = this._templateItem.Y;
            var isAnyVisible = false;
            foreach (var bindItem in this._bindItems.ActiveItems)
            {
                if (!bindItem.Visible)
                {
                    continue;
                }

                isAnyVisible = true;
                bindItem.Y = y;
                y += this._templateItem.Height;
            }

            this.Visible = isAnyVisible;
            this.UpdateLocalBounds();
        }

        public float GetLineHeight()
        {
            return this._templateItem.Height;
        }

        public void SetCategoryName(string categoryName)
        {
            this._txtTitle.Text = categoryName;
        }
    }
}
