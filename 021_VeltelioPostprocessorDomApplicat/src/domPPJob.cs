using System;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.Main.Processor;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// The class corresponded to the job.
  /// </summary>
  public class domPPJob : IEquatable<domPPJob>
  {
    // Options file.
    private domOptfile m_optFile;
    // Cl-Data file.
    private domCldataFile m_clDatafile;
    // Mode.
    private Veltelio.Postprocessor.
      Main.Processor.ePostProcessingMode m_mode;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_optFile">Optfile.</param>
    /// <param name="a_clDatafile">Cl-Data file.</param>
    /// <param name="a_mode">Mode.</param>
    public domPPJob(domOptfile a_optFile, domCldataFile a_clDatafile, ePostProcessingMode a_mode)
    {
      m_optFile = a_optFile;
      m_clDatafile = a_clDatafile;
      m_mode = a_mode;
    }

    /// <summary>
    /// Optfile.
    /// </summary>
    public domOptfile OptFile
    {
      get
      {
        return m_optFile;
      }
    }

    /// <summary>
    /// Cl-Data file.
    /// </summary>
    public domCldataFile CLDatafile
    {
      get
      {
        return m_clDatafile;
      }
    }

    /// <summary>
    /// Mode.
    /// </summary>
    public ePostProcessingMode Mode
    {
      get
      {
        return m_mode;
      }
    }

    /// <summary>
    /// Is the specified object equals to current one.
    /// </summary>
    /// <param name="a_other">Other job.</param>
    /// <returns>True if both jobs refer to the same files and mode.</returns>
    public bool Equals(domPPJob a_other)
    {
      // Jobs are equal when they refer to the same file instances and the same mode; a_other must
      // not be null.
      return CLDatafile == a_other.CLDatafile && Mode == a_other.Mode && OptFile == a_other.OptFile;
    }
  }
}
