/*
 * A string-keyed bag of arbitrary objects tagged with a command id; GetValue returns default(C)
 * for a missing key and casts otherwise.
 */
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class GraphInfoList : Dictionary<string, object>
  {
    public string CommandId
    {
      get;
      set;
    }
    public C GetValue<C>(string a_id)
    {
      if (!ContainsKey(a_id))
      {
        return default(C);
      }
      return (C)this[a_id];
    }

    public GraphInfoList()
    {
    }
  }
}
