using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary>
    /// Processor as the application drives it
    /// </summary>
    public interface IPMPostProcessorInternal
    {
        /// <summary> Warning level of the NC builder (0..4) </summary>
        int WarningLevel { get; set; }

        /// <summary> Access to the XML of the option file </summary>
        eAccessToXml XmlAccess { get; set; }

        /// <summary> What the run makes </summary>
        ePostProcessingMode PostProcessingMode { get; set; }

        /// <summary> Path of the option file </summary>
        string OptionFile { get; set; }

        /// <summary> Option file object already loaded (takes the place of OptionFile) </summary>
        domOptfile OptfileObject { get; set; }

        /// <summary> Option file object of the last run </summary>
        domOptfile OptfileProcessing { get; }

        /// <summary> CLDATA file </summary>
        string SourceFile { get; set; }

        /// <summary> Output file or folder; after a run, the output file </summary>
        string OutputFile { get; set; }

        /// <summary> Template of output file names </summary>
        string OutputNameTemplate { get; set; }

        /// <summary> Writes CLDATA record information into the output </summary>
        bool OutputCldataRecordInfo { get; set; }

        /// <summary> Sets a parameter of the NC builder </summary>
        void SetParameter(string a_sId, object a_value);

        /// <summary> Runs the processing </summary>
        void Process(object a_callback);

        /// <summary> Stops the processing </summary>
        void Terminate(int a_iTimeout);

        /// <summary> Waits until the processing is finished </summary>
        bool Wait(int a_iTimeout);
    }
}
