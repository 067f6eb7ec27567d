namespace Flash.Controls
{
    /// <summary>
    /// Указывает, как расположить источник тултипа относительно его содержимого
    /// </summary>
    public enum TooltipPosition
    {
        /// <summary>
        /// Как обычный тултип, следующий за курсором мыши
        /// </summary>
        Default,

        /// <summary>
        /// Placements other than Default; Default, value 0, is what an unset field holds.
        /// </summary>
        CentrateHorisontal,
        CentrateVerticle,
        DownCenterTooltip,
    }
}
