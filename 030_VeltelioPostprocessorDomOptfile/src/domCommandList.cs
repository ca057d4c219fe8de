/*
 * Holds an option file's commands by name, mixing generic commands cloned from the factory
 * prototypes with user commands. GetPrototypedCommand adds a clone of a prototype the first time a
 * key is requested, so the factory's prototype objects are never placed in the list. Accept walks
 * every command between the visitor's start and end callbacks, and User and Generic split the
 * commands by IsUser. The explicit interface members give the GUI read-only access to the same
 * entries.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domCommandList 
    : domNamedElementList<domCommandBase, domOptfile, IOptfileVisitor>,
    IOptfileElementMapListRO, ICommandListRO
  {
    public domCommandList()
    {
    }
    /// <summary>
    /// Checks the factory's prototype list, not this list, so the result is true for every XML
    /// command whether or not it has been added here.
    /// </summary>
    public bool ContainsPrototype(string key)
    {
      return domFactory<domCommandFactory>.Instance.Prototypes.ContainsKey(key);
    }
    public override void Accept(IOptfileVisitor a_visitor)
    {
      if(a_visitor.VisitCommandListStart(this))
      {
        foreach(domCommandBase command in ByName.Values)
        {
          command.Accept(a_visitor);
        }
        a_visitor.VisitCommandListEnd(this);
      }
    }
    public override object Clone()
    {
      return domCloner.CloneMapList<domCommandList, domCommandBase>(this);
    }
    public IEnumerable<domCommandBase> Find(Predicate<domCommandBase> a_criterion)
    {
      return Find(this, a_criterion);
    }
    protected IEnumerable<domCommandBase> Find(IMapList<domCommandBase> a_list, Predicate<domCommandBase> a_criterion)
    {
      foreach (domCommandBase value in a_list.Values)
      {
        if (a_criterion(value))
        {
            yield return value;
        }
      }
    }
    protected override string DefaultName
    {
      get
      {
        return "User Command";
      }
    }

    public override eContext Context
    {
      get { return eContext.Command; }
    }

    /// <summary>
    /// Both filters run lazily, so they reflect the list at the time of enumeration, not at the
    /// time of the call.
    /// </summary>
    public IEnumerable<domCommandBase> User
    {
      get
      {
        foreach (domCommandBase user in Find(ByName, a_parameter => a_parameter.IsUser))
        {
          yield return user;
        }
      }
    }

    public IEnumerable<domCommandBase> Generic
    {
      get
      {
        foreach (domCommandBase user in Find(a_command => !a_command.IsUser))
        {
          yield return user;
        }
      }
    }

    /// <summary>
    /// Example: the first call for "CS" adds a clone of that prototype, and later calls return that
    /// same clone. A key with no prototype fails at the prototype lookup.
    /// </summary>
    public domCommandBase GetPrototypedCommand(string key)
    {
        if (!ContainsKey(key))
            Add(key, domFactory<domCommandFactory>.Instance.Prototypes[key].Clone() as domCommandBase);
        return this[key];
    }

        #region ICommandListRO - allows GUI access read only
    /// <summary>
    /// A null key throws at ToString before the lookup.
    /// </summary>
    object IOptfileElementMapListRO.this[string key]
    {
        get
        {
              var result = this[key.ToString()];
              return result;
        }
    }
    bool IOptfileElementMapListRO.ContainsKey(string key)
    {
      return ContainsKey(key);
    }
    int ICommandListRO.Count
    {
        get { return Count; }
    }
    ICommandRO ICommandListRO.Get(string key)
    {
        return this[key];
    }

    bool ICommandListRO.ContainsKey(string key)
    {
      return ContainsKey(key);
    }
    #endregion
  } // class domCommandList
} // namespace Veltelio.Postprocessor.Dom.Optfile
