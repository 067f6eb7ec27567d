namespace FlashView.Overtips
{
    using FlashView.Overtips.Controls;

    /// <summary>
    /// Decides when one overtip of a building is shown and fills it from the building. The
    /// controller asks each info in turn, in priority order.
    /// </summary>
    internal abstract class BaseOvertipInfo
    {
        private bool _isFading;

        protected BaseOvertipInfo(BaseOvertip overtip)
        {
            Overtip = overtip;
        }

        public BaseOvertip Overtip { get; private set; }

        /// <summary>
        /// Whether the overtip may show while an earlier overtip of the same building is shown.
        /// </summary>
        public virtual bool CanBeStacked
        {
            get { return false; }
        }

        /// <summary>
        /// Refreshes the overtip from the building; an overtip that is not valid now is left as it
        /// is.
        /// </summary>
        public virtual void UpdateOvertip()
        {
            if (IsValid())
            {
                UpdateOvertipInternal();
            }
        }

        protected abstract void UpdateOvertipInternal();

        public abstract bool IsValid();

        /// <summary>
        /// Plain overtips show only when every overtip may show.
        /// </summary>
        public virtual bool IsVisibleInMode(OvertipVisibilityMode mode)
        {
            return mode == OvertipVisibilityMode.All;
        }

        public virtual void Show()
        {
            _isFading = false;
            Overtip.Alpha = 1f;
            Overtip.Visible = true;
        }

        /// <summary>
        /// Hides at once when another overtip takes the place; otherwise the overtip fades out.
        /// </summary>
        public virtual void Hide(bool immediate)
        {
            if (!Overtip.Visible)
            {
                _isFading = false;
                return;
            }

            if (immediate)
            {
                _isFading = false;
                Overtip.Visible = false;
            }
            else if (!_isFading)
            {
                _isFading = true;
                Overtip.StartFadeOutAnimation();
            }
        }

        public void SetPosistion(float x, float y)
        {
            Overtip.WorldX = x;
            Overtip.WorldY = y;
        }
    }
}
