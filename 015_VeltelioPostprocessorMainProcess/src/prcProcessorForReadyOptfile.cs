namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary> Processor of an option file object already loaded by the application (OptfileObject) </summary>
    public class prcProcessorForReadyOptfile : prcProcessor
    {
    }
}
