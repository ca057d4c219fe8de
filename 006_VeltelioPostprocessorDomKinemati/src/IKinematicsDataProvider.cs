using System.Collections.Generic;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Source of a stored machine: the MTD document and the dmt models it names, keyed by the
  /// FILE of their dmt_file/path.
  /// </summary>
  public interface IKinematicsDataProvider
  {
    XmlDocument GetMtd();
    Dictionary<string, uLazyWrapper<Stream>> DmtEntries { get; }
  }
}
