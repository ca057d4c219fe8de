/*
 * Hosts two debug output views side by side in a vertical split, each with a diff ruler and a
 * title label, to compare a previous output with a current one. The constructor lays out both
 * views, attaches a red-band decorator to each view's diff list and re-raises search, nesting and
 * document-open events from either view as this control's own. LoadFiles resets both views and
 * rulers, loads each file into its view and starts the text data provider on derived companion
 * paths; each progress report from that provider refreshes the views, rulers and splitter.
 * SynchronizeVScrollBars scrolls the second view to match the first by mapping positions through
 * the diff blocks.
 */
using System;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using Veltelio.Postprocessor.Controls.GeneralControls;

using crps = Veltelio.Postprocessor.CommonResources.Properties.Strings;
using System.IO;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Controls.OutputView
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class uicComparerDebugOutputFileControl : uicComparisonCustomScrollControl<uicComparerDebugOutputView>, IComparerFileControl
	{
		#region Fields

		/// <summary>
		/// Store text data.
		/// </summary>
		private uicComparerDataProviderNormal m_textDataProvider;

		/// <summary>
		/// Заголовок первого окна
		/// </summary>
		Label m_titleLabel1;
		/// <summary>
		/// Заголовок второго окна
		/// </summary>
		Label m_titleLabel2;

		#endregion Fields

		#region Constructors

		public uicComparerDebugOutputFileControl()
		{
			m_titleLabel1 = new Label();
			m_titleLabel2 = new Label();

			m_textDataProvider = new uicComparerDataProviderNormal(this, false);

			// Fonts, docking and panel contents are set before the control is created, so the line
			// height read below already reflects the chosen font.
			InitialiseControls();
			CreateControl();

			Control1.ShowLineNumbers = true;
			Control2.ShowLineNumbers = true;

			// Each decorator copies the line height as it is now; a later font change on a view
			// does not reach it.
			Control1.Decorator.AddDecorator(new uicComparerDebugDecortor(Control1.LineHeight, Control1.DiffItemList));
			Control2.Decorator.AddDecorator(new uicComparerDebugDecortor(Control2.LineHeight, Control2.DiffItemList));

			m_textDataProvider.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_dataProvider_ProgressChanged);

			Control1.SearchFinished += new ParameterizedEventHandler<eSearchResultType>(OnSearchFinishedHandler);
			Control2.SearchFinished += new ParameterizedEventHandler<eSearchResultType>(OnSearchFinishedHandler);

			Control1.SearchStarted += new EventHandler(OnSearchStartedHandler);
			Control2.SearchStarted += new EventHandler(OnSearchStartedHandler);

			Control1.ShowNestingChanged += new EventHandler(OnShowNestingChanged);
			Control2.ShowNestingChanged += new EventHandler(OnShowNestingChanged);

			((uicComparerTextBoxSplitContainer)SplitContainerVertical).LineHeight = Control1.LineHeight;
			SplitContainerVertical.Margin = new Padding(0);

			// Find searches this view until another view is made the active one.
			LastActiveControl = Control1;
		}

		#endregion Constructors

		#region Functions

		protected override void Dispose(bool disposing)
		{
			// A running background load is cancelled before its provider is disposed.
			if (m_textDataProvider.IsBusy)
			{
				m_textDataProvider.Cancel();
			}

			m_textDataProvider.Dispose();

			base.Dispose(disposing);
		}

		public event EventHandler ShowNestingChanged;

		protected override SplitContainer CreateSplitContainer()
		{
			return new uicComparerTextBoxSplitContainer(true, 17);
		}

		public Boolean ShowInactiveCommands
		{
			get
			{
				return Control1.ShowInactiveCommands;
			}

			set
			{
				// The same value goes to both views; the getter reads only the first view, so both
				// stay in step only while they are set through this property.
				Control1.ShowInactiveCommands = Control2.ShowInactiveCommands = value;
			}
		}

		private void OnShowNestingChanged(Object sender, EventArgs e)
		{
			// Re-raised with this control as sender, so subscribers see the composite control
			// rather than the inner view.
			if (ShowNestingChanged != null)
				ShowNestingChanged(this, e);
		}

		public Boolean ShowNesting
		{
			get
			{
				return Control1.ShowNesting;
			}

			set
			{
				Control1.ShowNesting = Control2.ShowNesting = value;
			}
		}

		#region Find

		/// <summary>
		/// Обработчик начала поиска строки.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Параметр <see cref="EventArgs"/>.</param>
		private void OnSearchStartedHandler(Object sender, EventArgs e)
		{
			OnSearchStarted();
		}

		/// <summary>
		/// Обработчик конца поиска строки.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Параметр <see cref="uicParameterizedEventArgs{eSearchResultType}"/>
		/// который содержит данные о результате поиска.</param>
		private void OnSearchFinishedHandler(Object sender, uicParameterizedEventArgs<eSearchResultType> e)
		{
			OnSearchFinished(e.Element);
		}

		public event ParameterizedEventHandler<eSearchResultType> SearchFinished;

		protected void OnSearchFinished(eSearchResultType a_result)
		{
			if (SearchFinished != null)
				SearchFinished(this, new uicParameterizedEventArgs<eSearchResultType>(a_result));
		}

		public event EventHandler SearchStarted;
		
		protected void OnSearchStarted()
		{
			if (SearchStarted != null)
			{
				// Invoke runs the handlers on the control's UI thread and blocks the caller until
				// they finish, so a search may start from another thread; it needs the window
				// handle to exist.
				Invoke(new ThreadStart(delegate {
					SearchStarted(this, EventArgs.Empty);
				}));
			}
		}
		
		public void Find(String a_searchString, uicSearchSettings a_settings)
		{
			// Does nothing when no view is active.
			if (LastActiveControl != null)
				LastActiveControl.SearchProvider.FindText(a_searchString, a_settings);
		}
		#endregion Find
		#endregion
		#region IComparerControl functions and properties

		public override void Clear()
		{
			Control1.Clear();
			Control2.Clear();
			
			// The views re-read their now empty data before the base clears and the whole control
			// repaints.
			Control1.UpdateData();
			Control2.UpdateData();
                
			base.Clear();
			Refresh();
		}

		/// <summary>
		/// Обработка выполнения асинхронной работы.
		/// </summary>
		/// <remarks>Рефрешит все содержимое компонента.</remarks>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_dataProvider_ProgressChanged(Object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			Control1.UpdateView();
			Control2.UpdateView();

			DiffRuler1.Refresh();
			DiffRuler2.Refresh();

			// The ruler's bottom offset follows whether its view's vertical scroll bar is visible,
			// and is recomputed on every progress report as the content grows.
			DiffRuler1.BottomOffset = Control1.VScrollBar.Visible ? 48 : 32;
			DiffRuler2.BottomOffset = Control2.VScrollBar.Visible ? 48 : 32;
			SplitContainerVertical.Refresh();
		}

		private void InitialiseControls()
		{
			Control1.Dock = DockStyle.Fill;
			Control1.Location = new Point(0, 0);
			Control1.Name = "Control1";
			Control1.Size = new Size(0, 0);
			Control1.TabIndex = 0;
			Control1.TabStop = true;

			const string sConsolasName = "Consolas";
			Font newFont = new Font(sConsolasName, 10);
			// When Consolas is not installed, GDI+ substitutes another family, so the name differs
			// and Courier New is used; both views share this one Font object.
			if (newFont.Name != sConsolasName)
			{
				newFont = new Font("Courier New", 10);
			}
			Control1.Font = newFont;
			Control1.ShowLineNumbers = true;

			Control1.OpenDocument +=
				delegate(Object sender, uicParameterizedEventArgs<Object> a_param)
				{
					OnOpenDocument(a_param);
				};

			Control2.Dock = DockStyle.Fill;
			Control2.Location = new Point(0, 0);
			Control2.Name = "Control2";
			Control2.Size = new Size(0, 0);
			Control2.TabIndex = 1;
			Control2.TabStop = true;
			Control2.Font = newFont;
			Control2.ShowLineNumbers = true;

			Control2.OpenDocument +=
				delegate(Object sender, uicParameterizedEventArgs<Object> a_param)
				{
					OnOpenDocument(a_param);
				};

			m_titleLabel1.Dock = DockStyle.Top;
			m_titleLabel1.Visible = true;
			m_titleLabel1.TextAlign = ContentAlignment.MiddleCenter;
			// The first panel is titled as the previous output and the second as the current one.
			m_titleLabel1.Text = crps.sPrevious;

			m_titleLabel2.Dock = DockStyle.Top;
			m_titleLabel2.Visible = true;
			m_titleLabel2.TextAlign = ContentAlignment.MiddleCenter;
			m_titleLabel2.Text = crps.sCurrent;

			// Control1 is added first, so it has the front z-order and its Fill docking takes the
			// space left after the ruler and the top-docked label.
			SplitContainerVertical.Panel1.Controls.AddRange(new Control[] { Control1, DiffRuler1, m_titleLabel1 });
			SplitContainerVertical.Panel2.Controls.AddRange(new Control[] { Control2, DiffRuler2, m_titleLabel2 });
		}

		public event EventHandler<uicParameterizedEventArgs<Object>> OpenDocument;
		protected void OnOpenDocument(uicParameterizedEventArgs<Object> a_param)
		{
			// Null arguments are dropped instead of forwarded.
			if (OpenDocument != null && a_param != null)
				OpenDocument(this, a_param);
		}

		protected override void SynchronizeVScrollBars(uicComparerDebugOutputView a_Control1, uicComparerDebugOutputView a_Control2)
		{
			// Nothing is synchronised while the first view has no commands or the second view
			// cannot scroll.
			if (a_Control1.Data.Commands.Empty)
			{
				return;
			}
			if (a_Control2.VScrollBar.Enabled == false || a_Control2.VScrollBar.Visible == false)
			{
				return;
			}

			// linePos1 is the middle line of the first view; linePos2 starts at the first view's
			// top line and is adjusted into a top line for the second view.
			double linePos1 = a_Control1.TopVisibleLinePosition + a_Control1.VisibleLinesCount / 2.0;
			double linePos2 = a_Control1.TopVisibleLinePosition;

			// Finds the diff block of the first view that contains its middle line.
			uicComparisonTextBlockDiff blockInFocus = a_Control1.DiffItemList.FirstOrDefault(o => o.FirstLine <= linePos1 && o.LastLine >= linePos1);

			if (blockInFocus != null) // Текущая диф.секция есть в первом файле
			{
				// Нет секции с которой было бы произведено сравнение.
				if (blockInFocus.OppositeDiff.LastLine == -1)
				{
					// A block whose opposite side has LastLine -1 has no counterpart, so the
					// second view keeps its current position.
					linePos2 = a_Control2.TopVisibleLinePosition;
				}
				else if (blockInFocus.OppositeDiff != null)
				{
					// Maps the middle line proportionally onto the opposite block and centres it:
					// middle 15 in block 10..20 gives pos 0.5; opposite 40..60 gives 20*0.5+40=50,
					// and with 30 visible lines the top becomes 35. A one-line block yields 0/0,
					// which is NaN and is handled below.
					double pos = (linePos1 - blockInFocus.FirstLine) / (blockInFocus.LastLine - blockInFocus.FirstLine);
					linePos2 = (blockInFocus.OppositeDiff.LastLine - blockInFocus.OppositeDiff.FirstLine) * pos + blockInFocus.OppositeDiff.FirstLine - a_Control2.VisibleLinesCount / 2.0;
				}
			}
			else                        // Ищем позицию в первом файле.
			{
				// Вычисляем положение базируясь на первом диф.блоке второго файла
				foreach (var diffItem in a_Control2.DiffItemList.Distinct().Where(o => o.FirstLine < (linePos2 + a_Control2.VisibleLinesCount / 2.0) && o.LastLine != -1))
				{
					// Outside any block, line counts are shifted by block lengths: from top 100, a
					// block 20..24 starting before the second view's middle adds 5, giving 105.
					if (diffItem.LastLine > -1)
					{
						linePos2 += ((diffItem.LastLine - diffItem.FirstLine) + 1);
					}
				}

				// Корректируем положение в соответствия со смещениями диф.блоков в первом файле
				foreach (var diffItem in a_Control1.DiffItemList.Distinct().Where(o => o.LastLine < linePos1 && o.LastLine != -1))
				{
					// A first-view block 30..31 ending before the middle line then removes 2,
					// giving 103.
					if (diffItem.LastLine > -1)
					{
						linePos2 -= ((diffItem.LastLine - diffItem.FirstLine) + 1);
					}
				}
			}

			if (Double.IsNaN(linePos2)) // Учитываем особый случай удаленных в первом файле команд (когда невозможно выставить положение соответствуя первому файлу).
			{
				linePos2 = a_Control2.TopVisibleLinePosition;
			}

			if (a_Control2.VScrollBar.Enabled && a_Control2.VScrollBar.Visible)
			{
				// The target is rounded to an int and clamped to 0..Maximum of the second view's
				// scroll bar.
				a_Control2.VScrollBar.Value = Math.Max(Math.Min(Convert.ToInt32(linePos2), a_Control2.VScrollBar.Maximum), 0);
			}
			(SplitContainerVertical as uicComparerTextBoxSplitContainer).TopVisibleLine1 = Control1.TopVisibleLinePosition;
			(SplitContainerVertical as uicComparerTextBoxSplitContainer).TopVisibleLine2 = Control2.TopVisibleLinePosition;
			// The splitter is repainted with both views' current top lines.
			SplitContainerVertical.Refresh();
		}
		#region Загрузка файлов

		public void LoadFiles(String a_file1, String a_file2)
		{
			// Reuses the first view's current opt file for both views.
			LoadFiles(Control1.OptFile, a_file1, a_file2);
		}

		public void LoadFiles(domOptfile a_optFile, String a_file1, String a_file2)
		{
			// Views and rulers are emptied before loading so no diff blocks or line counts from
			// the previous pair remain.
			Control1.Clear();
			Control2.Clear();

			DiffRuler2.DiffItemList.Clear();
			DiffRuler2.LinesCount = 0;
			DiffRuler1.DiffItemList.Clear();
			DiffRuler1.LinesCount = 0;

			Control1.OptFile = a_optFile;
			Control2.OptFile = a_optFile;

			Control1.LoadFile(a_file1);
			Control2.LoadFile(a_file2);

			// For the first file two extensions are stripped and ".tmp" appended, for the second
			// one extension is stripped: out\job.nc.dbg becomes out\job.tmp and out\job.dbg
			// becomes out\job.
			m_textDataProvider.LoadFiles(Path.Combine(Path.GetDirectoryName(a_file1)
																								 , Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(a_file1))) 
																								 + ".tmp"
																								 , Path.Combine(Path.GetDirectoryName(a_file2)
																								 , Path.GetFileNameWithoutExtension(a_file2)));
		}
		#endregion Загрузка файлов

		#region Имена контролов

		/// <summary>
		/// Returns the view's list object itself, the one its decorator paints from, as long as the
		/// view's DiffItemList setter has not replaced it.
		/// </summary>
		public List<uicComparisonTextBlockDiff> DiffItemList1
		{
			get
			{
				return Control1.DiffItemList;
			}
		}

		public List<uicComparisonTextBlockDiff> DiffItemList2
		{
			get
			{
				return Control2.DiffItemList;
			}
		}

		/// <summary>
		/// Text lines of the two files; the text provider is built without saving lines, so they stay empty.
		/// </summary>
		public uicOutputDataList<uicTextLineInfo> Lines1 { get; } = new uicOutputDataList<uicTextLineInfo>(500, 1000);
		public uicOutputDataList<uicTextLineInfo> Lines2 { get; } = new uicOutputDataList<uicTextLineInfo>(500, 1000);
		#endregion Имена контролов

		#region Имена контролов

		/// <summary>
		/// Explicit interface members expose the base class's split container and rulers to
		/// IComparerFileControl callers.
		/// </summary>
		SplitContainer IComparerFileControl.SplitContainerVertical
		{
			get
			{
				return SplitContainerVertical;
			}
		}

		uicDiffRuler IComparerFileControl.DiffRuler1
		{
			get
			{
				return DiffRuler1;
			}
		}

		uicDiffRuler IComparerFileControl.DiffRuler2
		{
			get
			{
				return DiffRuler2;
			}
		}
		#endregion Имена контролов
		#endregion
	}
}
