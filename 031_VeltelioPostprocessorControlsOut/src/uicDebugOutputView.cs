/*
 * Output-file view that pages commands from a data provider instead of holding all of them.
 * PreloadedData maps positions to command row ids, tooltip states are read only when a command is
 * selected, and the limits of the inherited command list are set in the constructor. A separate
 * search cache of command controls is refilled in one batch whenever the requested row id falls
 * outside it. Clearing and disposing pass through to the provider, and painting shows a wait
 * message while the provider is busy.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
	using System;
	using System.Linq;
	using System.Drawing;
	using System.Windows.Forms;

    using Veltelio.Postprocessor.Dom.Optfile;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Controls.GeneralControls;
    /// <summary>
    /// Контрол выходного файла.
    /// </summary>
    public class uicDebugOutputView : uicDebugView, IOutputTextControl
    {
        #region Attributes
        /// <summary>
        /// Holds command controls built only for search; it is refilled as a single block by
        /// GetCommandControlForSearch and emptied by Clear.
        /// </summary>
        private uicOutputDataList< uicCommandControl > m_commandCacheForSearch = new uicOutputDataList< uicCommandControl >( 100, 100 );

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public uicDebugOutputView( domOptfile a_optFile)
            : base( a_optFile )
        {           
            // Sets the size limits of the inherited command data list for this view.
            Data.Commands.MinSize = 300;
            Data.Commands.MaxSize = 500;
        }

        protected override void Dispose( bool disposing )
        {
            if ( DataProvider != null )
            {
                DataProvider.Dispose();
            }
            base.Dispose( disposing );
        }

       
        protected override void OnSelectedCommandChanged( dbgCommand a_command )
        {
            // State values are read from the provider only while the command holds fewer states
            // than the options file lists, so a command that is already filled is not read again.
            if ( a_command.ToolTipStates.Count < m_optFile.DebugTooltipParameters.Count )
            {
                DataProvider.ReadStatesValues( a_command.ToolTipStates, a_command.RowId );
            }

            base.OnSelectedCommandChanged( a_command );
        }

        /// <summary>
        /// Определяет выделение, содержащее команду по абсолютному номеру строки.
        /// </summary>
        /// <param name="a_textLineNumber">Абсолютный индекс строки.</param>
        /// <returns>Выделение.</returns>
        protected override uicDebugSelection GetSelectionByTextLineNumber( int a_textLineNumber )
        {
            if ( AbsoluteNumderByTextLineNumber.Count == 0 )
            { 
                return null;
            }
            // Clamps the line number to the valid range; with 50 text lines, 70 becomes 49 and -3
            // becomes 0.
            a_textLineNumber = Math.Max( 0, Math.Min( TotalTextLinesCount - 1, a_textLineNumber ) );
            int commandPosition = AbsoluteNumderByTextLineNumber[ a_textLineNumber ];

            // Takes the row id at that command position and then its first index in PreloadedData,
            // so a repeated id resolves to its earliest occurrence.
            Int64 id = DataProvider.PreloadedData[ commandPosition ];
            return new uicDebugSelection( new uicDebugSelectionPosition( DataProvider.PreloadedData.IndexOf( id ) ) );

        }

        /// <summary>
        /// Очищает весь контрол.
        /// </summary>
        public override void Clear()
        {
            DataProvider.Clear();
            m_commandCacheForSearch.Clear();
            base.Clear();
        }

        /// <summary>
        /// Метод возвращает количество выполненых команд до цикла.
        /// </summary>
        /// <param name="a_lineNumber">Номер строки.</param>
        /// <returns>Количество выполненых команд до цикла.</returns>
        public override int GetCommandNumber( int a_lineNumber )
        {
            if ( DataProvider.PreloadedData.Count == 0 )
            {
                return 0;
            }

            // Returns the stored row id at this index, narrowed to int.
            return ( int )DataProvider.PreloadedData[ a_lineNumber ];
        }

        /// <summary>
        /// Stamps the command with its position and appends a control built for it to the search
        /// cache.
        /// </summary>
        public void CacheCommandForSearch( int a_position, dbgCommand a_command )
        {
            a_command.Position = a_position;
            uicCommandControl commandPrimitive = DebugModelHelper.CreateCommandControl( a_command, a_position, false );
            m_commandCacheForSearch.InsertToEnd( commandPrimitive );
            a_position += commandPrimitive.LinesCount   ;
        }


        public override uicCommandControl GetCommandControlForSearch( int a_number )
        {
           int commandBDNumber = GetCommandNumber( a_number ) + 1;

            // Counts the preloaded ids below the requested one to get the position at which the
            // fetched command is placed.
            int position = DataProvider.PreloadedData.Count( o => o < commandBDNumber - 1 );

            // The cache covers a target only when First.RowId < target <= Last.RowId. With cached
            // ids 10 to 20, a target of 10 forces a reload while 15 does not. An empty cache
            // always reloads.
            if ( m_commandCacheForSearch.Count == 0 || m_commandCacheForSearch.Last.Command.RowId < commandBDNumber || m_commandCacheForSearch.First.Command.RowId >= commandBDNumber )
			{  
                m_commandCacheForSearch.Clear();
                CacheCommandForSearch( position, DataProvider.ReadCommandForSearch( commandBDNumber - 1, m_commandCacheForSearch.MaxSize - 1, a_number, ShowInactiveCommands ) );            
            }


            // Null when the fetched block does not contain the target row id.
            return m_commandCacheForSearch.FirstOrDefault( o => o.Command.RowId == commandBDNumber );


        }

        #region Overrden Methods
        #region Events
        #region Enabled changed event
        protected override void OnEnabledChanged( EventArgs e )
        {
            base.OnEnabledChanged( e );
            // Scroll bars and a repaint follow every change to Enabled.
            UpdateScrollBars();
            Refresh();
        }
        #endregion
        #endregion


        protected override bool IsBusy
        {
            // The view counts as busy while either the base view or the provider is busy.
            get { return base.IsBusy || DataProvider.IsBusy; }
        }


        #region Paint
        protected override void OnPaint( PaintEventArgs e )
        {
            // While loading, only the wait message is drawn and base painting is skipped.
            if ( DataProvider.IsBusy )
            {
                e.Graphics.DrawString( "Please Wait. Data loading...", Font, new SolidBrush( ForeColor ), Point.Empty );
                return;
            }
            else
            {
                base.OnPaint( e );
            }
        }
        #endregion
        #endregion

        #region IOutputTextControl Members

        /// <summary>
        /// Explicit interface property mapped onto the control's own Enabled, so a change raises
        /// OnEnabledChanged above.
        /// </summary>
        bool IOutputTextControl.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }
        #endregion
    }
}
