namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using System.ComponentModel;

    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// domLink wrapper class.
    /// </summary>
    [AllowMerge]
    public class domLinkWrapper : domWrapperBase
    {
        /// <summary>
        /// Underlying object.
        /// </summary>
        private domLink m_obj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domLinkWrapper(domLink a_obj)
        {
            m_obj = a_obj;
        }

        /// <summary>
        /// Gets or sets the positive flag.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Positive")]
        public bool Positive
        {
            get
            {
                return m_obj.Positive;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.LinkSign,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets whether the object is available for merging.
        /// </summary>
        /// <returns>True if the opposite optfile holds a parameter with the referenced name.</returns>
        public override bool IsMergeAvailable(domOptfile a_oppositeOptfile, IWrapper a_oppositeParent, string a_propertyName, object a_value)
        {
            // A link can be merged only if the opposite file has a parameter of the same name;
            // otherwise the copied link would point at nothing there.
            if (!a_oppositeOptfile.Parameters.ContainsName(m_obj.Reference.Name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        [ListElementIdentifier]
        public string Name
        {
            get
            {
                // Links are matched between the two files by this parameter name, not by id, since
                // ids may differ between files.
                return m_obj.Reference.Name;
            }
        }

        /// <summary>
        /// Copies the element to the given block list.
        /// </summary>
        /// <param name="a_optfile">Parent optfile.</param>
        /// <param name="a_oppositeParent">Opposit parent to be updated.</param>
        /// <param name="a_execMC">Executor of the modification commands.</param>
        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeParent, MCExecutor a_execMC)
        {
            // The opposite parent must implement ILinkable; otherwise the cast yields null and
            // reading Links throws.
            domLinkList parent = (a_oppositeParent as ILinkable).Links;

            // If a link to a parameter of this name already exists, only its positive flag is
            // updated, so no duplicate link is added. Ids may differ between files.
            if (parent.ByName.ContainsKey(m_obj.Reference.Name))
            {
                a_execMC.Invoke(
                    eModificationCommand.LinkSign,
                    parent.ByName[m_obj.Reference.Name],
                    m_obj.Positive);
            }
            else
            {
                // Otherwise a new link to the same-named parameter of the given file is added to
                // the owner of the link list, so it does not share state with this file's link.
                a_execMC.Invoke(
                    eModificationCommand.LinkAdd,
                    parent.Parent,
                    domFactory<domBlockListFactory>.Instance.CreateLink(m_obj.Positive, a_optfile.Parameters.ByName[m_obj.Reference.Name]));
            }
        }

        /// <summary>
        /// Removes the element.
        /// </summary>
        public override void Remove(params object[] a_params)
        {
            // this method ignores the given parameters
            domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.LinkRemove,
                    new object[] { m_obj.Parent.Parent, m_obj });
        }
    }
}
