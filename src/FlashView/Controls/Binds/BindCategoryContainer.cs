/*
 * Keeps one titled category block per bind category, each cloned from a hidden template, and
 * stacks the blocks vertically in ascending category Index. It listens to the view model's list
 * changes from construction on. Added binds go into their category's block, which is created on
 * first use, and removed binds are taken out of it. After every change the visible blocks are
 * restacked. Blocks are only ever added to the sorted list; an emptied block hides itself and the
 * layout skips it.
 */
namespace FlashView.Controls.Binds
{
    using System;
    using System.Collections.Generic;
    using Flash;
    using Flash.Controls;
    using ViewModel.Entities;
    using ViewModel.Models;
    using ViewModel.Utils;

    internal class BindCategoryContainer : Control
    {
        private readonly BindsViewModel _bindsViewModel;

        [Bind("item")]
        private readonly BindItemCategory _templateBindCategory = new BindItemCategory();

        /// <summary>
        /// Keyed by category but ordered and matched by the comparer, so two categories with the
        /// same Index count as one key and share the block titled by whichever arrived first.
        /// </summary>
        private readonly SortedList<BindCategory, BindItemCategory> _bindItems = new SortedList<BindCategory, BindItemCategory>(new CategoryCamparer());

        public BindCategoryContainer(BindsViewModel bindsViewModel)
        {
            this._bindsViewModel = bindsViewModel;
            // The subscription is made in the constructor and is not removed here, so the
            // container follows the view model for its whole life.
            this._bindsViewModel.ListChanged += this.OnBindsChanged;
        }

        protected override void Init()
        {
            base.Init();
            this._templateBindCategory.Visible = false;
        }

        private void OnBindsChanged(object sender, NotifiesListChangedArgs<Bind> e)
        {
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                case NotifiesListChangedType.ItemInserted:
                    foreach (var bind in e.Items)
                    {
                        this.OnBindAdded(bind);
                    }

                    break;
                case NotifiesListChangedType.ItemRemoved:
                case NotifiesListChangedType.ItemRemovedAt:
                    foreach (var bind in e.Items)
                    {
                        this.RemoveBind(bind);
                    }

                    break;
            }

            // Runs for every change type, including ones not handled above, so the layout is
            // refreshed even when no bind was added or removed.
            this.UpdateBindCategories();
        }

        private void RemoveBind(Bind item)
        {
            // A bind whose category never got a block is ignored.
            if (!this._bindItems.ContainsKey(item.Category))
            {
                return;
            }

            this._bindItems[item.Category].RemoveItem(item);
        }

        private void OnBindAdded(Bind item)
        {
            BindItemCategory category;
            // TryGetValue leaves category null when the key is missing, which is the signal to
            // create a block.
            this._bindItems.TryGetValue(item.Category, out category);
            if (category == null)
            {
                category = DisplayObject.Instantiate(this._templateBindCategory);
                this._bindItems.Add(item.Category, category);
                // The title comes from the first bind that introduces the category.
                category.SetCategoryName(item.Category.Description);
            }

            category.AddItem(item);
        }

        private void UpdateBindCategories()
        {
            // Example: with template Y 10, Offset 5 and visible blocks of height 100 and 40, the
            // blocks land at Y 10 and 115, and a hidden block between them takes no space.
            var y = this._templateBindCategory.Y;
            foreach (var bindCategory in this._bindItems.Values)
            {
                if (!bindCategory.Visible)
                {
                    continue;
                }

                bindCategory.Y = y;
                y += bindCategory.Height + this._templateBindCategory.Offset;
            }

            this.UpdateLocalBounds();
        }

        /// <summary>
        /// Height of one bind row, which BindsPannel uses as the scroll step.
        /// </summary>
        public float GetLineHeight()
        {
            return this._templateBindCategory.GetLineHeight();
        }

        private class CategoryCamparer : IComparer<BindCategory>
        {
            public int Compare(BindCategory x, BindCategory y)
            {
                return x.Index.CompareTo(y.Index);
            }
        }
    }
}
