/*
 * Wrappers that expose option-file DOM objects (help images, help documents and block items such
 * as parameters, tables, nested commands and condition markers) as plain properties for a content
 * comparer. Properties marked ComparableAttribute are the values that get compared. Most getters
 * read straight from the wrapped object. Setters on AllowMerge properties never write a field;
 * each sends an eModificationCommand to domModificationManagerEx.ExecuteCommand together with the
 * inherited Modifier. Remove and Copy on the help wrappers follow the same route, either through a
 * remove command or through a clipboard paste handed to the caller's executor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Application;
using System.Drawing;
using System.Runtime.Serialization.Json;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using System.Drawing.Imaging;
using System.IO;
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Exposes each attribute of the help image's System.Drawing.Image as a separate comparable
    /// property, so a difference in any one of them is reported on its own.
    /// </summary>
    public class domHelpImageWrapper : domWrapperBase
    {
        /// <summary>
        /// Set once by the constructor. Every property dereferences m_obj.Image, so a null a_obj,
        /// or a null Image, makes each property read throw NullReferenceException.
        /// </summary>
        private domHelpImage m_obj = null;
        public domHelpImageWrapper(domHelpImage a_obj)
        {
            m_obj = a_obj;
        }
        [ComparableAttribute]
        [DisplayName("ImageStream")]
        public MemoryStream ImageStream
        {
            get
            {
                // Each read encodes the image again into a new MemoryStream that the caller owns.
                // After Save the stream position is at the end, so a reader must rewind it before
                // reading the bytes.
                MemoryStream stream = new MemoryStream();
                // Saving in the image's own RawFormat keeps its encoding, so two images with the
                // same pixels but different formats give different byte streams.
                m_obj.Image.Save(stream, m_obj.Image.RawFormat);
                return stream;
            }
        }
        [ComparableAttribute]
        [DisplayName("Flags")]
        public Int32 Flags
        {
            // This and the following properties pass the Image values through unchanged, so the
            // comparer sees exactly what System.Drawing reports for each side.
            get { return m_obj.Image.Flags; }
        }
        [ComparableAttribute]
        [DisplayName("FrameDimensionsList")]
        public Guid[] FrameDimensionsList
        {
            get { return m_obj.Image.FrameDimensionsList; }
        }
        [ComparableAttribute]
        [DisplayName("Height")]
        public Int32 Height
        {
            get { return m_obj.Image.Height; }
        }
        [ComparableAttribute]
        [DisplayName("HorizontalResolution")]
        public float HorizontalResolution
        {
            get { return m_obj.Image.HorizontalResolution; }
        }
        [ComparableAttribute]
        [DisplayName("Palette")]
        public ColorPalette Palette
        {
            get { return m_obj.Image.Palette; }
        }
        [ComparableAttribute]
        [DisplayName("PhysicalDimension")]
        public SizeF PhysicalDimension
        {
            get { return m_obj.Image.PhysicalDimension; }
        }
        [ComparableAttribute]
        [DisplayName("PixelFormat")]
        public PixelFormat PixelFormat
        {
            get { return m_obj.Image.PixelFormat; }
        }
        [ComparableAttribute]
        [DisplayName("PropertyIdList")]
        public Int32[] PropertyIdList
        {
            get { return m_obj.Image.PropertyIdList; }
        }
        [ComparableAttribute]
        [DisplayName("PropertyItems")]
        public PropertyItem[] PropertyItems
        {
            get { return m_obj.Image.PropertyItems; }
        }
        [ComparableAttribute]
        [DisplayName("RawFormat")]
        public ImageFormat RawFormat
        {
            get { return m_obj.Image.RawFormat; }
        }
        [ComparableAttribute]
        [DisplayName("Size")]
        public Size Size
        {
            get { return m_obj.Image.Size; }
        }
        [ComparableAttribute]
        [DisplayName("Tag")]
        public object Tag
        {
            get { return m_obj.Image.Tag; }
        }
        [ComparableAttribute]
        [DisplayName("VerticalResolution")]
        public float VerticalResolution
        {
            get { return m_obj.Image.VerticalResolution; }
        }
        [ComparableAttribute]
        [DisplayName("Width")]
        public Int32 Width
        {
            get { return m_obj.Image.Width; }
        }
        /// <summary>
        /// a_params is ignored. The removal goes to the modification manager as HelpImageRemove,
        /// with the image's parent as the container and the image as the item to remove.
        /// </summary>
        public override void Remove(params object[] a_params)
        {
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.HelpImageRemove, m_obj.Parent, m_obj);
        }
        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
        {
            // a_optfile and a_oppositeObject are not used. The image is wrapped in a clipboard
            // object and given to the caller's executor as a ClipboardPaste command, and that
            // executor performs the paste.
            a_execMC(eModificationCommand.ClipboardPaste, Fundamental.domFactory<domClipboardFactory>.Instance.CreateClipboard(m_obj));
        }
        /// <summary>
        /// Returns the domHelpImage itself, not the Image, so callers get back the DOM node that
        /// was passed to the constructor.
        /// </summary>
        public override object WrappedObject
        {
            get { return m_obj; }
        }
    }
    /// <summary>
    /// Adds the description HTML as a comparable, mergeable property on top of the block-referring
    /// base wrapper.
    /// </summary>
    public class domBlockDescriptionWrapper : domBlockRefferingWrapper
    {
        private domBlockDescription m_item = null;
        public domBlockDescriptionWrapper(domBlockDescription a_item)
            : base(a_item)
        {
            m_item = a_item;
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("HtmlText")]
        public string HtmlText
        {
            get { return m_item.HtmlText; }
            // The setter leaves m_item untouched and issues DescriptionBlockHtml with the new
            // text. The getter shows the change only after the command has run.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DescriptionBlockHtml, m_item, value); }
        }
        /// <summary>
        /// Returns true for every instance. It is protected and not virtual.
        /// </summary>
        protected bool Disabled
        {
            get 
            {
                return true;
            }
        }
    }
    /// <summary>
    /// AllowMerge is placed on the class here, unlike the image wrapper. Its only compared
    /// property, HtmlText, has no setter.
    /// </summary>
    [AllowMerge]
    public class domHelpDocumentWrapper : domWrapperBase
    {
        private domHelpDocument m_obj = null;
        public domHelpDocumentWrapper(domHelpDocument a_obj)
        {
            m_obj = a_obj;
        }
        [ComparableAttribute]
        public string HtmlText
        {
            get { return m_obj.HtmlText; }
        }
        public override void Remove(params object[] a_params)
        {
            // Mirrors the image wrapper: HelpDocumentRemove is sent with the document's parent and
            // the document, and a_params is ignored.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.HelpDocumentRemove, m_obj.Parent, m_obj);
        }
        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
        {
            // Mirrors the image wrapper: the document goes out as a clipboard object in a
            // ClipboardPaste command run by the caller's executor.
            a_execMC(eModificationCommand.ClipboardPaste, Fundamental.domFactory<domClipboardFactory>.Instance.CreateClipboard(m_obj));
        }
        public override object WrappedObject
        {
            get { return m_obj; }
        }
    }
    /// <summary>
    /// Takes a domBlockConditionMarkerElseIf and adds its expression as a mergeable property.
    /// </summary>
    public class domBlockItemConditionIfWrapper : domBlockItemConditionWrapper
    {
        private domBlockConditionMarkerElseIf m_item = null;
        public domBlockItemConditionIfWrapper(domBlockConditionMarkerElseIf a_item)
            : base(a_item)
        {
            m_item = a_item;
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Expression")]
        public string Expression
        {
            get
            {
                // Reads UiExpression. A new value is not assigned here but sent as a
                // ConditionMarkerExpression command.
                return m_item.UiExpression;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ConditionMarkerExpression, m_item, value);
            }
        }
    }
    /// <summary>
    /// Adds no members. It gives condition markers their own wrapper type over
    /// domBlockRefferingWrapper and accepts any domBlockConditionMarkerBase.
    /// </summary>
    public class domBlockItemConditionWrapper : domBlockRefferingWrapper
    {
        public domBlockItemConditionWrapper(domBlockConditionMarkerBase a_item)
            : base(a_item)
        {
        }
    }
    /// <summary>
    /// Base for the block-item wrappers. It carries the item's Id and a lightweight wrapper of the
    /// block that contains the item.
    /// </summary>
    public class domBlockItemBaseWrapper : domWrapperBase
    {
        private domBlockItemBase m_obj = null;
        private domBlockWrapperSimple m_block = null;
        public domBlockItemBaseWrapper(domBlockItemBase a_obj)
        {
            m_obj = a_obj;
            // m_block is built only when the parent is a domBlock. For any other parent, Block
            // stays null, and code that reads it must allow for that.
            if (m_obj.Parent is domBlock)
            {
                m_block = new domBlockWrapperSimple(m_obj.Parent as domBlock);
            }
        }
        /// <summary>
        /// Virtual and marked ListElementIdentifierAttribute. The value is the wrapped item's Id.
        /// </summary>
        [ListElementIdentifierAttribute]
        public virtual string Id
        {
            get { return m_obj.Id; }
        }
        [DisplayName("Block")]
        public virtual domBlockWrapperSimple Block
        {
            get { return m_block; }
        }
    }
    public class domBlockItemCommentEndWrapper : domBlockItemBaseWrapper
    {
        public domBlockItemCommentEndWrapper(domBlockItemCommentEnd a_item)
            : base(a_item)
        {
        }
    }
    public class domBlockItemCommentStartWrapper : domBlockItemBaseWrapper
    {
        public domBlockItemCommentStartWrapper(domBlockItemCommentStart a_obj)
            : base(a_obj)
        {
        }
    }
    /// <summary>
    /// Reuses the parameter wrapper and its protected m_obj, adding only the coordinate system as a
    /// mergeable property.
    /// </summary>
    public class domBlockItemCoordinateParameterWrapper : domBlockItemParameterWrapper
    {
        public domBlockItemCoordinateParameterWrapper(domBlockItemParameter a_obj)
            : base(a_obj)
        {
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Coordinate System")]
        public eCoordinateSystem CoordinateSystem
        {
            get { return m_obj.CoordinateSystem; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemCoordinateSystem, m_obj, value); }
        }
    }
    /// <summary>
    /// Wraps the block items when the object is constructed, so later changes to a_obj are not
    /// reflected in Items.
    /// </summary>
    public class domBlockItemListWrapper : domWrapperBase
    {
        private List<domWrapperBase> m_items = new List<domWrapperBase>();
        public domBlockItemListWrapper(domBlockItemList a_obj)
        {
            foreach (IBlockItem item in a_obj)
            {
                // Only domBlockItemBase entries are wrapped. Other IBlockItem kinds are skipped,
                // so Items can be shorter than the source list. The source order is kept.
                if (item is domBlockItemBase)
                {
                    m_items.Add(domWrapperFactory.Instance.CreateWrapper(item));
                }
            }
        }
        [ComparableAttribute]
        public List<domWrapperBase> Items
        {
            get { return m_items; }
        }
    }
    /// <summary>
    /// Adds the nested command's advanced-mode flag, which is mergeable, and the name of the
    /// referenced command, which is read-only.
    /// </summary>
    public class domBlockNestedCommandWrapper : domBlockRefferingWrapper
    {
        private domBlockNestedCommand m_obj = null;
        public domBlockNestedCommandWrapper(domBlockNestedCommand a_obj)
            : base(a_obj)
        {
            m_obj = a_obj;
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("AdvancedMode")]
        public bool AdvancedMode
        {
            get
            {
                return m_obj.AdvancedMode;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemAdvancedMode, m_obj, value);
            }
        }
        [ComparableAttribute]
        [DisplayName("Command")]
        public string Reference
        {
            // The command is compared by its referenced name only. A null Reference throws when
            // this is read.
            get { return m_obj.Reference.Name; }
        }
    }
    /// <summary>
    /// Internal wrapper that exposes only the name of the referenced text.
    /// </summary>
    class domBlockItemNestedTextWrapper : domBlockRefferingWrapper
    {
        private string m_text = string.Empty;
        public domBlockItemNestedTextWrapper(domBlockNestedText a_obj)
            : base(a_obj)
        {
            // The name is copied once here, so a later rename of the referenced object does not
            // show in Reference. A null Reference throws during construction.
            m_text = a_obj.Reference.Name;
        }
        [ComparableAttribute]
        [DisplayName("Text")]
        public string Reference
        {
            get { return m_text; }
        }
    }
    /// <summary>
    /// Adds nothing to the base wrapper, so a null item compares only by its Id and Block.
    /// </summary>
    public class domBlockItemNullWrapper : domBlockItemBaseWrapper
    {
        public domBlockItemNullWrapper(domBlockItemNull a_obj) 
            : base(a_obj)
        {
        }
    }
    /// <summary>
    /// Wraps a block-item parameter. It exposes the parameter's links, output settings, position
    /// and value, and most of these can be merged through modification commands.
    /// </summary>
    public class domBlockItemParameterWrapper : domBlockItemBaseWrapper, ILinkable
    {
        protected domBlockItemParameter m_obj = null;
        public domBlockItemParameterWrapper(domBlockItemParameter a_obj)
            : base(a_obj)
        {
            m_obj = a_obj;
        }
        #region ILinkable
        public domBlockItemParameter BlockItem
        {
            get
            {
                return m_obj;
            }
        }
        [ComparableAttribute]
        [DisplayName("Links")]
        public domWrapperList<domLinkWrapper> Links
        {
            get
            {
                // A new list of link wrappers is built on every read from the Values of the link
                // map. If Links is not a domMapList<domLink>, the explicit cast throws
                // InvalidCastException.
                return new domWrapperList<domLinkWrapper>(((domMapList<domLink>)m_obj.Links).Values.Select((o) =>
                {
                    return new domLinkWrapper(o);
                }));
            }
        }
        /// <summary>
        /// The explicit interface implementation returns the raw link list. Its setter throws
        /// NotSupportedException, so links cannot be replaced through ILinkable.
        /// </summary>
        domLinkList ILinkable.Links
        {
            get { return m_obj.Links; }
            set { throw new NotSupportedException(); }
        }
        #endregion
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Dependency")]
        public eDependency Dependency
        {
            get
            {
                return m_obj.Dependency;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemDependency, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Prefix")]
        public string Prefix
        {
            get
            {
                // A null prefix is shown as the localized sAsInParameter text. As a result, a null
                // prefix compares equal to a prefix whose text matches that string. The setter
                // passes its value through unchanged.
                if (m_obj.Prefix == null)
                {
                    return CommonResources.Properties.Strings.sAsInParameter;
                }
                return m_obj.Prefix;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemPrefix, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Postfix")]
        public string Postfix
        {
            get
            {
                // Same null handling as Prefix, using the same sAsInParameter text.
                if (m_obj.Postfix == null)
                {
                    return CommonResources.Properties.Strings.sAsInParameter;
                }
                return m_obj.Postfix;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemPostfix, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Translate")]
        public bool Translate
        {
            get
            {
                return m_obj.Translate;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemParameterTranslate, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Output to Tape")]
        public eOutputToTape OutputToTape
        {
            get
            {
                return m_obj.OutputToTape;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemOutputToTape, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Output Next")]
        public eOutputNext OutputNext
        {
            get { return m_obj.OutputNext; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemOutputNext, m_obj, value); }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Value")]
        public domParameterValueHolderWrapper Value
        {
            // Each read returns a new wrapper around the current ValueHolder.
            get { return new domParameterValueHolderWrapper(m_obj.ValueHolder); }
            set {
                // The command receives a holder built by the block-list factory from the incoming
                // wrapper's Type and Value. A null value throws before any command is sent.
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemValueType, 
                        m_obj, domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(value.ValueHolder.Type, value.ValueHolder.Value)); 
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Parameter")]
        public string Reference
        {
            get { return m_obj.Reference.Name; }
            set
            {
                // The new name is resolved against this wrapper's Optfile.Parameters.ByName. The
                // command receives the old reference, the resolved parameter, and the current
                // ValueHolder in both of the last two positions.
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemParameterReference, m_obj, m_obj.Reference, Optfile.Parameters.ByName[value], m_obj.ValueHolder, m_obj.ValueHolder);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Position Type")]
        public eBlockItemPosition PositionType
        {
            get
            {
                return m_obj.PositionType;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemPositionType, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Position Value")]
        public Int32 PositionValue
        {
            get
            {
                return m_obj.PositionValue;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemPositionValue, m_obj, value);
            }
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Incrementality")]
        public eIncrementality Incrementality
        {
            get 
            { 
                return m_obj.Incremental;
            }
            set 
            { 
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemIncremental, m_obj, value); 
            }
        }
    }
    /// <summary>
    /// Read-only wrapper for a structure item: its folded state and the name of the referenced
    /// structure.
    /// </summary>
    public class domBlockItemStructureWrapper : domBlockItemBaseWrapper
    {
        private domBlockItemStructure m_obj = null;
        public domBlockItemStructureWrapper(domBlockItemStructure a_obj)
            : base(a_obj)
        {
            m_obj = a_obj;
        }
        [ComparableAttribute]
        [DisplayName("Folded")]
        public bool Folded
        {
            get
            {
                return m_obj.Folded;
            }
        }
        [ComparableAttribute]
        [DisplayName("Structure")]
        public string Reference
        {
            get { return m_obj.Reference.Name; }
        }
    }
    /// <summary>
    /// Exposes the table output mode as mergeable. The referenced table's name is exposed
    /// read-only.
    /// </summary>
    public class domBlockItemTableWrapper : domBlockRefferingWrapper
    {
        private domBlockTable m_obj = null;
        public domBlockItemTableWrapper(domBlockTable a_obj)
            : base(a_obj)
        {
            m_obj = a_obj;
        }
        [ComparableAttribute]
        [AllowMerge]
        [DisplayName("Output Mode")]
        public eTableOutputMode TableOutputMode
        {
            get
            {
                return m_obj.TableOutputMode;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableOutputMode, m_obj, value);
            }
        }
        [ComparableAttribute]
        [DisplayName("Table")]
        public string Reference
        {
            get { return m_obj.Reference.Name; }
        }
    }
}
