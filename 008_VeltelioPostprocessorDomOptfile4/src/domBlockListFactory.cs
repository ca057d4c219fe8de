/*
 * Creates the blocks, lists, items, links and parameter value holders of this object model. Most
 * methods return a new object on each call. The exceptions are the comment start item, the comment
 * end item and the null item, which exist once per factory, and the null block, which is one
 * static instance shared by all factories, so a change to any of these is seen by every caller.
 * Overloads fill in missing arguments with a fresh link list and a null value holder.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using GCodeArcInfo = Veltelio.Postprocessor.Dom.Kinematics48.domTriple<double, double?,Veltelio.Postprocessor.Dom.Optfile48.domLinkList>;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  public class domBlockListFactory : domFactory<domBlockListFactory>
  {
    public domBlock CreateBlock ()
    {
      return new domBlock ();
    }

    public domBlockItemList CreateBlockItemList ()
    {
      return new domBlockItemList ();
    }

    public domBlockItemNestedCommand CreateBlockItemNestedCommand (domCommandBase a_command)
    {
      return new domBlockItemNestedCommand () { Reference = a_command };
    }

    /// <summary>
    /// Every call returns this same object, so adding it to several blocks places one shared item
    /// in each of them.
    /// </summary>
    private domBlockItemCommentStart m_blockItemCommentStart = new domBlockItemCommentStart ();

    public domBlockItemCommentStart CreateBlockItemCommentStart ()
    {
      return m_blockItemCommentStart;
    }

    private domBlockItemCommentEnd m_blockItemCommentEnd = new domBlockItemCommentEnd ();

    public domBlockItemCommentEnd CreateBlockItemCommentEnd ()
    {
      return m_blockItemCommentEnd;
    }

    /// <summary>
    /// Static, unlike the other shared instances, so one null block serves every factory instance.
    /// </summary>
    private static domBlockNull s_blockNull = new domBlockNull ();

    public domBlockNull CreateBlockNull ()
    {
      return s_blockNull;
    }

    private domBlockItemNull s_blockItemNull = new domBlockItemNull ();

    public domBlockItemNull CreateBlockItemNull ()
    {
      return s_blockItemNull;
    }

    #region createBlockItemParameter

    public domBlockItemParameter CreateBlockItemParameter (domParameterBase a_parameter, domParameterValueHolderBase a_valueHolder, domLinkList a_links)
    {
      return new domBlockItemParameter ()
      {
        Reference = a_parameter,
        ValueHolder = a_valueHolder,
        Links = a_links,
      };
    }

    public domBlockItemParameter CreateBlockItemParameter (domParameterBase a_parameter, domParameterValueHolderBase a_valueHolder)
    {
      return CreateBlockItemParameter (a_parameter, a_valueHolder, CreateLinkList ());
    }

    /// <summary>
    /// With only a parameter given, the item gets an empty link list and a new null value holder.
    /// </summary>
    public domBlockItemParameter CreateBlockItemParameter (domParameterBase a_parameter)
    {
      return CreateBlockItemParameter (a_parameter, CreateParameterValueHolderNull (), CreateLinkList ());
    }

    #endregion createBlockItemParameter

    public domBlockItemStructure CreateBlockItemStructure (domStructure a_struct)
    {
      return new domBlockItemStructure () { Reference = a_struct };
    }

    public domBlockItemTable CreateBlockItemTable (domTable a_table)
    {
      return new domBlockItemTable () { Reference = a_table };
    }

    #region createBlockItemText

    public domBlockItemText CreateBlockItemText (string a_text, domLinkList a_links)
    {
      return new domBlockItemText ()
      {
        Text = a_text,
        Links = a_links
      };
    }

    public domBlockItemText CreateBlockItemText (string a_text)
    {
      return CreateBlockItemText (a_text, CreateLinkList ());
    }

    #endregion createBlockItemText

    public domBlockList CreateBlockList ()
    {
      return new domBlockList ();
    }

    public domLink CreateLink (eSignFactor a_sign, domParameterBase a_param)
    {
      return new domLink (a_param) { Sign = a_sign };
    }

    public domLinkList CreateLinkList ()
    {
      return new domLinkList ();
    }

    public domParameterValueHolderBase CreateParameterValueHolder (eParameterValueHolderType a_type, object a_value)
    {
      // For the Parameter, Function and Expression kinds, the value is converted with as, so a
      // value of the wrong type reaches the constructor as null. Any other holder type gives a
      // null holder.
      switch (a_type)
      {
        case eParameterValueHolderType.Explicit:
          return new domParameterValueHolderExplicit (a_value);
        case eParameterValueHolderType.Parameter:
          return new domParameterValueHolderParameter (a_value as domParameterBase);
        case eParameterValueHolderType.Function:
          return new domParameterValueHolderFunction (a_value as string);
        case eParameterValueHolderType.Expression:
          return new domParameterValueHolderExpression (a_value as string);
        default:
          return CreateParameterValueHolderNull ();
      }
    }

    public domParameterValueHolderNull CreateParameterValueHolderNull ()
    {
      // Returns a new null holder on every call, unlike the shared null items.
      return new domParameterValueHolderNull ();
    }
  }
}
