using System;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
   /// <summary>
   /// Список команд ПП.
   /// </summary>
   public class domCommandList : domNamedElementList<domCommandBase, domOptfile, IOptfileVisitor>
   {
      #region Constructors/destructor
      /// <summary>
      /// Initializes an instance of the domCommandList class.
      /// </summary>
      public domCommandList()
      {
      }
      #endregion

      #region Methods
      /// <summary>
      /// Acceptes the specified Optfile visitor.
      /// </summary>
      /// <param name="a_visitor">Visitor.</param>
      override public void Accept(IOptfileVisitor a_visitor)
      {
         // If VisitStart returns false, none of the commands is visited and VisitEnd is not
         // called.
         if (a_visitor.VisitStart(this))
         {
            // Commands are visited in the order of the ByName map, not in the order of their
            // Index.
            foreach (domCommandBase cmnd in m_Items.ByName.Values)
            {
               cmnd.Accept(a_visitor);
            }
            a_visitor.VisitEnd(this);
         }
      }

      /// <summary>
      /// Returns deep copy of the object.
      /// </summary>
      /// <returns>Deep copy of this object.</returns>
      public override object Clone()
      {
         // Deep copy made through the shared map-list cloner, so each command is cloned through
         // its own Clone override.
         return domCloner.CloneMapList<domCommandList, domCommandBase>(this);
      }

      /// <summary>
      /// Returns list of items, meeting specified criterion.
      /// </summary>
      /// <param name="a_criterion">Criterion for selection.</param>
      /// <returns>List of items, meeting criterion.</returns>
		public IEnumerable<domCommandBase> Find(Predicate<domCommandBase> a_criterion)
		{
			// Lazily evaluated, so the criterion runs only when the result is enumerated, and it
			// sees the list as it is at that time.
			return Find(this, a_criterion);
      }

      /// <summary>
      /// Returns items of the specified list, meeting specified criterion.
      /// </summary>
      /// <param name="a_list">List to search.</param>
      /// <param name="a_criterion">Criterion for selection.</param>
      /// <returns>List of items, meeting criterion.</returns>
      protected IEnumerable<domCommandBase> Find(IMapList<domCommandBase> a_list, Predicate<domCommandBase> a_criterion)
      {
         // The map list is read through its dictionary view, so the items come out in the
         // dictionary's value order.
         foreach (domCommandBase item in ((IDictionary<string, domCommandBase>)a_list).Values)
         {
            if (a_criterion(item))
               yield return item;
         }
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets optfile context for unique name generator.
      /// </summary>
      override public eContext Context
      {
         // This tells the unique name generator that names here belong to the command context.
         get { return eContext.Command; }
      }

      /// <summary>
      /// Returns list of commands added by user.
      /// </summary>
      public IEnumerable<domCommandBase> User
      {
         get
         {
            // User and Generic split the list by IsUser, so every command falls into exactly one
            // of the two sets.
            foreach (domCommandBase parameter in this.Find(a_parameter => a_parameter.IsUser))
               yield return parameter;
         }
      }

      /// <summary>
      /// Returns list of generic (i.e. not added by user) commands.
      /// </summary>
      public IEnumerable<domCommandBase> Generic
      {
         get
         {
            // A command that is not a user command lands in this set even if it is not a
            // domCommandGeneric.
            foreach (domCommandBase parameter in this.Find(a_command => !a_command.IsUser))
               yield return parameter;
         }
      }
      #endregion
   }
}
