namespace FlashView.Overtips
{
    /// <summary>
    /// Определяет режим отображения овертипов, что определяет выбор отображаемых овертипов
    /// </summary>
    public enum OvertipVisibilityMode
    {
        /// <summary>
        /// Овертипы не отображаются
        /// </summary>
        None,

        /// <summary>
        /// Отображаются только имеющие состояние овертипов
        /// </summary>
        All,

        /// <summary>
        /// Отображаются только имеющие состояние овертипов и попавшие в область выделения либо активные
        /// </summary>
        MouseOver
    }
}
