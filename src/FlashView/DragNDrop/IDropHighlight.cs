namespace FlashView.DragNDrop
{
    /// <summary>
    /// подсвечивает таланты, которые могут принять перетаскиваемый талант
    /// </summary>
    internal interface IDropHighlight
    {
        /// <summary>
        /// стартует подсветку
        /// </summary>
        void StartHightligh();
        
        /// <summary>
        /// останавливает подсветку
        /// </summary>
        void StopHightligh();

        /// <summary>
        /// NOT USED 
        /// </summary>
        void StartHighLightSlots();

        /// <summary>
        /// NOT USED
        /// </summary>
        void StopHighLightSlots();
    }
}
