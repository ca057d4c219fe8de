namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// The debug option file element.
  /// </summary>
  public abstract class dbgChild : IDebugElement
  {
    /// <summary>
    /// The parent element.
    /// </summary>
    protected dbgParentElementBase m_parentElement;

    /// <summary>
    /// Gets or sets the value which is represents debug swimlane view element position of the start of this element
    /// </summary>
    public virtual long TextStart { get; protected set; }

    /// <summary>
    /// Gets or sets the parent element.
    /// </summary>
    /// <value>
    /// The parent element.
    /// </value>
    public dbgParentElementBase ParentElement
    {
      get { return m_parentElement; }
      set { m_parentElement = value; }
    }

    /// <summary>
    /// Gets the parent command.
    /// </summary>
    /// <value>
    /// The parent command.
    /// </value>
    public virtual dbgCommand ParentCommand
    {
      get
      {
        // Starts from this element itself but steps to the parent before the first test, so a
        // command never reports itself as its own parent command.
        IDebugElement elem = this;
        do
        {
          elem = elem.ParentElement;
        }
        while (elem != null && !(elem is dbgCommand));
        // Null when the chain runs out without meeting a command, including when ParentElement is
        // null to begin with.
        return elem as dbgCommand;
      }
    }

    #region IPostOptionChild Members
    /// <summary>
    /// Accepts the specified a_visitor.
    /// </summary>
    /// <param name="a_visitor">The a_visitor.</param>
    public abstract void Accept(IDebugModelVisitor a_visitor);
    #endregion
  }
}
