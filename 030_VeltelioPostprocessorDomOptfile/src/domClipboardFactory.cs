/*
 * Builds clipboard objects for optfile elements and defines a small holder class pairing an
 * element with a description and an optional position. CreateEmptyClipboard is the core: it gives
 * a new clipboard a protection object, an empty list for each element kind, a script tied to the
 * clipboard's own parameter and command lists, and a block list whose parent is the clipboard.
 * Each CreateClipboard overload calls it with a guid, usually that of the optfile found two parent
 * levels above the element, then appends the given element or elements. domFindTextInfo only
 * stores its three values; code outside this assembly can read them but not set them.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    //**************************************************
    public class domClipboardFactory : Fundamental.domFactory<domClipboardFactory>
    {
        //**************************************************
        public domClipboardFactory()
        {
        }
        //--------------------------------------------------
        public domClipboard CreateEmptyClipboard(string a_guid)
        {
            // The clipboard carries the guid it is given; the element overloads pass the guid of
            // the owning optfile.
            var ret_val = new domClipboard(a_guid);
            ret_val.Protection    = domOptfileFactory.Instance.CreateProtection();
            ret_val.Formats       = domFormatFactory.Instance.CreateEmptyList();
            ret_val.Parameters    = domParameterFactory.Instance.CreateEmptyList();
            ret_val.Structures    = domStructureFactory.Instance.CreateEmptyList();
            ret_val.Tables        = domTableFactory.Instance.CreateEmptyList();
            ret_val.Texts         = domTextFactory.Instance.CreateEmptyList();
            ret_val.HelpDocuments = domHelpDocumentFactory.Instance.CreateEmptyList();
            ret_val.HelpImages    = domHelpImageFactory.Instance.CreateEmptyList();
            ret_val.Commands      = domCommandFactory.Instance.CreateEmptyList();
            ret_val.Script        = domScriptFactory.Instance.CreateScript(ret_val.Parameters, ret_val.Commands);
            // Right after creation the block list is given the clipboard as its parent through the
            // IChild interface, so the block list can reach its clipboard.
            ret_val.BlockList     = domBlockListFactory.Instance.CreateBlockList();
            ((Fundamental.IChild)ret_val.BlockList).Parent = ret_val;

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domText a_obj)
        {
            // The element's grandparent must be a domOptfile; otherwise the as cast gives null and
            // reading Guid throws a NullReferenceException.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domHelpDocument a_obj)
        {
            // Uses the same grandparent lookup as the domText overload, for help documents.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domHelpImage a_obj)
        {
            // Uses the same grandparent lookup, for help images.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domFormat a_obj)
        {
            // Uses the same grandparent lookup, for formats.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domParameterBase a_obj)
        {
            // Accepts any domParameterBase, with the same grandparent lookup.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domStructure a_obj)
        {
            // Uses the same grandparent lookup, for structures.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domTable a_obj)
        {
            // Uses the same grandparent lookup, for tables.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(domCommandBase a_obj)
        {
            // Accepts any domCommandBase, with the same grandparent lookup.
            var opt_file      = a_obj.Parent.Parent as domOptfile;
            var ret_val       = CreateEmptyClipboard(opt_file.Guid);
            ret_val.Append(a_obj);

            return ret_val;
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(System.Collections.Generic.List<Fundamental.domNamedElement<IOptfileVisitor>> a_named_elements)
        {
            // An empty list yields null rather than an empty clipboard, so callers must check the
            // result.
            if (a_named_elements.Count > 0)
            {
                // Only the first element decides the guid; the code does not check that later
                // elements share that optfile.
                var opt_file      = a_named_elements[0].Parent.Parent as domOptfile;
                var ret_val       = CreateEmptyClipboard(opt_file.Guid);
                // The cast to object makes the compiler bind Append by the object type rather than
                // by the element's declared type.
                foreach (var e in a_named_elements)
                    ret_val.Append((object)e);

                return ret_val;
            }
            else
            {
                return null;
            }
        }
        //--------------------------------------------------
        public domClipboard CreateClipboard(string a_guid, IBlockAggregator a_obj)
        {
            // The caller supplies the guid because this overload does no parent lookup on the
            // block aggregator.
            var ret_val = CreateEmptyClipboard(a_guid);
            ret_val.Append(a_obj);
            return ret_val;
        }
    }
    //--------------------------------------------------
}
namespace Veltelio.Postprocessor.Dom.Optfile
{
    //--------------------------------------------------
    public class domFindTextInfo
    {
        /// <summary>
        /// Backing fields for the three properties; none of them is checked for null.
        /// </summary>
        private object m_element;
        private string m_description;
        private object m_position;
        //--------------------------------------------------
        public domFindTextInfo(object a_element, string a_description)
            : this(a_element, a_description, null)
        {
        }
        //--------------------------------------------------
        public domFindTextInfo(object a_element, string a_description, object a_position)
        {
            // Values go through the internal setters, so building an instance and setting it later
            // behave alike.
            Element     = a_element;
            Description = a_description;
            // The two-argument constructor passes null here, so Position may be null.
            Position    = a_position;
        }
        //--------------------------------------------------
        public object Element
        {
            get
            {
                return m_element;
            }
            // The setter is internal: only code in this assembly can replace the element.
            internal set
            {
                m_element = value;
            }
        }
        //--------------------------------------------------
        public string Description
        {
            get
            {
                return m_description;
            }
            // The setter is internal as well, so outside code can only read the description.
            internal set
            {
                m_description = value;
            }
        }
        //--------------------------------------------------
        public object Position
        {
            get 
            {
                return m_position; 
            }
            // Position is typed object, so readers must cast it to whatever type the creator
            // stored.
            internal set 
            {
                m_position = value; 
            }
        }
        //--------------------------------------------------
    }
    //--------------------------------------------------
}
