namespace Veltelio.Postprocessor.Controls.OutputView
{
	using System;
	using System.Linq;
	using System.Text;

	using System.Windows.Forms;

    using Veltelio.Postprocessor.Dom.Optfile;
    using Veltelio.Postprocessor.Dom.Fundamental;

    /// <summary>
    /// Класс создаёт Tooltips для элементов выходного файла.
    /// </summary>
    class dbgToolTipProvider : dbgDebugModelVisitorBase
    {
        #region Attributtes
        /// <summary>
        /// Файл опций.
        /// </summary>
        private domOptfile m_optFile = null;

        private ToolTip m_control = null;

        private uicDebugView m_parentControl;

        /// <summary>
        /// Уровень данных отображаемых в Tooltips.
        /// </summary>
        private int m_iToolTipLevel = 1;


        #endregion


        /// <summary>
        /// Конструктор
        /// </summary>
        internal dbgToolTipProvider( uicDebugView a_parentControl )
        {
            m_parentControl = a_parentControl;
            m_control = new ToolTip();
            // AutomaticDelay sets the related delays from one value; AutoPopDelay is set
            // afterwards so that the 3000 ms display time overrides the derived one.
            m_control.AutomaticDelay = 500;
            m_control.AutoPopDelay = 3000;
        }

        /// <summary>
        /// Уровень данных отображаемых в Tooltips.
        /// </summary>
        public int ToolTipLevel
        {
            get { return m_iToolTipLevel; }
            set { m_iToolTipLevel = value; }
        }

        /// <summary>
        /// Файл опций.
        /// </summary>
        public domOptfile OptFile
        {
            get { return m_optFile; }
            set { m_optFile = value; }
        }

        /// <summary>
        /// Метод создаёт Tooltips для элемента.
        /// </summary>
        /// <param name="a_item">Элемент, для которого следует создать tooltip.</param>
        /// <param name="a_optfile">Файл опций</param>
        /// <param name="a_iLv">Уровень данных отображаемых в Tooltips.</param>
        public void SetToolTip( IAcceptor< IDebugModelVisitor > a_item, domOptfile a_optfile, int a_iLv = 0 )
        {
            // Level and options file are replaced on every call, so a call without a_iLv resets
            // the level to 0.
            m_iToolTipLevel = a_iLv;
            m_optFile = a_optfile;
            if ( a_item == null )
            {
                // A null item clears every tooltip registered on this ToolTip instead of visiting
                // anything.
                m_control.RemoveAll();
            }
            else
            {
                a_item.Accept( this );
            }
        }

        #region IDebugModelVisitor

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении параметра.
        /// </summary>
        /// <param name="a_obj">Параметр, для которого будут созданы подсказки.</param>
        public override void Visit( dbgParameter a_obj )
        {
            base.Visit( a_obj );
            // Parameters unknown to the options file, or no options file at all, leave the
            // previous tooltip text in place.
            if ( m_optFile == null ||
                 !m_optFile.Parameters.ContainsKey( a_obj.Id ) )
            {
                return;
            }

            domParameterBase parameter = m_optFile.Parameters[ a_obj.Id ];

            StringBuilder description = new StringBuilder();
            description.Append( Resource.s71133138 + ": " );
            description.Append( parameter.Name );
            description.Append( Environment.NewLine );

            description.Append( Resource.s71133168 + ": " );
            description.Append( domEnumConverterBase< DescriptionLocalisedAttribute >.GetString( typeof( eParameterCategory ), parameter.Category ) );
            description.Append( Environment.NewLine );

            description.Append( Resource.s71133142 + ": " );
            description.Append( domEnumConverterBase< DescriptionLocalisedAttribute >.GetString( typeof( eValueType ), parameter.ValueType ) );
            // The state line appears only when the element carries a non-empty state; prefix and
            // postfix follow the same rule.
            if ( !String.IsNullOrEmpty( a_obj.State ) )
            {
                description.Append( Environment.NewLine );
                description.Append( Resource.s71133169 + ": " );
                description.Append( a_obj.State );
            }

            if ( !String.IsNullOrEmpty( parameter.Prefix ) )
            {
                description.Append( Environment.NewLine );
                description.Append( Resource.s71133139 + ": " );
                description.Append( parameter.Prefix );
            }

            if ( !String.IsNullOrEmpty( parameter.Postfix ) )
            {
                description.Append( Environment.NewLine );
                description.Append( Resource.s71133140 + ": " );
                description.Append( parameter.Postfix );
            }

            m_control.ToolTipTitle = Resource.s71133120;
            // All tooltips are attached to the one parent control, so each visit replaces the text
            // shown for the whole view.
            m_control.SetToolTip( m_parentControl, description.ToString() );

        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении статического текста.
        /// </summary>
        /// <param name="a_obj">Статический текст.</param>
        public override void Visit( dbgStaticText a_obj )
        {
            base.Visit( a_obj );
            m_control.ToolTipTitle = String.Empty;
            // A single space keeps the tooltip registered; an empty caption would make the ToolTip
            // show nothing.
            m_control.SetToolTip( m_parentControl, " " );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении текста.
        /// </summary>
        /// <param name="a_obj">Текст.</param>
        public override void Visit( dbgText a_obj )
        {
            base.Visit( a_obj );
            m_control.ToolTipTitle = Resource.s71133132;
            m_control.SetToolTip( m_parentControl, " " );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении комментария.
        /// </summary>
        /// <param name="a_obj">Комментарий.</param>
        public override void Visit( dbgComment a_obj )
        {
            base.Visit( a_obj );
            m_control.ToolTipTitle = Resource.s71133126;
            m_control.SetToolTip( m_parentControl, " " );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении скрипта.
        /// </summary>
        /// <param name="a_obj">Скрипт.</param>
        public override void Visit( dbgScript a_obj )
        {
            base.Visit( a_obj );
            m_control.ToolTipTitle = Resource.s71133131;
            m_control.SetToolTip( m_parentControl, " " );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении таблицы.
        /// </summary>
        /// <param name="a_obj">Таблица.</param>
        public override void Visit( dbgTable a_obj )
        {
            // Unlike the other visits, the base visit is skipped for tables when no options file
            // is set.
            if ( m_optFile == null )
            {
                return;
            }

            base.Visit( a_obj );

            if ( !m_optFile.Tables.ContainsKey( a_obj.Id ) )
            {
                return;
            }

            domTable table = m_optFile.Tables[ a_obj.Id ];

            StringBuilder description = new StringBuilder();
            description.Append( Resource.s71133138 + ": " );
            description.Append( table.Name );
            description.Append( Environment.NewLine );

            description.Append( Resource.s71133142 + ": " );
            description.Append( domEnumConverterBase< DescriptionLocalisedAttribute >.GetString( typeof( eTableType ), table.Type ) );

            m_control.ToolTipTitle = Resource.s71133118;
            m_control.SetToolTip( m_parentControl, description.ToString() );

        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении Nested-текста.
        /// </summary>
        /// <param name="a_obj">Nested-текст.</param>
        public override void Visit( dbgNestedText a_obj )
        {
            base.Visit( a_obj );

            if ( m_optFile == null )
            {
                return;
            }

            if ( !m_optFile.Texts.ContainsKey( a_obj.Id ) )
            {
                return;
            }

            domText text = m_optFile.Texts[ a_obj.Id ];

            StringBuilder description = new StringBuilder();
            description.Append( Resource.sText + ": " );
            description.Append( text.Name );

            m_control.ToolTipTitle = Resource.sText;
            m_control.SetToolTip( m_parentControl, description.ToString() );

        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении команды.
        /// </summary>
        /// <param name="a_obj">Nested-команда.</param>
        /// <returns>Требуется ли посещать содержимое команды</returns>
        public override bool VisitStart( dbgNestedCommand a_obj )
        {
            base.VisitStart( a_obj );
            // The nested command is handled as a plain command after the nested-specific base
            // visit, so the base hook runs for both types.
            return VisitStart( ( dbgCommand )a_obj );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении команды.
        /// </summary>
        /// <param name="a_obj">Команда.</param>
        /// <returns>Требуется ли посещать содержимое команды</returns>
        public override bool VisitStart( dbgCommand a_obj )
        {
            base.VisitStart( a_obj );
            if ( m_optFile == null )
            {
                return false;
            }

            // Commands absent from the options file get no tooltip, except the built-in "PC" id,
            // which has its own fixed caption.
            if ( !m_optFile.Commands.ContainsKey( a_obj.Id ) && a_obj.Id != "PC" )
            {
                return false;
            }


            StringBuilder description = new StringBuilder();
            if ( m_optFile.Commands.ContainsKey( a_obj.Id ) )
            {
                domCommandBase command = m_optFile.Commands[ a_obj.Id ];

                description.Append( Resource.s71133138 + ": " );
                description.Append( command.Name );
                // The User category is left out of the tooltip; every other category is shown.
                if ( command.Category != Dom.Optfile.eCommandCategory.User )
                {
                    description.Append( Environment.NewLine );
                    description.Append( Resource.s71133168 + ": " );
                    description.Append( domEnumConverterBase< DescriptionLocalisedAttribute >.GetString( typeof( eCommandCategory ), command.Category ) );
                }

                // Добавляем вызов функций для расширенной команды.
                if ( !string.IsNullOrEmpty( a_obj.AdvancedFunction ) )
                {
                    description.Append( Environment.NewLine );
                    description.Append( Resource.s71133156 + ": " );
                    description.Append( a_obj.AdvancedFunction + "()" );
                }

            }
            else
            {
                if ( a_obj.Id == "PC" )
                {
                    description.Append( Resource.s71133138 + ": " );
                    description.Append( "Permanent Comment" );
                }
            }

            m_control.ToolTipTitle = Resource.s71133129;
            m_control.SetToolTip( m_parentControl, description.ToString() );
        
            // Returning false stops the visitor from descending into the command's parameters.
            return false;
        }
        #endregion
    }
}
