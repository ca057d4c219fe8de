/*
 * Builds an XHTML report as one string by appending markup to the Output of the chapter currently
 * assigned. Chapter must therefore be set before any append call, and AppendDocumentStart, which
 * empties Output, must come before the body. Three counters number headings at three levels and
 * are also joined into element ids such as "lv231", which contents entries link to as "#lv231".
 * Contents entries and headings advance the same counters, and RefreshChaptersCounter zeroes them
 * so a later pass can rebuild the same numbers. The settings dictionary decides which contents
 * lines appear.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public class uilHTMLWriter
	{
	   /// <summary>
	   /// Target of every append; it stays null until Chapter is set, so any append before that
	   /// throws.
	   /// </summary>
	   protected uilChapter m_chapter;
		/// <summary>
		/// Heading counters for levels 1 to 3; AddFirstTitle resets levels 2 and 3, and
		/// AddSecondTitle resets level 3.
		/// </summary>
		protected int m_iChapterLv1;
		protected int m_iChapterLv2;
		protected int m_iChapterLv3;
		/// <summary>
		/// Report settings keyed by enum value; AddContentsLine treats a setting missing from it as
		/// enabled.
		/// </summary>
		protected Dictionary<eReportSettings, uilReportContextItem> m_settings ;

		// constructor
		public uilHTMLWriter(Dictionary<eReportSettings, uilReportContextItem> a_settings)
		{
			m_iChapterLv1 = 0;
			m_iChapterLv2 = 0;
			m_iChapterLv3 = 0;
			m_settings = a_settings;
		}

		// active chapter
		public uilChapter Chapter
		{
			get { return m_chapter;}
			set { m_chapter = value;}
		}

		// append custom formatted HTML
		public void Append(string a_html)
		{
            // Strings are immutable, so every append builds a new copy of the whole chapter text
            // written so far.
            m_chapter.Output += a_html;
		}
      
		// append <br/> and new line
		public void AppendLine()
		{
         m_chapter.Output += "<br/>" + Environment.NewLine;
		}

		// append string and new line
		public void AppendLine(string a_text)
		{
         m_chapter.Output += a_text + Environment.NewLine;
		}

		// Pretty formatting - add section third title
		public void AddThirdTitle(string a_text)
		{
			m_iChapterLv3++;
         // With counters 2, 3 and 1 this writes <h5 id="lv231">2.3.1. text</h5>.
         AppendLine("<h5 id=\"lv" + m_iChapterLv1 + m_iChapterLv2 + m_iChapterLv3 + "\">" 
            + m_iChapterLv1 
            + "." + m_iChapterLv2
            + "." + m_iChapterLv3 
            + ". " + a_text + "</h5>" );
		}

		// Pretty formatting - add section category title
		public void AddCommandCategoryTitle(string a_sText, int a_iColumns)
		{
			m_iChapterLv2++;
			// Advances level 2 like AddSecondTitle but leaves level 3 unchanged and shows no
			// number; the id still follows the lvXY pattern, so a contents link can point at this
			// table row.
			AppendLine("<tr class=\"th2\" id=\"lv" + m_iChapterLv1 + m_iChapterLv2 + "\"><th colspan=\""+a_iColumns+"\"><div>" + a_sText + "</div></th></tr>");
		}
		
      // Pretty formatting - add section second title
		public void AddSecondTitle(string a_text)
		{
			m_iChapterLv3 = 0;
			m_iChapterLv2++;
			AppendLine("<h4 id=\"lv" + m_iChapterLv1 + m_iChapterLv2 + "\">"
            + m_iChapterLv1 
            + "." + m_iChapterLv2
            + ". " + a_text + "</h4>" );
		}
		
		// Pretty formatting - add section first title
		public void AddFirstTitle(string a_text)
		{
			m_iChapterLv1++;
			// A new first-level section restarts the numbering below it, so after 2.3.1 this
			// heading is numbered 3 and the next second title is 3.1.
			m_iChapterLv2 = m_iChapterLv3 = 0;
			AppendLine("<h3 id=\"lv" + m_iChapterLv1 + "\">"
            + m_iChapterLv1 
            + ". " + a_text + "</h3>" );
		}

		// add table row with array of cells
		public void AddRow(string[] a_list)
		{
		   BeginRow();
			foreach (string text in a_list) AddCell(text);
		   EndRow();		   
		}

		// add table row with 2 cells
		public void AddRow(string a_text1, string a_text2)
		{
		   BeginRow();
			AddCell(a_text1);
			AddCell(a_text2);
		   EndRow();		   
		}

		// add table row with 3 cells
		public void AddRow(string a_text1, string a_text2, string a_text3)
		{
		   BeginRow();
			AddCell(a_text1);
			AddCell(a_text2);
			AddCell(a_text3);
		   EndRow();		   
		}

		// add simple row
		public void AddRow(string[] a_list, bool a_title)
		{
			// Title rows are written with th cells; otherwise this falls back to an ordinary data
			// row.
			if (a_title)
			{
		      BeginRow();
				foreach (string text in a_list) 
				   AddTitleCell(text);
		      EndRow();		   
			}
			else
				AddRow(a_list);
		}

		// begin table definition
		public void BeginTable()
		{
			AppendLine("<table>");
		}

		// end table definition
		public void EndTable()
		{
			AppendLine("</table>");
			// The extra br tag separates the table from the content that follows it.
			AppendLine();
		}

      // begin table row definition
      public void BeginRow()
      {
         Append("<tr>");
      }
      
      // begin table row definition with mouse over style
      public void BeginHighlitedRow()
      {
         Append("<tr onmouseover=\"this.style.background='#E8E8F5'\" onmouseout=\"this.style.background='#f0f0FF'\">");
      }

      // end table row definition
      public void EndRow()
      {
         AppendLine("</tr>");
      }

      // add cell
      public void AddCell(string a_text)
      {
			// Null or empty text still yields a cell containing a non-breaking space, so the cell
			// is not rendered empty.
			Append(String.IsNullOrEmpty(a_text) ? "<td>&nbsp;</td>" : "<td>" + Text2Html(a_text) + "</td>");
      }

		 // convert text to HTML formatting
      private string Text2Html(string a_text)
      {
			if (string.IsNullOrEmpty(a_text))
				return "&nbsp;";
			// Newlines become br tags so multi-line values keep their breaks; the text is
			// otherwise inserted unchanged.
			return a_text.Replace("\n", "<br/>\n");
      }

      // add cell HSPAN format
      public void AddCellHSpan(string a_text, int a_count)
      {
         // A count of 1 or less needs no colspan, so an ordinary cell is written instead; the same
         // rule applies to the other span methods.
         if (a_count > 1)
				Append("<td colspan=\"" + a_count + "\">" + Text2Html(a_text) + "</td>");
         else
            AddCell(a_text);
      }

      // add cell VSPAN format
      public void AddCellVSpan(string a_text, int a_count)
      {
         if (a_count > 1)
            Append("<td rowspan=\"" + a_count + "\">" + Text2Html(a_text) + "</td>");
         else
            AddCell(a_text);
      }

      // add cell as title
      public void AddTitleCell(string a_text)
      {
			Append("<th>" + Text2Html(a_text) + "</th>");
      }

      // add cell HSPAN format as title
      public void AddTitleCellHSpan(string a_text, int a_count)
      {
         if (a_count > 1)
            Append("<th colspan=" + a_count.ToString() + ">" + Text2Html(a_text) + "</th>");
         else
            AddTitleCell(a_text);
      }

      // add cell VSPAN format as title
      public void AddTitleCellVSpan(string a_text, int a_count)
      {
         if (a_count > 1)
            Append("<th rowspan=" + a_count.ToString() + ">" + Text2Html(a_text) + "</th>");
         else
            AddTitleCell(a_text);
      }

		/// <summary>
		/// Returns the text unchanged, or "0" when it is null or empty.
		/// </summary>
		public string convert(string a_text)
		{
         string iRes = "0";

         if (!String.IsNullOrEmpty(a_text))
            iRes = a_text;

         return iRes;
		}

		/// <summary>
		/// Zeroes all three counters so a second pass over the same sections, such as contents and
		/// then headings, produces the same numbers and ids.
		/// </summary>
		public void RefreshChaptersCounter()
		{
			m_iChapterLv1 = 0;
			m_iChapterLv2 = 0;
			m_iChapterLv3 = 0;
		}

		#region Contents
		
      public void AddContentsText(string a_address, string a_text, string a_numt)
      {
         // a_numt is the visible number prefix, for example "2.3. ", written before the link.
         Append("<li>"+a_numt);
         AddLink(a_address, a_text);
         AppendLine("</li>");
      }

		public void AddContentsLine(eReportSettings a_id, int a_level)
		{
         // A line is written unless its setting exists and is switched off; skipped lines do not
         // advance the counters, so the remaining entries stay consecutively numbered.
         if (!m_settings.ContainsKey(a_id) || m_settings[a_id].Value)
         {
		      string sNum2, sNum3;
            // Level 2 links to the lvXY id of a second-level heading; any other level adds the
            // third counter, so counters 2, 3 and 1 give the link #lv231 and the label "2.3.1. ".
            if (a_level == 2)
            {
               m_iChapterLv2++;
               m_iChapterLv3 = 0;
               sNum2 = "";
               sNum3 = ". ";
            }
            else
            {
               m_iChapterLv3++;
               sNum2 = m_iChapterLv3.ToString();
               sNum3 = "." + m_iChapterLv3 + ". ";
            }
            AddContentsText("#lv" + m_iChapterLv1 + m_iChapterLv2 + sNum2, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), a_id), m_iChapterLv1 + "." + m_iChapterLv2 + sNum3);
         }
		}

		public void AddContentsLine(string a_sTitle)
		{
			// Always treated as level 3, with no settings check.
			m_iChapterLv3++;
			AddContentsText("#lv" + m_iChapterLv1 + m_iChapterLv2 + m_iChapterLv3, a_sTitle, m_iChapterLv1 + "." + m_iChapterLv2 + "." + m_iChapterLv3 + ". ");
		}
		
		public void AddContentsTitle(eReportSettings a_id, int a_level)
		{
			string sNum, sNum2 ;
         // Level 1 starts a new top-level entry and resets level 2; any other level adds a
         // second-level entry linking to #lvXY and resets level 3.
         if (a_level == 1)
         {
            m_iChapterLv1++;
            m_iChapterLv2 = 0;
            sNum = "";
            sNum2 = ". ";
         }
         else
         {
            m_iChapterLv2++;
            m_iChapterLv3 = 0;
            sNum = m_iChapterLv2.ToString();
            sNum2 = "." + m_iChapterLv2+". ";
         }
         Append("<li>" + m_iChapterLv1+sNum2);
         AddLink("#lv"+ m_iChapterLv1 + sNum, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), a_id));
         // The li element and the nested ul are left open, so the contents lines written next nest
         // under this entry.
         AppendLine("<ul>");
		}

		public void AddLink(string a_address, string a_text)
		{
         Append("<a href=\"" + a_address + "\">" + a_text + "</a>");
		}
		#endregion


		public void AppendDocumentEnd()
		{
         AppendLine("</body>");
         AppendLine("</html>");
		}

		// append document start with style
		public void AppendDocumentStart(string a_sName)
		{
         // Discards anything already written to the current chapter, so this must be the first
         // call for a document.
         m_chapter.Output = String.Empty;
         AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
         AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\">");
         AppendLine("<head><title>"+Strings.s71133049+": "+a_sName+"</title>");
         AppendLine("<meta http-equiv='Content-Type' content='text/html; charset=utf-8' />");  
         AppendLine("<style type='text/css'>");
         // The stylesheet resource is inserted as is, without the line break that AppendLine would
         // add.
         m_chapter.Output += Properties.Resources.reportStyles;
         AppendLine("</style>");
         AppendLine("</head>");
         AppendLine("<body>");
         AppendLine("<h2>"+Strings.s71133049+"</h2>");
         AppendLine("<h4>"+Strings.s71133064+": " + a_sName + "</h4>");
		}

	
	}
}
