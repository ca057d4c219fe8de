/*
 * Paints a translucent red band over each diff block that overlaps the lines a command block
 * currently shows, after that block has painted itself. It keeps the diff list object it was
 * given, so changes made to that same list show on the next paint.
 */
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.Controls.OutputView
{
	public class uicComparerDebugDecortor : uicControlDecoratorBase<uicCommandControl>
	{
		private int m_lineHeight;
		private List<uicComparisonTextBlockDiff> m_diffList;

		#region Constructors

		private uicComparerDebugDecortor()
			: base()
		{
		}

		public uicComparerDebugDecortor(int a_lineHeight, List<uicComparisonTextBlockDiff> a_diffList)
			: this()
		{
			m_diffList = a_diffList;
			m_lineHeight = a_lineHeight;
		}

		#endregion Constructors

		#region Functions 

		public override void PostPaint(Graphics a_gfx, params object[] a_params)
		{
			// a_params must hold the command control first and its client origin Point second; the
			// unboxing cast of the second item throws if it is anything else.
			uicCommandControl block = a_params[0] as uicCommandControl;
			Point clientOrigin = (Point)(a_params[1]);

			RectangleF clipBounds = a_gfx.ClipBounds;

			foreach (var diff in m_diffList.Distinct().Where(o => o.LastLine >= block.TextLinePosition && o.FirstLine <= (block.TextLinePosition + block.LinesCount - 1)))
			{
				if (diff == null || string.IsNullOrEmpty(block.ToString()))
					continue;

				RectangleF clipRect = new RectangleF(clipBounds.X
																, (diff.FirstLine - block.TextLinePosition) * m_lineHeight + clientOrigin.Y
																, clipBounds.Width
																, (diff.LastLine - diff.FirstLine + 1) * m_lineHeight
																);

				a_gfx.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.Red)), clipRect);
			}
		}

		#endregion Functions 
	}
}
