using System.IO;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Target of a stored machine: receives the MTD document and each dmt model under the FILE
  /// name the MTD gives it.
  /// </summary>
  public interface IKinematicsDataComposer
  {
    void SetMtd(XmlDocument a_value);
    void SetDmt(string a_sId, Stream a_value);
  }
}
