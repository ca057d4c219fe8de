/*
 * Holds a block item's position as a kind plus an integer value. Each setter notifies only on a
 * real change, and the notification names the owning Parent rather than this object. Accept is
 * empty, so visitors walking an optfile pass over positions without a handler.
 */
using System.Text;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domBlockItemPosition : domElement<IBlockItem, IOptfileVisitor>
    {
        public domBlockItemPosition()
        {
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
        }

        [Comparable]
        public virtual eBlockItemPosition Type
        {
            get { return m_Type; }
            set {
                if (m_Type != value) {
                    m_Type = value;
                    // The notification carries Parent, so listeners see the owning block item as
                    // changed.
                    Notify(CreateNotification(eAction.Type, Parent));
                }
            }
        }

        [Comparable]
        public virtual int Value
        {
            get { return m_Value; }
            set {
                if (m_Value != value) {
                    m_Value = value;
                    Notify(CreateNotification(eAction.Value, Parent));
                }
            }
        }

        public override eContext Context
        {
            get { return eContext.BlockItem; }
        }

        public override object Clone()
        {
            return base.Clone<domBlockItemPosition>();
        }

        public override string ToString()
        {
            // Shows the localised description of the current position kind, not the numeric Value.
            return domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eBlockItemPosition), m_Type);
        }

        protected eBlockItemPosition m_Type;
        protected int m_Value;
    }
}
