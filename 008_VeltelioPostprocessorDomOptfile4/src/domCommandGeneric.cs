using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
   /// <summary>
   /// Встроенная команда ПП.
   /// </summary>
   public class domCommandGeneric : domCommandBase
   {
      #region Field
      /// <summary>
      /// The default of Int32.MaxValue would sort a command with no index after all others, but the
      /// constructor always overwrites it.
      /// </summary>
      private int       m_Index  = Int32.MaxValue;
      #endregion

      #region Constructors/destructor

      /// <summary>
      /// Initializes an instance of the domCommandGeneric class.
      /// </summary>
      /// <param name="a_sId">Id.</param>
      /// <param name="a_sName">Name.</param>
      /// <param name="a_eCatId">Command group.</param>
      /// <param name="a_sHelp">Help hint.</param>
      /// <param name="a_iIndex">Position in list.</param>
      public domCommandGeneric(string a_sId, string a_sName, eCommandCategory a_eCatId, string a_sHelp, int a_iIndex) :
         base(a_sId, a_sName, a_eCatId, a_sHelp)
      {
         m_Index = a_iIndex;
      }

      #endregion

      #region Methods
      /// <summary>
      /// Acceptes the specified Optfile visitor.
      /// </summary>
      /// <param name="a_visitor">Visitor.</param>
      public override void Accept(IOptfileVisitor a_visitor)
      {
         // If VisitStart returns false, the blocks are skipped and VisitEnd is not called.
         if (a_visitor.VisitStart(this))
         {
            m_Blocks.Accept(a_visitor);
            a_visitor.VisitEnd(this);
         }
      }

      /// <summary>
      /// Does item with specified ID exist?
      /// </summary>
      /// <param name="a_itemId">Item ID.</param>
      /// <returns><b>true</b> if item exists, othervise <b>false</b>.</returns>
      public bool ItemExists(string a_itemId)
      {
         // Always returns false, whatever ID is passed in.
         return false;
      }
      #endregion

      #region Properties

      /// <summary>
      /// Возвращает признак встроенной команды.
      /// </summary>
      public override bool IsGeneric
      {
         // This is the built-in counterpart of IsUser; the list's Generic set selects commands by
         // !IsUser, not by this flag.
         get { return true; }
      }

      /// <summary>
      /// Returns deep copy of this object.
      /// </summary>
      public override object Clone()
      {
         // The base clone gives a copy of the command, and the blocks are cloned separately on the
         // next line so that the copy and the original do not share one block list.
         var c = base.Clone<domCommandGeneric>();
         // The "as" cast yields null if the clone is not a domBlockList.
         c.Blocks = m_Blocks.Clone() as domBlockList;

         return c;
      }

      /// <summary>
      /// Gets index.
      /// </summary>
      public int Index
      {
         // Gives the sort position set in the factory, from 1 to 76 for the standard commands.
         get { return m_Index; }
      }

      #endregion
   }
}
