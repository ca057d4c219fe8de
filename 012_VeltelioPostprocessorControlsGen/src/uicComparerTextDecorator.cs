/*
 * Draws frames around the difference blocks of a comparer text box after it has painted. Each diff
 * item in the box's list becomes either a rectangle spanning its lines, or a single horizontal
 * line when its LastLine is -1. Positions are measured from the top visible line, so the frames
 * scroll with the text. One shared instance is used, and the box to draw on comes in as the first
 * paint parameter.
 */
using System;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Visial decorator to add additional painting.
    /// </summary>
    public class uicComparerTextDecorator : uicControlDecoratorBase<IComparerTextBox>
    {
        #region NSisngelton

        /// <summary>
        /// Static instance.
        /// </summary>
        private static uicComparerTextDecorator m_instnce = new uicComparerTextDecorator();

        /// <summary>
        /// Static instance.
        /// </summary>
        public static uicComparerTextDecorator Instance
        {
            get { return m_instnce; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Paint.
        /// </summary>
        /// <param name="a_gfx">The graphics.</param>
        /// <param name="a_params">Parameters.</param>
        public override void PostPaint(Graphics a_gfx, params object[] a_params)
        {
            // The first parameter is expected to be an IComparerTextBox.
            IComparerTextBox text = a_params[0] as IComparerTextBox;

            for (Int32 i = 0; i < text.DiffItemList.Count; i++)
            {
                // Gives the top of the item's first line in pixels. For example, FirstLine 10,
                // TopVisibleLinePosition 8, LineHeight 15 and Margin.Top 2 give y = 2 * 15 + 2 =
                // 32.
                Int32 y = (text.DiffItemList[i].FirstLine - text.TopVisibleLinePosition) * text.LineHeight + text.Margin.Top;
                const Int32 dx = 0;
                Int32 dy;
                // A LastLine of -1 marks an item with no line range, drawn as a separator at
                // FirstLine.
                if (text.DiffItemList[i].LastLine != -1)
                {
                    // Height covers every line from FirstLine to LastLine inclusive. With LastLine
                    // 12 and the values above, dy = 3 * 15 + 2 - 3 = 44.
                    dy = (text.DiffItemList[i].LastLine - text.DiffItemList[i].FirstLine + 1) * text.LineHeight + text.Margin.Top - 3;
                    a_gfx.DrawRectangle(SystemPens.ControlDark, dx, y, text.ClientRectangle.Width, dy);
                }
                else
                {
                    a_gfx.DrawLine(SystemPens.ControlDark, 0, (text.DiffItemList[i].FirstLine - text.TopVisibleLinePosition) * text.LineHeight + text.Margin.Top,
                                              text.ClientRectangle.Width, (text.DiffItemList[i].FirstLine - text.TopVisibleLinePosition) * text.LineHeight + text.Margin.Top);
                }
            }
        }

        #endregion
    }
}
