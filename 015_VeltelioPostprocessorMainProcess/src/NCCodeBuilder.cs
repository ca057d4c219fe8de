namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary>
    /// Разрешаемые свойства объекта чтения CLDATA.
    /// </summary>
    public enum eCldataReaderProperty : uint
    {
        /// <summary>
        /// "OutputCldataRecordInfo".
        /// </summary>
        OutputCldataRecordInfo = 1,
    }

    /// <summary>
    /// Разрешаемые объекты.
    /// </summary>
    public enum ePreviewBuilderObject : uint
    {
        /// <summary>
        /// "LicenceInfo".
        /// </summary>
        LicenceInfo = 1,
    }
}
