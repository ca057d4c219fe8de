using Interop.vellaTo;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary>
    /// Класс препроцессора
    /// </summary>
    public class prcProcessorTestingAppWrapper : prcProcessor
    {
        /// <summary>
        /// Предварительная обработка
        /// </summary>
        protected override void PreProcessing()
        {
            ((IPBProgramBuilderNC)m_builder).SetParameter("PM", "1.1.1111.1");
            ((IPBProgramBuilderNC)m_builder).SetParameter("CD", "01/01/01");
            ((IPBProgramBuilderNC)m_builder).SetParameter("CT", "00:00");
            ((IPBProgramBuilderNC)m_builder).SetParameter("UC", "User");
        }
    }
}
