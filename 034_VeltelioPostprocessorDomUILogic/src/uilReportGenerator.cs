/*
 * Builds the final HTML report for an optfile by assembling chapter texts held in m_chapters into
 * one main chapter. GenerateReport runs the base step, creates the main chapter, points the Writer
 * at it, and then appends the document start, a nested table of contents, the settings section,
 * the commands table, the parameter tables and the document end, in that order. Every section is
 * gated by IsEnabled, which treats a setting missing from m_settings as switched on. Report
 * returns the main chapter's text. A nested comparer orders chapters by row count, largest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	// Класс для генерации HTML-отчёта
	public class uilReportGenerator: uilReportVisitor
	{
		#region Construction
		/// <summary>
		/// Passes the optfile and the settings map to the base visitor; nothing else is set up
		/// here.
		/// </summary>
		public uilReportGenerator(domOptfile a_optfile, Dictionary<eReportSettings, uilReportContextItem> a_settings)
			: base(a_optfile, a_settings)
		{
		} // Ctor
		#endregion

		#region Operations
		// Сгенерировать отчёт
		public override void GenerateReport()
		{
			// The base step runs first. The chapters read below from m_chapters must be in place
			// before any of the Append methods run.
			base.GenerateReport();
			m_chapters.Add(eReportChapters.main, new uilChapter());
			// From here on, Writer output goes into the main chapter, which is the chapter Report
			// reads its Output from.
			Writer.Chapter = m_chapters[eReportChapters.main];
			// The order of these calls is the order of the report. Contents must come before the
			// body sections, because RefreshChaptersCounter runs at the end of AppendContents.
			Writer.AppendDocumentStart(m_optfile.Name);
			AppendContents();
			AppendGeneral();
			AppendCommands();
			AppendParameters();
			Writer.AppendDocumentEnd();
		} // GenerateReport

		#endregion

		#region Accessors
		// Итоговый отчёт
		public string Report { get { return m_chapters[eReportChapters.main].Output; } }
		#endregion

		#region Aux
		// Проверить, включен ли раздел
		private bool IsEnabled(eReportSettings                     a_settings)
		{
		  // A setting absent from m_settings counts as enabled, so an empty settings map turns on
		  // every section. A present setting is enabled only when its Value is true.
		  return !m_settings.ContainsKey(a_settings) || m_settings[a_settings].Value;
		} // IsEnabled

		// Имя раздела; при отсутствии настройки берётся описание из перечисления
		private string GetSettingName(eReportSettings a_setting)
		{
		  // Prefers the user-visible Name from the settings map. If the setting is absent, it
		  // falls back to the localised description attached to the enum value.
		  return m_settings.ContainsKey(a_setting)
		    ? m_settings[a_setting].Name
		    : domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), a_setting);
		} // GetSettingName

		// Добавить раздел
		private void AppendChapter(eReportChapters a_chapterId, int a_level)
		{
		  // Each chapter is looked up through m_auxChapter2SettingsReflection to find the setting
		  // that controls it. A disabled chapter writes nothing, not even its title.
		  if (IsEnabled(m_auxChapter2SettingsReflection[a_chapterId]))
		    {
		    // Only level 2 gives a second-level title; any other level, such as the 3 used for
		    // group members, gives a third-level title.
		    if (a_level == 2)
		      Writer.AddSecondTitle(GetSettingName(m_auxChapter2SettingsReflection[a_chapterId]));
		    else
		      Writer.AddThirdTitle(GetSettingName(m_auxChapter2SettingsReflection[a_chapterId]));
		    // The chapter text is appended as it stands, with no table around it, unlike
		    // AppendGeneralInitialisation.
		    Writer.Append(m_chapters[a_chapterId].Output);
		    }
		} // AppendChapter

		// Следующие методы добавляют в итоговый отчёт контент из соответсвующих глав...
		private void AppendContents()
		{
		  // The contents are built as nested lists: chapters at level 1, groups at level 2,
		  // entries at level 3. The literal closing tags after each block must match the markup
		  // that the preceding AddContentsTitle call opens, so a change to one needs a change to
		  // the other.
		  Writer.Append("<ul>\n");

		  //.........................................
		  // Start chapter 'Settings'
		  //.........................................
		  if (IsEnabled(eReportSettings.Settings))
		    {
		    // The whole Settings block, with all its groups, is skipped when Settings is disabled.
		    // The same check gates the body in AppendGeneral, so contents and body stay in step.
		    Writer.AddContentsTitle(eReportSettings.Settings, 1);

		    //...............................................
		    // Start group 'SettingsInfo'
		    //...............................................
		    if (IsEnabled(eReportSettings.SettingsInfo))
		      {
		      // A group title and its level 3 lines are written only when the group itself is
		      // enabled.
		      Writer.AddContentsTitle(eReportSettings.SettingsInfo, 2);
		      Writer.AddContentsLine(eReportSettings.SettingsInfoGeneral, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsInfoRevisions, 3);
		      Writer.Append("</ul></li>\n");
		      } // SettingsInfo
		    //...............................................
		    // End group 'SettingsInfo'
		    //...............................................

		    //...............................................
		    // Start group 'SettingsEnvironment'
		    //...............................................
		    if (IsEnabled(eReportSettings.SettingsEnvironment))
		      {
		      Writer.AddContentsTitle(eReportSettings.SettingsEnvironment, 2);
		      Writer.AddContentsLine(eReportSettings.SettingsEnvironmentConfiguration, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsEnvironmentInitialisation, 3);
		      Writer.Append("</ul></li>\n");
		      } // SettingsEnvironment
		    //...............................................
		    // End group 'SettingsEnvironment'
		    //...............................................

		    //...............................................
		    // Start group 'SettingsProgram'
		    //...............................................
		    if (IsEnabled(eReportSettings.SettingsProgram))
		      {
		      Writer.AddContentsTitle(eReportSettings.SettingsProgram, 2);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramGeneral, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramFeedrates, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramArcsAndSplines, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramDrilling, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramACC, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramJoinUp, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsProgramMultiaxis, 3);
		      Writer.AddContentsLine(eReportSettings.generalProgramErrorResponse, 3);
		      Writer.Append("</ul></li>\n");
		      } // SettingsProgram
		    //...............................................
		    // End group 'SettingsProgram'
		    //...............................................

		    Writer.AddContentsLine(eReportSettings.SettingsKinematics, 2);

		    //...............................................
		    // Start group 'SettingsFormat'
		    //...............................................
		    if (IsEnabled(eReportSettings.SettingsFormat))
		      {
		      Writer.AddContentsTitle(eReportSettings.SettingsFormat, 2);
		      Writer.AddContentsLine(eReportSettings.SettingsFormatGeneral, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsFormatBlocks, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsFormatNcComments, 3);
		      Writer.AddContentsLine(eReportSettings.SettingsFormatSubstitutions, 3);
		      Writer.Append("</ul></li>\n");
		      } // SettingsFormat
		    //...............................................
		    // End group 'SettingsFormat'
		    //...............................................

		    Writer.Append("</li></ul></li>\n");
		    } // Settings
		  //.......................................................
		  // End chapter 'Settings'
		  //.......................................................

		  //.........................................
		  // Start chapter 'Commands'
		  //.........................................
		  if (IsEnabled(eReportSettings.Commands))
		    {
		    Writer.AddContentsTitle(eReportSettings.Commands, 1);
		    // Categories are walked in the same map order that AppendCommands uses, so the
		    // contents list them in body order. Only categories whose mapped setting is enabled
		    // are listed.
		    foreach (eReportChapters chapter in m_AuxCommCategories2ChaptersReflection.Values)
		      if (IsEnabled(m_auxChapter2SettingsReflection[chapter]))
			Writer.AddContentsLine(m_auxChapter2SettingsReflection[chapter], 2);
		    Writer.Append("</li></ul>\n");
		    } // Commands
		  //.........................................
		  // End chapter 'Commands'
		  //.........................................

		  //.........................................
		  // Start chapter 'Parameters'
		  //.........................................
		  if (IsEnabled(eReportSettings.ParametersStandard) || IsEnabled(eReportSettings.ParametersUser)
		    || IsEnabled(eReportSettings.ParametersUDP) || IsEnabled(eReportSettings.ParametersMP))
		    {
		    // The Parameters heading depends only on the four parameter kinds, not on the
		    // Parameters setting itself. It appears as soon as any one kind is enabled.
		    Writer.AddContentsTitle(eReportSettings.Parameters, 1);
		    if (IsEnabled(eReportSettings.ParametersStandard))
		      Writer.AddContentsLine(eReportSettings.ParametersStandard, 2);
		    if (IsEnabled(eReportSettings.ParametersUser))
		      Writer.AddContentsLine(eReportSettings.ParametersUser, 2);
		    if (IsEnabled(eReportSettings.ParametersUDP))
		      Writer.AddContentsLine(eReportSettings.ParametersUDP, 2);
		    if (IsEnabled(eReportSettings.ParametersMP))
		      Writer.AddContentsLine(eReportSettings.ParametersMP, 2);
		    Writer.Append("</li></ul>\n");
		    } // Parameters
		  //.........................................
		  // End chapter 'Parameters'
		  //.........................................

		  Writer.Append("</ul>\n");

		  // Called after the contents are written and before any body title is added.
		  Writer.RefreshChaptersCounter();
		} // AppendContents

		/// <summary>
		/// Writes the Settings body. Each group is opened by AppendChaptersGroupStart and closed by
		/// the literal closing tag inside its if block. Kinematics is added directly at level 2,
		/// without a group.
		/// </summary>
		private void AppendGeneral()
		{
		  if (IsEnabled(eReportSettings.Settings))
		    {
		    //...............................................
		    // Start chapter 'Settings'
		    //...............................................
		    Writer.AddFirstTitle(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), eReportSettings.Settings));
		    // This outer block is closed by the final literal closing tag, after the Format group.
		    Writer.Append("<div class=\"lv\">");

		    //...............................................
		    // Start chapter 'Info'
		    //...............................................
		    if (AppendChaptersGroupStart(eReportSettings.SettingsInfo))
		      {
		      AppendChapter(eReportChapters.generalInfoGeneral, 3);
		      AppendChapter(eReportChapters.generalInfoRevision, 3);
		      Writer.Append("\n</div>\n");
		      } // SettingsInfo
		    //...............................................
		    // End chapter 'Info'
		    //...............................................

		    //...............................................
		    // Start chapter 'Environment'
		    //...............................................
		    if (AppendChaptersGroupStart(eReportSettings.SettingsEnvironment))
		      {
		      // The environment chapters go through AppendGeneralInitialisation, so an empty
		      // chapter shows the given resource message instead of an empty table.
		      AppendGeneralInitialisation(eReportChapters.generalEnvironmentConfiguration, Strings.s71145001);
		      AppendGeneralInitialisation(eReportChapters.generalEnvironmentInitialisation, Strings.s71133074);
		      Writer.Append("\n</div>\n");
		      } // SettingsEnvironment
		    //...............................................
		    // End chapter 'Environment'
		    //...............................................

		    //...............................................
		    // Start chapter 'Program'
		    //...............................................
		    if (AppendChaptersGroupStart(eReportSettings.SettingsProgram))
		      {
		      AppendChapter(eReportChapters.generalProgramGeneral, 3);
		      AppendChapter(eReportChapters.generalProgramFeedrates, 3);
		      AppendChapter(eReportChapters.generalProgramArcsAndSplines, 3);
		      AppendChapter(eReportChapters.generalProgramDrilling, 3);
		      AppendChapter(eReportChapters.generalProgramACC, 3);
		      AppendChapter(eReportChapters.generalProgramJoinUp, 3);
		      AppendChapter(eReportChapters.generalProgramMultiaxis, 3);
		      AppendChapter(eReportChapters.generalProgramErrorResponse, 3);
		      Writer.Append("\n</div>\n");
		      } // SettingsProgram
		    //...............................................
		    // End chapter 'Program'
		    //...............................................

		    AppendChapter(eReportChapters.generalKinematics, 2);

		    //...............................................
		    // Start chapter 'Format'
		    //...............................................
		    if (AppendChaptersGroupStart(eReportSettings.SettingsFormat))
		      {
		      AppendChapter(eReportChapters.generalFormatGeneral, 3);
		      AppendChapter(eReportChapters.generalFormatBlocks, 3);
		      AppendChapter(eReportChapters.generalFormatNcComments, 3);
		      AppendChapter(eReportChapters.generalFormatSubstitutions, 3);
		      Writer.Append("\n</div>\n");
		      } // SettingsFormat
		    //...............................................
		    // End chapter 'Format'
		    //...............................................

		    Writer.Append("</div>");
		    } // Settings
		  //.......................................................
		  // End chapter 'Settings'
		  //.......................................................
		} // AppendGeneral

		// Начать группу разделов, если она включена
		private bool AppendChaptersGroupStart(eReportSettings            a_setting)
		{
		  if (IsEnabled(a_setting))
		    {
		    // The group title is taken from the enum description, not from the setting's Name as
		    // GetSettingName would use.
		    Writer.AddSecondTitle(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), a_setting));
		    Writer.Append("<div class=\"lv\">\n");
		    // Returning true tells the caller that it opened a block and must append the closing
		    // tag itself.
		    return true;
		    } // True
		  return false;
		} // AppendChaptersGroupStart
		private void AppendGeneralInitialisation(eReportChapters a_chapter, string a_sNotFoundMsg)
		{
		  // A disabled chapter is skipped entirely, title included.
		  if (!IsEnabled(m_auxChapter2SettingsReflection[a_chapter]))
		    return;
		  Writer.AddThirdTitle(GetSettingName(m_auxChapter2SettingsReflection[a_chapter]));
		  // Null or empty output prints the not-found message as an h6 line. Otherwise the chapter
		  // text is wrapped in a table.
		  if (string.IsNullOrEmpty(m_chapters[a_chapter].Output))
		    Writer.Append("<h6>" + a_sNotFoundMsg + "</h6>\n");
		  else
		    {
		    Writer.BeginTable();
		    Writer.Append(m_chapters[a_chapter].Output);
		    Writer.EndTable();
		    } // Chapter
		} // AppendGeneralInitialisation

		// Вывести заголовок и цепочки команд
		private void AppendCommands()
		{
		  // When Commands is disabled, the heading, the table and every category are all skipped.
		  if (!IsEnabled(eReportSettings.Commands))
		    return;
		  Writer.AddFirstTitle(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), eReportSettings.Commands));
		  // Counts the table's columns, starting with 1 for the always-present name column and
		  // adding 1 for each optional column enabled below. For example, with State and Preview
		  // on and Advanced off, the count is 3. AppendCommandCategory uses the count for its
		  // category title rows, so it must be final before the categories are appended.
		  m_iColumnsInCommandTable = 1; // колонка имени

		  Writer.Append("<div class=\"lv\">\n");
		  Writer.BeginTable();

		  //...................................
		  // Заголовок
		  //...................................
		  Writer.BeginRow();
		  // The name header cell is always written, whatever the settings are.
		  Writer.Append("\n<th width=\"25%\">" + Strings.s71133064 + "</th>\n");
		  if (IsEnabled(eReportSettings.CommandsState))
		    {
		    Writer.Append("<th width=\"10%\">" + Strings.s71133100 + "</th>\n");
		    ++m_iColumnsInCommandTable;
		    } // Info
		  if (IsEnabled(eReportSettings.CommandsAdvanced))
		    {
		    Writer.Append("<th width=\"20%\">" + Strings.s71133094 + "</th>\n");
		    ++m_iColumnsInCommandTable;
		    } // Advanced
		  if (IsEnabled(eReportSettings.CommandsPreview))
		  {
		    Writer.AddTitleCell(Strings.s71133087);
		    ++m_iColumnsInCommandTable;
		  } // Preview
		  Writer.EndRow();
		  //...................................
		  // Конец Заголовка
		  //...................................

		  Writer.Append(m_chapters[eReportChapters.specificationCommandsProgramStart].Output);
		  // These three chapters, together with the program-start chapter appended just above, go
		  // in ahead of every category. They are added without a category title and without any
		  // enabled check.
		  Writer.Append(m_chapters[eReportChapters.specificationCommandsToolpathStart].Output);
		  Writer.Append(m_chapters[eReportChapters.specificationCommandsToolpathEnd].Output);
		  Writer.Append(m_chapters[eReportChapters.specificationCommandsProgramEnd].Output);
		  // Each category is appended in map order. AppendCommandCategory drops categories that
		  // have no rows.
		  foreach (eReportChapters category in m_AuxCommCategories2ChaptersReflection.Values)
		    AppendCommandCategory(category);

		  Writer.EndTable();
		  Writer.AppendLine("</div>");
		  Writer.AppendLine();
		  Writer.AppendLine();
		} // AppendCommands

		// Вывести переменные
		private void AppendParameters()
		{
		  // This check must match the one in AppendContents, or the contents would list a section
		  // the body lacks, or the reverse.
		  if (IsEnabled(eReportSettings.ParametersStandard) || IsEnabled(eReportSettings.ParametersUser)
		    || IsEnabled(eReportSettings.ParametersUDP) || IsEnabled(eReportSettings.ParametersMP))
		    {
		  Writer.AddFirstTitle(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), eReportSettings.Parameters));
		    // Each table checks its own setting. The four kinds always appear in this fixed order.
		    AppendParametersTable(eReportChapters.ParametersStandard);
		    AppendParametersTable(eReportChapters.ParametersUser);
		    AppendParametersTable(eReportChapters.ParametersUDP);
		    AppendParametersTable(eReportChapters.ParametersMP);
		    Writer.AppendLine();
		    } // enabled
		} // AppendParameters
		/// <summary>
		/// When a kind is enabled, its wrapper block and title are written even if the chapter is
		/// missing or empty. The table itself is added only when the chapter exists and has text.
		/// </summary>
		private void AppendParametersTable(eReportChapters a_chapter)
		{
		  if (IsEnabled(m_auxChapter2SettingsReflection[a_chapter]))
		    {
		    Writer.AppendLine("<div>");
		    Writer.AddSecondTitle(GetSettingName(m_auxChapter2SettingsReflection[a_chapter]));
		    if (m_chapters.ContainsKey(a_chapter) && !string.IsNullOrEmpty(m_chapters[a_chapter].Output))
		      {
		      Writer.BeginTable();
		      // Counts the columns the same way as the commands table, starting at 1 for the name
		      // column. States adds two columns, states and value, so Type plus States gives 1 + 1
		      // + 2 = 4. The count sets the span of the category rows below.
		      m_iColumnsInParametersTable = 1; // колонка имени
		      Writer.BeginRow();
		      Writer.AddTitleCell(Strings.sName);
		      if (IsEnabled(eReportSettings.ParameterType))
		  	{
		  	Writer.AddTitleCell(Strings.sType);
		  	++m_iColumnsInParametersTable;
		  	} // Type
		      if (IsEnabled(eReportSettings.ParameterUnits))
		  	{
		  	Writer.AddTitleCell(Strings.sUnits);
		  	++m_iColumnsInParametersTable;
		  	} // Units
		      if (IsEnabled(eReportSettings.ParameterPrefix))
		  	{
		  	Writer.AddTitleCell(Strings.sPrefix);
		  	++m_iColumnsInParametersTable;
		  	} // Prefix
		      if (IsEnabled(eReportSettings.ParameterPostfix))
		  	{
		  	Writer.AddTitleCell(Strings.sPostfix);
		  	++m_iColumnsInParametersTable;
		  	} // Postfix
		      if (IsEnabled(eReportSettings.GroupStates))
		  	{
		  	Writer.AddTitleCell(Strings.sStates);
		  	Writer.AddTitleCell(Strings.sValue);
		  	m_iColumnsInParametersTable += 2; // Value and states
		  	} // States
		      Writer.EndRow();

		      // Non-standard kinds append their chapter text directly. For the standard kind, the
		      // chapter text only serves the emptiness check above, and the rows come from
		      // m_parameterCategories instead.
		      if (a_chapter != eReportChapters.ParametersStandard)
		        Writer.AppendLine(m_chapters[a_chapter].Output);
		      else
		        {
		        foreach (KeyValuePair<eParameterCategory, uilChapter> category in m_parameterCategories)
		          {
		          // Each standard parameter category gets a title row spanning all counted
		          // columns, followed by that category's rows.
		          Writer.AddCommandCategoryTitle(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eParameterCategory), category.Key), m_iColumnsInParametersTable);
		          Writer.AppendLine(category.Value.Output);
		          } // foreach
		        } // Standard

		      Writer.EndTable();
		      } // not empty
		    Writer.AppendLine("</div>");
		    Writer.AppendLine();
		    } // enabled
		} // AppendParametersTable

		// Вывести категорию команд
		private void AppendCommandCategory(eReportChapters            a_eChapterId)
		{
		  // A category with no text adds nothing, so empty categories get no title row.
		  string sInfo = m_chapters[a_eChapterId].Output;
		  if (string.IsNullOrEmpty(sInfo))
		    return;
		  // A setting missing from m_settings skips the category here, unlike IsEnabled. Its Value
		  // is not consulted; only its Name is used, as the text of the title row.
		  if (!m_settings.ContainsKey(m_auxChapter2SettingsReflection[a_eChapterId]))
		    return;
		  Writer.AddCommandCategoryTitle(m_settings[m_auxChapter2SettingsReflection[a_eChapterId]].Name,
		    m_iColumnsInCommandTable);
		  Writer.Append(sInfo);
		} // AppendCommandCategory

		#endregion

		#region Auxiliary type
		// Компаратор, сравнивающий главы отчёта по размеру таблицы
		public class ComparerByRowCount : IComparer<uilChapter>
		{
		  // Compare
		  public int Compare(uilChapter x, uilChapter y)
		    {
		    // More rows sort first: for rows 5 and 3, the call 3.CompareTo(5) is negative, so the
		    // chapter with 5 comes first. When row counts are equal, the chapters are ordered by
		    // their Output text using string.CompareTo.
		    return y.RowsCount == x.RowsCount ? x.Output.CompareTo(y.Output) : y.RowsCount.CompareTo (x.RowsCount);
		    } // Compare    
		} // ComparerByRowCount class
		#endregion

		} // uilReportGenerator class
} // Veltelio.Postprocessor.Dom.UILogic namespace
