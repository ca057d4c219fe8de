/*
 * Builds one undoable paste of the clipboard's contents into an optfile. Setting Parameters does
 * not change the optfile directly: it clears and refills the inherited m_mcSequence with cloned
 * add, assign, remove-range and insert-range commands. Init must run first, because it resolves
 * the ten prototype commands that the Paste helpers clone. Each clipboard category has its own
 * Paste method, which queues one of three commands: an add when the optfile lacks the element's
 * id, an overwrite through a shared static assign command that keeps a snapshot for restoring, or
 * a fresh-id copy of the clipboard's primary element when pasting back into the same optfile.
 * Before anything is queued, UpdateReferences rebinds block items, columns and value holders to
 * the optfile's own instances and drops those it cannot resolve. Unexecute wraps the base undo in
 * Undo and Redo notifications sent to the optfile's notifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    ///     This modification command pastes the clipboard
    ///     items into the optfile.
    /// </summary>
    public class domMCPasteItems : domMCCompoundBase
    {
        #region Constructors
        /// <summary>
        ///     Creates the <see cref="domMCPasteItems" /> instance.
        /// </summary>
        /// <param name="a_id">
        ///     Identifier of this command within
        ///     <see cref="IModificationManager">manager</see>.
        /// </param>
        /// <param name="a_commandNames">
        ///     The modification command names.
        /// </param>
        public domMCPasteItems(string a_id, params string[] a_commandNames)
            : base(a_id)
        {
            // The names are stored without being resolved. Init looks them up by position, so at
            // least ten must be given; see Init for their order.
            m_commandNames = a_commandNames;
        }
        #endregion Constructors

        #region Variables
        /// <summary>
        /// Shared prototypes, built once by the static constructor. Every use in this class works
        /// on a Clone of them, and the clone then gets its own Parameters.
        /// </summary>
        protected static IModificationCommand s_mcAssignFormat;
        protected static IModificationCommand s_mcAssignParameter;
        protected static IModificationCommand s_mcAssignTable;
        protected static IModificationCommand s_mcAssignStructure;
        protected static IModificationCommand s_mcAssignCommand;
        protected static IModificationCommand s_mcAssignText;
        protected static IModificationCommand s_mcAssignHelpDocument;
        protected static IModificationCommand s_mcAssignHelpImage;

        /// <summary>
        /// Prototype names passed to the constructor, read by Init at indices 0 to 9.
        /// </summary>
        protected string[] m_commandNames;
        /// <summary>
        /// Add and range prototypes resolved from the manager in Init. They stay null until Init
        /// has run, so they must not be used before then.
        /// </summary>
        protected IModificationCommand m_mcAddFormat;
        protected IModificationCommand m_mcAddParameter;
        protected IModificationCommand m_mcAddTable;
        protected IModificationCommand m_mcAddText;
        protected IModificationCommand m_mcAddHelpDocument;
        protected IModificationCommand m_mcAddHelpImage;
        protected IModificationCommand m_mcAddStructure;
        protected IModificationCommand m_mcAddCommand;
        protected IModificationCommand m_mcRemoveRange;
        protected IModificationCommand m_mcInsertRange;
        /// <summary>
        /// Taken from the optfile each time Parameters is set and read only by Unexecute. It stays
        /// null if Parameters has never been set.
        /// </summary>
        private INotifier m_notifier;
        #endregion Variables

        /// <summary>
        /// Setting this rebuilds the whole command. It clears the sequence and queues new commands
        /// from value, which holds the optfile at index 0 and the clipboard at index 1. A target
        /// aggregator at index 2 and a block item range at index 3 are optional. Only a count of
        /// exactly 4 enables the remove and insert steps; any other count pastes just the
        /// clipboard's elements into the optfile's lists.
        /// </summary>
        public override IList Parameters
        {
            set
            {
                //parameters
                m_mcSequence.Clear();
                // Index 0 and index 1 must hold an optfile and a clipboard, because both are read
                // right below.
                domOptfile optfile = value[0] as domOptfile;
                domClipboard clipboard = value[1] as domClipboard;
                m_notifier = optfile.NotificationManager;
                IBlockAggregator oParent1 = null;
                domBlockItemRange oRange1 = domBlockItemRange.Empty;

                if (value.Count == 4)
                {
                    oParent1 = value[2] as IBlockAggregator;
                    oRange1 = (domBlockItemRange)value[3];
                }
                // Block list items are rebound before any command is queued. This way the final
                // insert step inserts items that already point at the optfile's own parameters,
                // tables, structures, texts and commands. Items whose target cannot be resolved
                // are removed from the clipboard's list itself.
                UpdateReferences(optfile, clipboard.BlockList.Items);
                //clear range if required
                if (value.Count == 4 && oRange1.Length > 1)
                {
                    // The removal is queued ahead of every element command, and the insert is
                    // queued last. A range of Length 0 or 1 queues no removal. For example, Start
                    // 5 with Length 3 queues removal of that range and then insertion at 5, while
                    // Length 1 only queues the insertion at 5.
                    IModificationCommand oMod = m_mcRemoveRange.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oParent1, oRange1 };
                    m_mcSequence.Add(oMod);
                }
                //create missing formats
                PasteFormats(optfile, clipboard.Formats, clipboard);
                //create missing parameters
                PasteParameters(optfile, clipboard.Parameters, clipboard);
                //create missing tables
                PasteTables(optfile, clipboard.Tables, clipboard);
                //create missing text
                PasteText(optfile, clipboard.Texts, clipboard);
                //create missing help Document
                PasteHelpDocument(optfile, clipboard.HelpDocuments, clipboard);
                //create missing help Image
                PasteHelpImage(optfile, clipboard.HelpImages, clipboard);
                //create missing structures
                PasteStructure(optfile, clipboard.Structures, clipboard);
                //create missing commands
                PasteCommand(optfile, clipboard.Commands, clipboard);
                //insert block list items if required
                if (value.Count == 4)
                {
                    // Queued last, after all add, assign and clone commands. The insert position
                    // is the start of the original range, the same index where the removal began.
                    IModificationCommand oMod = m_mcInsertRange.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oParent1, clipboard.BlockList.Items, oRange1.Start };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        /// <summary>
        ///     Clone item.
        /// </summary>
        /// <param name="a_clipboard">
        ///     The source clipboard.
        /// </param>
        /// <param name="a_optfile">
        ///     The current optfile.
        /// </param>
        private void CloneItem(domClipboard a_clipboard, domOptfile a_optfile)
        {

            // Duplicates the clipboard's primary element as a new element of the optfile. The case
            // is picked from a_clipboard.Format, not from the list the caller was walking.
            IModificationCommand oModCmd = null;
            INamed oCopy = null;
            domScript oScript = null;
            switch (a_clipboard.Format)
            {
                case eClipboardFormat.Command:
                    oModCmd = m_mcAddCommand.Clone() as IModificationCommand;
                    domCommandBase oSource0 = a_clipboard.GetPrimaryElement<domCommandBase>();
                    // Each case builds a blank element with a fresh domGuid and a name not yet
                    // used in the matching optfile list, then copies the source's content into it
                    // with Assign.
                    oCopy = domFactory<domCommandFactory>.Instance.CreateCommandUser(domGuid.Create(), this.GetNameForClone(a_optfile.Commands.ByName.Keys, oSource0.Name));
                    (oCopy as domCommandBase).Assign(oSource0);
                    // Only command and parameter copies carry the optfile's script; every other
                    // case leaves oScript null in the add command's parameters.
                    oScript = a_optfile.Script;
                    break;
                case eClipboardFormat.Format:
                    oModCmd = m_mcAddFormat.Clone() as IModificationCommand;
                    domFormat oSource1 = a_clipboard.GetPrimaryElement<domFormat>();
                    oCopy = domFactory<domFormatFactory>.Instance.CreateFormat(this.GetNameForClone(a_optfile.Formats.ByName.Keys, oSource1.Name));
                    (oCopy as domFormat).Assign(oSource1);
                    break;
                case eClipboardFormat.Parameter:
                    oModCmd = m_mcAddParameter.Clone() as IModificationCommand;
                    domParameterBase oSource2 = a_clipboard.GetPrimaryElement<domParameterBase>();
                    oCopy = domFactory<domParameterFactory>.Instance.CreateParameterUser(domGuid.Create(), this.GetNameForClone(a_optfile.Parameters.ByName.Keys, oSource2.Name), oSource2.ValueType, oSource2.Units);
                    (oCopy as domParameterBase).Assign(oSource2);
                    oScript = a_optfile.Script;
                    break;
                case eClipboardFormat.Structure:
                    oModCmd = m_mcAddStructure.Clone() as IModificationCommand;
                    domStructure oSource3 = a_clipboard.GetPrimaryElement<domStructure>();
                    oCopy = domFactory<domStructureFactory>.Instance.CreateStructure(domGuid.Create(), this.GetNameForClone(a_optfile.Structures.ByName.Keys, oSource3.Name));
                    (oCopy as domStructure).Assign(oSource3);
                    break;
                case eClipboardFormat.Table:
                    oModCmd = m_mcAddTable.Clone() as IModificationCommand;
                    domTable oSource4 = a_clipboard.GetPrimaryElement<domTable>();
                    oCopy = domFactory<domTableFactory>.Instance.CreateTable(domGuid.Create(), this.GetNameForClone(a_optfile.Tables.ByName.Keys, oSource4.Name), oSource4.Type);
                    (oCopy as domTable).Assign(oSource4);
                    break;
                case eClipboardFormat.NestedText:
                    oModCmd = m_mcAddText.Clone() as IModificationCommand;
                    domText oSource5 = a_clipboard.GetPrimaryElement<domText>();
                    oCopy = domFactory<domTextFactory>.Instance.CreateText(domGuid.Create(), this.GetNameForClone(a_optfile.Texts.ByName.Keys, oSource5.Name));
                    (oCopy as domText).Assign(oSource5);
                    break;
                case eClipboardFormat.HelpDocument:
                    oModCmd = m_mcAddHelpDocument.Clone() as IModificationCommand;
                    domHelpDocument oSource6 = a_clipboard.GetPrimaryElement<domHelpDocument>();
                    oCopy = domFactory<domHelpDocumentFactory>.Instance.CreateHelpDocument(domGuid.Create(), this.GetNameForClone(a_optfile.HelpDocuments.ByName.Keys, oSource6.Name));
                    (oCopy as domHelpDocument).Assign(oSource6);
                    break;
                case eClipboardFormat.HelpImage:
                    oModCmd = m_mcAddHelpImage.Clone() as IModificationCommand;
                    domHelpImage oSource7 = a_clipboard.GetPrimaryElement<domHelpImage>();
                    oCopy = domFactory<domHelpImageFactory>.Instance.CreateHelpImage(domGuid.Create(), this.GetNameForClone(a_optfile.HelpImages.ByName.Keys, oSource7.Name));
                    (oCopy as domHelpImage).Assign(oSource7);
                    break;
            }
            // Each add command queued here receives the pair copy and script. This matches the
            // shape PasteParameters and PasteCommand use, while the other Paste methods pass the
            // element alone.
            oModCmd.Parameters = new object[] { oCopy, oScript };
            m_mcSequence.Add(oModCmd);
        }

        /// <summary>
        /// Returns a name that is not in a_list. The source name is used if it is free; otherwise "
        /// Copy" is appended, then " Copy1", " Copy2" and so on. For example, with "Drill" and
        /// "Drill Copy" both taken, the first loop pass tests "Drill Copy1" and returns it if that
        /// is free.
        /// </summary>
        private string GetNameForClone(ICollection<string> a_list, string a_sSourceName)
        {
            if (!a_list.Contains(a_sSourceName))
            {
                return a_sSourceName;
            }
            string oName = a_sSourceName + " Copy";
            string oNewName = oName;
            Int32 oId = 0;
            // oId starts at 0 but is incremented before use, so no "Copy0" suffix is ever
            // produced. The loop ends at the first free name.
            while (a_list.Contains(oNewName))
            {
                oId++;
                oNewName = oName + oId.ToString();
            }
            return oNewName;
        }

        /// <summary>
        /// Each clipboard format gets one of three outcomes. An id unknown to the optfile queues an
        /// add. A known id queues a clone if the clipboard came from this optfile and the id is its
        /// primary element. Any other known id queues an overwrite of the existing format. The
        /// other Paste methods follow the same pattern.
        /// </summary>
        private void PasteFormats(domOptfile a_optfile, domFormatList a_list, domClipboard a_clipboard)
        {
            foreach (domFormat oFormat in a_list.Values)
            {
                if (a_optfile.Formats.ContainsKey(oFormat.Id))
                {
                    // Equal guids mean the clipboard was filled from this very optfile, so an
                    // assign would copy the primary element onto itself. Cloning creates a
                    // separate element instead.
                    if (a_optfile.Guid == a_clipboard.Guid && oFormat.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignFormat.Clone() as IModificationCommand;
                        // The parameters are the list, a snapshot and the clipboard element. The
                        // snapshot is a Clone of the current format, taken now while the sequence
                        // is built. FormatAssign copies the clipboard version in, and
                        // FormatAssignRedo writes the snapshot back; both locate the target by the
                        // snapshot's Id.
                        oMod.Parameters = new object[] { a_optfile.Formats, a_optfile.Formats[oFormat.Id].Clone(), oFormat };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    // The clipboard's own format object is handed to the add command.
                    IModificationCommand oMod = m_mcAddFormat.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oFormat };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        private void PasteParameters(domOptfile a_optfile, domParameterList a_list, domClipboard a_clipboard)
        {
            foreach (domParameterBase oParam in a_list.Values)
            {
                //set formats
                if (a_optfile.Formats.ContainsName(oParam.Format.Name))
                {
                    // If the optfile already has a format with the same name, the parameter is
                    // rebound to that format instead of keeping the clipboard's format object.
                    // This changes the clipboard parameter in place. Note that the match here is
                    // by name, whereas PasteFormats matches by id.
                    oParam.Format = (a_optfile.Formats.ByName)[oParam.Format.Name];
                }
                //add non-existing parameters
                if (a_optfile.Parameters.ContainsKey(oParam.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && oParam.Id == a_clipboard.PrimaryElementId)
                    {
                        CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignParameter.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.Parameters, a_optfile.Parameters[oParam.Id].Clone(), oParam };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand oMod = m_mcAddParameter.Clone() as IModificationCommand;
                    // Parameter adds also get the optfile's script, as command adds do in
                    // PasteCommand.
                    oMod.Parameters = new object[] { oParam, a_optfile.Script };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        private void PasteTables(domOptfile a_optfile, domTableList a_list, domClipboard a_clipboard)
        {
            // Column references are resolved first, so the table that is then added, assigned or
            // cloned keeps only columns whose parameter could be resolved. The others are removed
            // from oTable.Columns.
            foreach (domTable oTable in a_list.Values)
            {
                // check columns
                UpdateReferences(a_optfile, oTable.Columns);
                //add non-existing tables
                if (a_optfile.Tables.ContainsKey(oTable.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && oTable.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignTable.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.Tables, a_optfile.Tables[oTable.Id].Clone(), oTable };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand oMod = m_mcAddTable.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oTable };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        private void PasteStructure(domOptfile a_optfile, domStructureList a_list, domClipboard a_clipboard)
        {
            // Structure items go through the same rebinding, which drops items whose reference
            // cannot be resolved before the add, assign or clone choice.
            foreach (domStructure oStructure in a_list.Values)
            {
                //check items
                UpdateReferences(a_optfile, oStructure.Items);
                //add non-existing structures
                if (a_optfile.Structures.ContainsKey(oStructure.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && oStructure.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignStructure.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.Structures, a_optfile.Structures[oStructure.Id].Clone(), oStructure };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand oMod = m_mcAddStructure.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oStructure };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        /// <summary>
        /// Texts, help documents and help images need no reference rebinding and go straight to the
        /// add, assign or clone choice.
        /// </summary>
        private void PasteText(domOptfile a_optfile, domTextList a_list, domClipboard a_clipboard)
        {
            foreach (domText oText in a_list.Values)
            {
                //add non-existing text
                if (a_optfile.Texts.ContainsKey(oText.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && oText.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignText.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.Texts, a_optfile.Texts[oText.Id].Clone(), oText };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand oMod = m_mcAddText.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { oText };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        /// <summary>
        /// Help documents take the same three-way path as texts, with s_mcAssignHelpDocument used
        /// for overwrites.
        /// </summary>
        private void PasteHelpDocument(domOptfile a_optfile, domHelpDocumentList a_list, domClipboard a_clipboard)
        {
            foreach (domHelpDocument helpDocument in a_list.Values)
            {
                //add non-existing help documents
                if (a_optfile.HelpDocuments.ContainsKey(helpDocument.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && helpDocument.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignHelpDocument.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.HelpDocuments, a_optfile.HelpDocuments[helpDocument.Id].Clone(), helpDocument };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand oMod = m_mcAddHelpDocument.Clone() as IModificationCommand;
                    oMod.Parameters = new object[] { helpDocument };
                    m_mcSequence.Add(oMod);
                }
            }
        }

        /// <summary>
        /// Help images take the same three-way path, with s_mcAssignHelpImage used for overwrites.
        /// </summary>
        private void PasteHelpImage(domOptfile a_optfile, domHelpImageList a_list, domClipboard a_clipboard)
        {
            foreach (domHelpImage helpImage in a_list.Values)
            {
                //add non-existing help images
                if (a_optfile.HelpImages.ContainsKey(helpImage.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && helpImage.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignHelpImage.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.HelpImages, a_optfile.HelpImages[helpImage.Id].Clone(), helpImage };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand mod = m_mcAddHelpImage.Clone() as IModificationCommand;
                    mod.Parameters = new object[] { helpImage };
                    m_mcSequence.Add(mod);
                }
            }
        }

        /// <summary>
        /// Commands are processed last among the elements. For each one, the advanced function link
        /// is checked and every block's items are rebound before the add, assign or clone choice.
        /// </summary>
        private void PasteCommand(domOptfile a_optfile, domCommandList a_list, domClipboard a_clipboard)
        {
            foreach (domCommandBase oCmd in a_list.Values)
            {
                // An Advanced name is cleared only if it is non-empty, missing from the optfile
                // script's Functions, and not protected by KeepCommandFunction. With
                // KeepCommandFunction set, the name is kept even though the script lacks that
                // function.
                if (!string.IsNullOrEmpty(oCmd.Advanced) &&
                   !a_optfile.Script.Functions.ContainsKey(oCmd.Advanced) &&
                   !a_clipboard.KeepCommandFunction)
                {
                    oCmd.Advanced = String.Empty;
                }
                // check commands (by blocks)
                for (Int32 i = oCmd.Blocks.Count - 1; i >= 0; i--)
                {
                    // Blocks are walked from last to first. Since UpdateReferences removes only
                    // items inside a block and never the blocks themselves, the direction does not
                    // change the result.
                    this.UpdateReferences(a_optfile, oCmd.Blocks[i].Items);
                }
                //add non-existing commands
                if (a_optfile.Commands.ContainsKey(oCmd.Id))
                {
                    if (a_optfile.Guid == a_clipboard.Guid && oCmd.Id == a_clipboard.PrimaryElementId)
                    {
                        this.CloneItem(a_clipboard, a_optfile);
                    }
                    else
                    {
                        IModificationCommand oMod = s_mcAssignCommand.Clone() as IModificationCommand;
                        oMod.Parameters = new object[] { a_optfile.Commands, a_optfile.Commands[oCmd.Id].Clone(), oCmd };
                        m_mcSequence.Add(oMod);
                    }
                }
                else
                {
                    IModificationCommand mod = m_mcAddCommand.Clone() as IModificationCommand;
                    mod.Parameters = new object[] { oCmd, a_optfile.Script };
                    m_mcSequence.Add(mod);
                }
            }
        }

        /// <summary>
        /// Rewrites every reference-carrying item in a_list to point at the optfile's own instance,
        /// found by id through the GetReference overloads. Items whose reference resolves to null
        /// are removed. The list is edited in place, so callers see it shrink.
        /// </summary>
        private void UpdateReferences(domOptfile a_optfile, IList<IBlockItem> a_list)
        {
            // Walking backwards keeps RemoveAt from shifting items not yet visited. For example,
            // removing index 3 of 5 leaves indices 0 to 2 unchanged for the passes still to come.
            for (Int32 i = a_list.Count - 1; i >= 0; i--)
            {
                domBlockItemParameter oBlockParam = a_list[i] as domBlockItemParameter;
                if (oBlockParam != null)
                {
                    ((IReferring)a_list[i]).Reference = this.GetReference(a_optfile, oBlockParam.Reference);
                    // A parameter item whose parameter cannot be resolved is dropped entirely. A
                    // failed value lookup below only resets the value holder.
                    if (((IReferring)a_list[i]).Reference == null)
                    {
                        a_list.RemoveAt(i);
                    }
                    else
                    {
                        // check value
                        if (oBlockParam.IsParameterAssigned)
                        {
                            // When the item's value is itself a parameter, it is rebound the same
                            // way. If that fails, the item is kept but gets a null value holder
                            // from the factory.
                            oBlockParam.ValueHolder.Value = this.GetReference(a_optfile, oBlockParam.ValueHolder.Value as domParameterBase);
                            if (oBlockParam.ValueHolder.Value == null)
                            {
                                oBlockParam.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull();
                            }
                        }
                    }
                }
                else
                {
                    // Items that are not parameter items are tested against each
                    // reference-carrying type in turn. The column check sits outside the chain
                    // below, so a column that survives still passes through it.
                    domColumn oColumn = a_list[i] as domColumn;
                    if (oColumn != null)
                    {
                        if (oColumn.ValueHolder.Type == eParameterValueHolderType.Parameter)
                        {
                            // Only parameter-typed column value holders are resolved. An
                            // unresolved one removes the column, and continue skips the remaining
                            // type tests because index i now names an already visited item or lies
                            // past the end.
                            oColumn.ValueHolder.Value = this.GetReference(a_optfile, oColumn.ValueHolder.Value as domParameterBase);
                            if (oColumn.ValueHolder.Value == null)
                            {
                                a_list.RemoveAt(i);
                                continue;
                            }
                        }
                    }

                    // Tables, structures, nested texts and nested commands each set Reference
                    // through IReferring and are removed when GetReference returns null. The
                    // overload used depends on the declared type of each Reference property.
                    domBlockTable oTable = a_list[i] as domBlockTable;
                    if (oTable != null)
                    {
                        ((IReferring)a_list[i]).Reference = this.GetReference(a_optfile, oTable.Reference);
                        if (((IReferring)a_list[i]).Reference == null)
                        {
                            a_list.RemoveAt(i);
                        }
                    }
                    else
                    {
                        domBlockItemStructure oStructure = a_list[i] as domBlockItemStructure;
                        if (oStructure != null)
                        {
                            ((IReferring)a_list[i]).Reference = this.GetReference(a_optfile, oStructure.Reference);
                            if (((IReferring)a_list[i]).Reference == null)
                            {
                                a_list.RemoveAt(i);
                            }
                        }
                        else
                        {
                            domBlockNestedText oText = a_list[i] as domBlockNestedText;
                            if (oText != null)
                            {
                                ((IReferring)a_list[i]).Reference = this.GetReference(a_optfile, oText.Reference);
                                if (((IReferring)a_list[i]).Reference == null)
                                {
                                    a_list.RemoveAt(i);
                                }
                            }
                            else
                            {
                                // Items that match none of these types are left untouched.
                                domBlockNestedCommand oCommand = a_list[i] as domBlockNestedCommand;
                                if (oCommand != null)
                                {
                                    ((IReferring)a_list[i]).Reference = this.GetReference(a_optfile, oCommand.Reference);
                                    if (((IReferring)a_list[i]).Reference == null)
                                    {
                                        a_list.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This and the following static methods form do and restore pairs for the shared assign
        /// commands. Each expects the list, the snapshot and the clipboard element, as built in the
        /// Paste methods. This one copies the clipboard element into the entry whose id equals the
        /// snapshot's id.
        /// </summary>
        private static void ParemeterAssign(IList a_parameters)
        {
            (a_parameters[0] as domParameterList)[(a_parameters[1] as domParameterBase).Id].Assign(a_parameters[2] as domParameterBase);
        }

        /// <summary>
        /// Copies the snapshot back into the same entry, returning it to its state at the time the
        /// paste was built.
        /// </summary>
        private static void ParemeterAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domParameterList)[(a_parameters[1] as domParameterBase).Id].Assign(a_parameters[1] as domParameterBase);
        }

        /// <summary>
        /// The same pairing for formats: the clipboard format is written in here, and
        /// FormatAssignRedo below writes the snapshot back.
        /// </summary>
        private static void FormatAssign(IList a_parameters)
        {
            (a_parameters[0] as domFormatList)[(a_parameters[1] as domFormat).Id].Assign(a_parameters[2] as domFormat);
        }

        private static void FormatAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domFormatList)[(a_parameters[1] as domFormat).Id].Assign(a_parameters[1] as domFormat);
        }

        /// <summary>
        /// Writes the clipboard table into the entry that has the snapshot's id. Both actions index
        /// the list by that id, so the entry must still exist when they run.
        /// </summary>
        private static void TableAssign(IList a_parameters)
        {
            (a_parameters[0] as domTableList)[(a_parameters[1] as domTable).Id].Assign(a_parameters[2] as domTable);
        }

        /// <summary>
        /// Restores the table entry from its snapshot.
        /// </summary>
        private static void TableAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domTableList)[(a_parameters[1] as domTable).Id].Assign(a_parameters[1] as domTable);
        }

        /// <summary>
        /// Writes the clipboard structure into the entry that has the snapshot's id.
        /// </summary>
        private static void StructureAssign(IList a_parameters)
        {
            (a_parameters[0] as domStructureList)[(a_parameters[1] as domStructure).Id].Assign(a_parameters[2] as domStructure);
        }

        /// <summary>
        /// Restores the structure entry from its snapshot.
        /// </summary>
        private static void StructureAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domStructureList)[(a_parameters[1] as domStructure).Id].Assign(a_parameters[1] as domStructure);
        }

        /// <summary>
        /// Writes the clipboard text into the entry that has the snapshot's id.
        /// </summary>
        private static void TextAssign(IList a_parameters)
        {
            (a_parameters[0] as domTextList)[(a_parameters[1] as domText).Id].Assign(a_parameters[2] as domText);
        }

        /// <summary>
        /// Restores the text entry from its snapshot.
        /// </summary>
        private static void TextAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domTextList)[(a_parameters[1] as domText).Id].Assign(a_parameters[1] as domText);
        }

        /// <summary>
        /// Writes the clipboard help document into the entry that has the snapshot's id.
        /// </summary>
        private static void HelpDocumentAssign(IList a_parameters)
        {
            (a_parameters[0] as domHelpDocumentList)[(a_parameters[1] as domHelpDocument).Id].Assign(a_parameters[2] as domHelpDocument);
        }

        /// <summary>
        /// Restores the help document entry from its snapshot.
        /// </summary>
        private static void HelpDocumentAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domHelpDocumentList)[(a_parameters[1] as domHelpDocument).Id].Assign(a_parameters[1] as domHelpDocument);
        }

        /// <summary>
        /// Writes the clipboard help image into the entry that has the snapshot's id.
        /// </summary>
        private static void HelpImageAssign(IList a_parameters)
        {
            (a_parameters[0] as domHelpImageList)[(a_parameters[1] as domHelpImage).Id].Assign(a_parameters[2] as domHelpImage);
        }

        /// <summary>
        /// Restores the help image entry from its snapshot.
        /// </summary>
        private static void HelpImageAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domHelpImageList)[(a_parameters[1] as domHelpImage).Id].Assign(a_parameters[1] as domHelpImage);
        }

        /// <summary>
        /// Writes the clipboard command into the entry that has the snapshot's id.
        /// </summary>
        private static void CommandAssign(IList a_parameters)
        {
            (a_parameters[0] as domCommandList)[(a_parameters[1] as domCommandBase).Id].Assign(a_parameters[2] as domCommandBase);
        }

        /// <summary>
        /// Restores the command entry from its snapshot.
        /// </summary>
        private static void CommandAssignRedo(IList a_parameters)
        {
            (a_parameters[0] as domCommandList)[(a_parameters[1] as domCommandBase).Id].Assign(a_parameters[1] as domCommandBase);
        }

        /// <summary>
        /// Resolves a parameter against the optfile by id. If the optfile has its own instance,
        /// that instance is returned, so pasted items share it. Otherwise an element with a null
        /// Parent yields null, which UpdateReferences treats as unresolvable; an element with a
        /// parent is returned unchanged.
        /// </summary>
        private domParameterBase GetReference(domOptfile a_optfile, domParameterBase a_obj)
        {
            if (a_optfile.Parameters.ContainsKey(a_obj.Id))
            {
                return a_optfile.Parameters[a_obj.Id];
            }
            if (a_obj.Parent == null)
            {
                return null;
            }
            return a_obj;
        }

        /// <summary>
        /// Same id lookup and Parent rule as the parameter overload, applied to Tables.
        /// </summary>
        private domTable GetReference(domOptfile a_optfile, domTable a_obj)
        {
            if (a_optfile.Tables.ContainsKey(a_obj.Id))
            {
                return a_optfile.Tables[a_obj.Id];
            }
            if (a_obj.Parent == null)
            {
                return null;
            }
            return a_obj;
        }

        /// <summary>
        /// Same id lookup and Parent rule, applied to Structures.
        /// </summary>
        private domStructure GetReference(domOptfile a_optfile, domStructure a_obj)
        {
            if (a_optfile.Structures.ContainsKey(a_obj.Id))
            {
                return a_optfile.Structures[a_obj.Id];
            }
            if (a_obj.Parent == null)
            {
                return null;
            }
            return a_obj;
        }

        /// <summary>
        /// Same id lookup and Parent rule, applied to Texts.
        /// </summary>
        private domText GetReference(domOptfile a_optfile, domText a_obj)
        {
            if (a_optfile.Texts.ContainsKey(a_obj.Id))
            {
                return a_optfile.Texts[a_obj.Id];
            }
            if (a_obj.Parent == null)
            {
                return null;
            }
            return a_obj;
        }

        /// <summary>
        /// Same id lookup and Parent rule, applied to Commands.
        /// </summary>
        private domCommandBase GetReference(domOptfile a_optfile, domCommandBase a_obj)
        {
            if (a_optfile.Commands.ContainsKey(a_obj.Id))
            {
                return a_optfile.Commands[a_obj.Id];
            }
            if (a_obj.Parent == null)
            {
                return null;
            }
            return a_obj;
        }

        /// <summary>
        /// Must be called before Parameters is set. It fetches ten prototypes from the manager
        /// using the constructor's names by position: 0 format, 1 parameter, 2 table, 3 text, 4
        /// help document, 5 help image, 6 structure, 7 command, 8 remove range, 9 insert range.
        /// Each prototype is initialized with the same manager.
        /// </summary>
        public override void Init(IModificationManager a_modificationManager)
        {
            m_mcAddFormat = a_modificationManager.Prototypes[m_commandNames[0]];
            m_mcAddFormat.Init(a_modificationManager);
            m_mcAddParameter = a_modificationManager.Prototypes[m_commandNames[1]];
            m_mcAddParameter.Init(a_modificationManager);
            m_mcAddTable = a_modificationManager.Prototypes[m_commandNames[2]];
            m_mcAddTable.Init(a_modificationManager);
            m_mcAddText = a_modificationManager.Prototypes[m_commandNames[3]];
            m_mcAddText.Init(a_modificationManager);
            m_mcAddHelpDocument = a_modificationManager.Prototypes[m_commandNames[4]];
            m_mcAddHelpDocument.Init(a_modificationManager);
            m_mcAddHelpImage = a_modificationManager.Prototypes[m_commandNames[5]];
            m_mcAddHelpImage.Init(a_modificationManager);
            m_mcAddStructure = a_modificationManager.Prototypes[m_commandNames[6]];
            m_mcAddStructure.Init(a_modificationManager);
            m_mcAddCommand = a_modificationManager.Prototypes[m_commandNames[7]];
            m_mcAddCommand.Init(a_modificationManager);
            m_mcRemoveRange = a_modificationManager.Prototypes[m_commandNames[8]];
            m_mcRemoveRange.Init(a_modificationManager);
            m_mcInsertRange = a_modificationManager.Prototypes[m_commandNames[9]];
            m_mcInsertRange.Init(a_modificationManager);
        }

        /// <summary>
        /// Sends an Undo notification before the base undo and a Redo notification in finally, so
        /// the second is sent even if base.Unexecute throws. The catch rethrows the original
        /// exception unchanged. No notification is sent while m_notifier is null, that is, before
        /// Parameters has been set.
        /// </summary>
        public override void Unexecute()
        {
            try
            {
                if (m_notifier != null)
                {
                    m_notifier.Notify(new domNotification(eContext.ModificationManager, eAction.Undo));
                }
                base.Unexecute();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (m_notifier != null)
                {
                    m_notifier.Notify(new domNotification(eContext.ModificationManager, eAction.Redo));
                }
            }
        }

        /// <summary>
        /// Runs once for the type, so every instance shares these eight assign commands. Each
        /// command is given a name, an action that writes the clipboard version in, and an action
        /// that writes the snapshot back.
        /// </summary>
        static domMCPasteItems()
        {
            s_mcAssignFormat = domModificationManager.CreateSimpleReversible("assign format internal", dm => FormatAssign(dm), dm => FormatAssignRedo(dm));
            s_mcAssignParameter = domModificationManager.CreateSimpleReversible("assign parameter internal", dm => ParemeterAssign(dm), dm => ParemeterAssignRedo(dm));
            s_mcAssignTable = domModificationManager.CreateSimpleReversible("assign table internal", dm => TableAssign(dm), dm => TableAssignRedo(dm));
            s_mcAssignStructure = domModificationManager.CreateSimpleReversible("assign structure internal", dm => StructureAssign(dm), dm => StructureAssignRedo(dm));
            s_mcAssignText = domModificationManager.CreateSimpleReversible("assign text internal", dm => TextAssign(dm), dm => TextAssignRedo(dm));
            s_mcAssignHelpDocument = domModificationManager.CreateSimpleReversible("assign help document internal", dm => HelpDocumentAssign(dm), dm => HelpDocumentAssignRedo(dm));
            s_mcAssignHelpImage = domModificationManager.CreateSimpleReversible("assign help Image internal", dm => HelpImageAssign(dm), dm => HelpImageAssignRedo(dm));
            s_mcAssignCommand = domModificationManager.CreateSimpleReversible("assign command internal", dm => CommandAssign(dm), dm => CommandAssignRedo(dm));
        }
    }
}
