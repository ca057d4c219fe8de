/*
 * Block that carries HTML text describing a block list. It raises an HtmlTextChange notification
 * whenever that text actually changes and dispatches to the block-list visitor through
 * VisitBlockDescription.
 */
using Veltelio.Postprocessor.Dom.Fundamental;




namespace Veltelio.Postprocessor.Dom.Optfile {
    /// <summary>
    /// Block of brief of block list in HTML-format.
    /// </summary>
    public class domBlockDescription
        :   domBlockReferringBase<object>,
            IBlockDescriptionRO
    {
        //////////////////////////////////////////////////////////
        ////  Fields. Private
        //////////////////////////////////////////////////////////

        private string    m_htmlText        = string.Empty;


        //////////////////////////////////////////////////////////
        #region Class constructors and destructors
        //////////////////////////////////////////////////////////

        public domBlockDescription (string a_htmlText) {
            // Assigning through the property runs the change check, so a non-empty initial text
            // raises a notification during construction.
            this.HtmlText = a_htmlText;
            this.Disabled = true;
        }


        #endregion






        //////////////////////////////////////////////////////////
        #region Properties. Overridden.
        //////////////////////////////////////////////////////////

        public override bool CanBeDisabled {
            // Reports that users cannot toggle this block.
            get { return false; }
        }

        [Comparable]
        public string HtmlText {
            get { return m_htmlText; }
 			set {
                // Only a different string triggers the notification, so assigning the same text
                // raises nothing.
                if (value != m_htmlText) {
                    m_htmlText = value;
                    this.Notify (this.CreateNotification (eAction.HtmlTextChange, this));
                }
            }
        }

        #endregion





        //////////////////////////////////////////////////////////
        #region Methods. Overridden
        //////////////////////////////////////////////////////////

        public override void Accept(IOptfileVisitorOfBlockList a_visitor) {
            // Double dispatch: the visitor gets the concrete description block without any type
            // tests.
            a_visitor.VisitBlockDescription(this);
        }

        #endregion
    }
}
