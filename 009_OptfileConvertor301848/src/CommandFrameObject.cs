/*
 * Keeps a JScript array of command items with a description, and prunes each item's links so that
 * only keys matching the code of some non-text item in the same frame remain. Items are read by
 * late binding on that array through a JScript engine. The engine is set from outside or created
 * on first use, and it is not serialized, so it is recreated after deserialization.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

//-----------------------------------------------------------------
//CommandFrameObject
//-----------------------------------------------------------------
[Serializable()]
public class CommandFrameObject : INeedEngine {

public Object       items_list;
public Object       description;

[NonSerialized()]
private VsaEngine            engine;

//----------------------------------------------------------------
//CommandFrameObject
//Default constructor
//----------------------------------------------------------------
private void initialize() {
    items_list      = Globals.ConstructArrayLiteral(new Object[0]);
    description     = "";
}
public virtual void clear_empty_links(Object a_line_array)  {

SortedList          a_indexes;
int                 n_idx;
CommandItemObject   a_curr_item;
IDictionary         a_links;

    a_indexes = new SortedList();

    // The first pass collects the distinct codes of non-text items. The second pass removes link
    // keys outside that set from every item, text items included. Example: items with codes text,
    // G1 and G2, and links {G1, G3}, are left with {G1}.
    for (n_idx = 0; n_idx < items_length(); n_idx++)    {
      a_curr_item = item_at(n_idx);
      if (!Equality.JScriptEquals(a_curr_item.code, "text"))   {
        if (!(a_indexes.Contains(a_curr_item.code))) a_indexes.Add(a_curr_item.code,DBNull.Value);
      }
    }

    for (n_idx = 0; n_idx < items_length(); n_idx++)    {
      a_curr_item = item_at(n_idx);
      a_links = (IDictionary) a_curr_item.links;
      // The keys are copied to an ArrayList first, because removing entries while enumerating the
      // live Keys collection would invalidate the enumerator.
      foreach(Object a_link_id in new ArrayList(a_links.Keys))   {
        if (!(a_indexes.Contains(a_link_id)))
          a_links.Remove(a_link_id);
      }
    }

}
    private double items_length() {
      LateBinding a_length = new LateBinding("length");
      a_length.obj = Microsoft.JScript.Convert.ToObject(items_list, ((INeedEngine)this).GetEngine());
      return Microsoft.JScript.Convert.ToNumber(a_length.GetNonMissingValue());
    }
    private CommandItemObject item_at(int n_idx) {
      return (CommandItemObject) LateBinding.CallValue(this, items_list, new Object[] { n_idx }, false, true, ((INeedEngine)this).GetEngine());
    }
    public CommandFrameObject()      { initialize(); }
    VsaEngine INeedEngine.GetEngine() {
      if (engine == null)
        engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(CommandFrameObject).TypeHandle);
      return engine;
    }
    void INeedEngine.SetEngine(VsaEngine engine) {
      this.engine = engine;
    }
}
