using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
   /// <summary>
   /// Класс, описывающий команду, добавленную пользователем.
   /// </summary>
   public class domCommandUser : domCommandBase
   {
      #region Constructors/destructor

      /// <summary>
      /// Initializes an instance of the domCommandUser class.
      /// </summary>
      /// <param name="a_sId">Id.</param>
      /// <param name="a_sName">Name.</param>
      /// <param name="a_eCatId">Command group.</param>
      /// <param name="a_sHelp">Help hint.</param>
      public domCommandUser(string a_sId, string a_sName, eCommandCategory a_eCatId, string a_sHelp) :
         base (a_sId, a_sName, a_eCatId, a_sHelp)
      {
      }

      #endregion

      #region Methods
      /// <summary>
      /// Acceptes the specified Optfile visitor.
      /// </summary>
      /// <param name="a_visitor">Visitor.</param>
      public override void Accept(IOptfileVisitor a_visitor)
		{
			// If VisitStart returns false, the blocks are skipped and VisitEnd is not called, the
			// same as for built-in commands.
			if (a_visitor.VisitStart(this))
			{
				m_Blocks.Accept(a_visitor);
				a_visitor.VisitEnd(this);
			}
		}
      #endregion

      #region Properties

      /// <summary>
      /// Признак команды, добавленной пользователем.
      /// </summary>
      public override bool IsUser
      {
         // The User set of the list selects commands by this flag.
         get { return true; }
      }

      /// <summary>
      /// Returns deep copy of this object.
      /// </summary>
      public override object Clone()
      {
         // The blocks are cloned after the base copy so that the copy and the original do not
         // share one block list.
         var c = base.Clone<domCommandUser>();
         c.Blocks = m_Blocks.Clone() as domBlockList;

         return c;
      }

      #endregion
   }
}
