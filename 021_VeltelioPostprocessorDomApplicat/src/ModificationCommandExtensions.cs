/*
 * Gives every eModificationCommand value a GetDescription extension that returns the text from one
 * shared enum converter built for that type.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Fundamental;

    public static class ModificationCommandExtensions
    {
        private static domEnumConverter m_converter = new domEnumConverter(typeof(eModificationCommand));

        public static string GetDescription(this eModificationCommand a_val)
        {
            return m_converter.ConvertToString(a_val);
        }
    }
}
