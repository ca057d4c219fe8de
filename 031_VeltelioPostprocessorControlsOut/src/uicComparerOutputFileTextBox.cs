/*
 * Shows one side of a file comparison. Text is fetched at a file position through the shared
 * provider, using this box's File, and while the box is disabled it paints only a wait message in
 * place of the data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicComparerOutputFileTextBox : uicComparerTextBox, IComparerTextBox
    {
        System.IO.FileInfo m_file;
        uicComparerDataProviderNormal m_dataProvider;

        public System.IO.FileInfo File { get { return m_file; } set { m_file = value; } }
        public uicComparerDataProviderNormal DataProvider { get { return m_dataProvider; } set { m_dataProvider = value; } }


        /// <summary>
        /// Cancels a load that is still running before it disposes the provider it was given.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_dataProvider.IsBusy)
                m_dataProvider.Cancel();
            m_dataProvider.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// a_pos is a position within File; the provider does the actual stream read.
        /// </summary>
        protected override string GetTextFromPosition(long a_pos)
        {
            return m_dataProvider.GetTextFromStream(File, a_pos);
        }

        protected override void OnPaintData(PaintEventArgs e)
        {
            // Clears the whole surface, not just the clip region, so no stale text stays under the
            // message.
            if (!Enabled)
            {
                e.Graphics.ResetClip();
                e.Graphics.Clear(BackColor);

                e.Graphics.DrawString("Please Wait. Postprocessing in Progress...", Font, new SolidBrush(ForeColor), Point.Empty);
                return;
            }
            base.OnPaintData(e);

        }
    }
}
