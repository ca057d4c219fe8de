namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Настройки сохранения элемента
    /// </summary>
    public enum ePrvItemPermanent
    {
        /// <summary>
        /// Элемент создается на время эмуляции
        /// </summary>
        Off,
        /// <summary>
        /// Элемент постоянный
        /// </summary>
        Standard,
        /// <summary>
        /// Элемент фиктивный
        /// </summary>
        Fictive,
        /// <summary>
        /// Элемент подмножества
        /// </summary>
        Subset
    }
}
