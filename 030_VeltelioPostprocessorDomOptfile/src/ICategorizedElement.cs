/*
 * A named element that also exposes a Category, typed as object.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile {
  public interface ICategorizedElement: INamed {
    object Category {
      get;
    }
  }
}
