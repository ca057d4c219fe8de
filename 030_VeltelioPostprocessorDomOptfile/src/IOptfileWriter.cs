using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Writes optfile.
    /// </summary>
    public interface IOptfileWriter
    {
        // string property
        string OptfileId{ get; }
        
        // string property
        string StringVersion { get; }
        
        /// <summary>
        /// Gets/sets notifier object.
        /// </summary>
        INotifier Notifier { get; set; }

        /// <summary>
        /// Creates a xml document, which has following name:
        ///  the same as the optfile, but with extension changed from .OPF to .XML
        /// XML document will be preloaded with default xml.
        /// </summary>
        /// <param name="a_optFile">source optfile</param>
        /// <returns>xml document preloaded with default xml</returns>
        XmlDocument Write( domOptfile a_optFile );

        /// <summary>
        /// It is used for partial/complete output
        /// </summary>
        /// <param name="a_optFile"></param>
        /// <param name="a_fileName"></param>
        /// <param name="a_composer"></param>
        void Write( domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer );
    
        /// <summary>
        /// IOptfileDataComposer basic creator
        /// </summary>
        /// <param name="a_optfile"></param>
        /// <returns></returns>
        IOptfileDataComposer CreateComposer( domOptfile a_optfile );
    }
}
