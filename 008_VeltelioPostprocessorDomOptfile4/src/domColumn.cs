/*
 * Defines a table column that refers to a parameter and carries display settings: caption, prefix,
 * postfix, alignment and whether a total is output. Each settable property raises a notification
 * naming the changed attribute, and the [Comparable] marks together with Equals define when two
 * columns count as the same.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48 {
    using System;

    using Veltelio.Postprocessor.Dom.Fundamental;

    using Veltelio.Postprocessor.CommonResources.Properties;

    public class domColumn : domBlockItemReferringBase<domParameterBase> {
        private bool m_OutputTotal;

        /// <summary>
        /// New columns are right-aligned and have empty caption, prefix and postfix.
        /// </summary>
        private eHorisontalAlignment m_Alignment = eHorisontalAlignment.Right;
        private string m_Caption = String.Empty;
        private string m_Postfix = String.Empty;
        private string m_Prefix = String.Empty;

        /// <summary>
        /// The parameter must be non-null, because the Reference setter reads its Name.
        /// </summary>
        public domColumn(domParameterBase a_parameter) {
            Reference = a_parameter;
        }

        [Comparable]public override domParameterBase Reference {
            get { return base.Reference; }
            set {
                base.Reference = value;
                // Setting the reference overwrites any caption with the parameter's name, so a
                // custom caption must be set after the reference.
                Caption = value.Name;
            }
        }

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor) {
            a_visitor.Visit(this);
        }

        [Comparable]public eHorisontalAlignment Alignment {
            get { return m_Alignment; }
            set {
                m_Alignment = value;
                // A notification is raised on every assignment, even when the value is unchanged.
                this.Notify(CreateNotification(eAction.Alignment, this));
            }
        }

        [Comparable]public String Caption {
            get { return m_Caption; }
            set {
                m_Caption = value;
                this.Notify(CreateNotification(eAction.Caption, this));
            }
        }

        public override bool IsColumn {
            get { return true; }
        }

        public String Name {
            // The display name is a resource string followed by the 1-based position, e.g. Index 0
            // gives the string followed by "1".
            get { return Strings.s71133134 + Convert.ToString(Index + 1); }
        }

        [Comparable]public bool OutputTotal {
            get { return m_OutputTotal; }
            set {
                m_OutputTotal = value;
                this.Notify(CreateNotification(eAction.OutputTotal, this));
            }
        }

        [Comparable]public String Postfix {
            get { return m_Postfix; }
            set {
                m_Postfix = value;
                this.Notify(CreateNotification(eAction.Postfix, this));
            }
        }

        [Comparable]public String Prefix {
            get { return m_Prefix; }
            set {
                m_Prefix = value;
                this.Notify(CreateNotification(eAction.Prefix, this));
            }
        }

        public override bool Equals(IBlockItem a_other) {
            if (!(a_other is domColumn)) return false;
            // Compares the column's own settings first, then defers to the base comparison for the
            // reference.
            if (!m_Prefix.Equals((a_other as domColumn).m_Prefix)) return false;
            if (!m_Postfix.Equals((a_other as domColumn).m_Postfix)) return false;
            if (!m_OutputTotal.Equals((a_other as domColumn).m_OutputTotal)) return false;
            if (!m_Caption.Equals((a_other as domColumn).m_Caption)) return false;
            if (!m_Alignment.Equals((a_other as domColumn).m_Alignment)) return false;
            return base.Equals(a_other);
        }

        public override Object Clone() {
            // Uses the base generic clone, so the copy is a domColumn.
            domColumn clone = base.Clone<domColumn>();
            return clone;
        }

        public override eContext Context {
            get { return eContext.Column; }
        }
    }
}
