/*
 * Groups the option file's top-level settings sections under one comparable root: information,
 * initialisation values, program generation, machine kinematics and format. Each section wrapper
 * is built once in the constructor, and the read-only properties return those same instances, so
 * any state held in a section wrapper persists across reads.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  /// <summary>
  /// Unlike the leaf wrappers, this class carries no AllowMerge and has no setters.
  /// </summary>
  public class domSettingsWrapper : domWrapperBase
  {
    public domSettingsWrapper(domOptfile a_optFile)
    {
      m_info = new domInformationWrapper(a_optFile.Info);
      // Initialisation is built from the parameter collection, the information section gets only
      // Info, and the last three sections receive the whole option file.
      m_initialisation = new domInitialisationWrapper(a_optFile.Parameters);
      m_programGeneration = new domProgramGenerationWrapper(a_optFile);
      m_machineKinematics = new domMachineKinematicsWrapper(a_optFile);
      m_format = new domFormatSettingsWrapper(a_optFile);
    }

    [Comparable, DisplayName("Information")]
    public domInformationWrapper Info
    {
      get { return m_info; }
    }

    [Comparable, DisplayName("Initialisation")]
    public domWrapperList <domInitialisationWrapper.domInitValueWrapper> Initialisation
    {
      get { return m_initialisation; }
    }

    [Comparable, DisplayName("Program Generation")]
    public domProgramGenerationWrapper ProgramGeneration
    {
      get { return m_programGeneration; }
    }

    [Comparable, DisplayName("Machine Kinematics")]
    public domMachineKinematicsWrapper MachineKinematics
    {
      get { return m_machineKinematics; }
    }

    [Comparable, DisplayName("Format")]
    public domFormatSettingsWrapper Format
    {
      get { return m_format; }
    }

    private domInformationWrapper m_info;
    private domInitialisationWrapper m_initialisation;
    private domProgramGenerationWrapper m_programGeneration;
    private domMachineKinematicsWrapper m_machineKinematics;
    private domFormatSettingsWrapper m_format;

  }
}
