/*
 * Records one obsolete id, together with its kind of obsolescence and what replaces it. The
 * replacement can be given as an id, as an INamed object, as a parameter value holder or as a
 * function name. An optional callback can also be attached. The constructors chain: every overload
 * sets the kind and id first, and the object overload also takes its replacement id from the
 * object's Id. Clone copies the item and clones the replacement object when that object supports
 * it.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domObsoleteItem : domChild< domObsoleteItemList >, IIdentifiedRO, IIdentified, ICloneable
  {
    private string m_Id = "";
    private string m_replacementId = string.Empty;

    private eObsolescence m_type;
    internal eObsolescence Type
    {
      get { return m_type; }
      set { m_type = value; }
    }

    public string Id
    {
      get { return m_Id; }
      set { m_Id = value; }
    }
    public string ReplacementId
    {
      get { return m_replacementId; }
      set { m_replacementId = value; }
    }

    private INamed m_Object = null;
    public INamed Object
    {
      get { return m_Object; }
      set { m_Object = value; }
    }

    /// <summary>
    /// Each item gets a fresh null holder from the factory, so the property is non-null unless it
    /// is explicitly set to null.
    /// </summary>
    private domParameterValueHolderBase m_ParameterValueHolder = domFactory< domBlockListFactory >.Instance.CreateParameterValueHolderNull();
    
    public domParameterValueHolderBase ParameterValueHolder
    {
      get { return m_ParameterValueHolder; }
      set { m_ParameterValueHolder = value; }
    }

    private string m_sReplacedByFunction = string.Empty;

    public string ReplacedByFunction
    {
      get { return m_sReplacedByFunction; }
      set { m_sReplacedByFunction = value;}
    }

    public bool isFunction()
    { 
      // Treats the item as replaced by a function only when a non-empty function name has been
      // set.
      return !string.IsNullOrEmpty( m_sReplacedByFunction );
    }

    public domObsoleteItem( eObsolescence a_type, string a_id ) 
    {
      m_type = a_type;
      m_Id = a_id;
    }

    public domObsoleteItem( eObsolescence a_type, string a_id, string a_replacmentId )
      : this( a_type, a_id )
    {      
      m_replacementId = a_replacmentId;              
    }

    public domObsoleteItem( eObsolescence a_type, string a_id, INamed a_object )
      : this( a_type, a_id )
    {
      m_Object = a_object;
      // The replacement id always mirrors the object's Id at construction, so a null object throws
      // here.
      m_replacementId = a_object.Id;
    }
    public new object Clone()
    {
      domObsoleteItem copy = base.Clone< domObsoleteItem >();
      // A null object or one that is not ICloneable is shared by reference with the copy; only a
      // cloneable object is duplicated.
      if( (m_Object is ICloneable) && (m_Object != null) )
      {
        copy.m_Object = (m_Object as ICloneable).Clone() as INamed;
      }
      else
      {
        copy.m_Object = m_Object;
      }

      return copy;
    }

    public AdditionalAction Additional;

    public void InvokeAdditionalActions()
    {
      // With no delegate attached, this call does nothing.
      if ( Additional != null )
      {
        Additional();
      }
    }    
  }
}
