/*
 * Contract for objects that expose an optfile item as browsable properties through
 * ICustomTypeDescriptor. Implementations can copy, remove or merge values against the opposite
 * side of a comparison. Copy receives an MCExecutor to issue a modification command with its
 * parameters.
 */
using System.ComponentModel;
using System.Reflection;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  public delegate void MCExecutor(eModificationCommand a_mcId, params object[] parameters);
  public interface IWrapper:ICustomTypeDescriptor
  {
    domOptfile Optfile { get; set; }
    IModificationManager Modifier { get; set; }
    object WrappedObject { get; }

    bool ContainsProperty(PropertyInfo a_property);
    void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC);
    void Remove(params object[] a_params);
    bool IsMergeAvailable(domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value);
  }
}
