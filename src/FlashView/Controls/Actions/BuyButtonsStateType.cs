namespace FlashView.Controls.Actions
{
    /// <summary>
    /// Определяет тип покупочной кнопки
    /// </summary>
    public enum BuyButtonsStateType
    {
        /// <summary>
        /// не существует, скрыта
        /// </summary>
        None,

        /// <summary>
        /// кнопка формата "Бесплатно" или "Починить"
        /// </summary>
        SimpleButton,

        /// <summary>
        /// кнопка "Купить фигню за N ед. валюты"
        /// </summary>
        BuyButton,

        /// <summary>
        /// кнопка с несколькими подуровнями
        /// </summary>
        MultiButtons,

        /// <summary>
        /// кнопка with images
        /// </summary>
        ImageButtons,

        /// <summary>
        /// кнопка с двумя подуровнями
        /// </summary>
        TwoButtons,

        /// <summary>
        /// The ticket of a tournament is bought for silver or for gold.
        /// </summary>
        BuyTournamentTicket = TwoButtons,
    }
}
