/*
 * Shows one section of the option file settings in a property grid. Setting SelectedSetting builds
 * a proxy object for the chosen section, passing the grid itself to it. The setter then hands that
 * proxy to the grid as its selected object, along with any context menu the proxy offers. The
 * grid's own context menu is kept from construction so it can be restored when a proxy offers
 * none.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Main.Processor;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiSettingsGrid : guiPropertyGridBase
	{
		eSettings m_setting;
		guiSettingsProxyBase m_proxy;
		prcPreviewProcessor m_previewProcessor;
		ContextMenu m_defaultMenu;
		
		public guiSettingsGrid()
		{
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DrawFlatToolbar = true;
			this.m_setting = eSettings.None;
			this.m_previewProcessor = new prcPreviewProcessor();
			// Captured before any proxy is shown, so the setter can put this menu back whenever
			// the selected proxy supplies no ContextMenuStrip.
			this.m_defaultMenu = this.ContextMenu;
		}

		#region Properties

		public eSettings SelectedSetting
		{
			get
			{
				return m_setting;
			}
			set
			{
				// m_setting starts at None. Reselecting keeps the existing proxy rather than
				// rebuilding it.
				if (value.Equals(m_setting))
				{
					this.Refresh();
					return;
				}

				// Each case builds a fresh proxy bound to this grid, and the previous proxy is
				// simply dropped.
				switch (value)
				{
					case eSettings.InfoGeneral:
						m_proxy = new guiSettingsInfoGeneralProxy(this);
						break;
					case eSettings.ProgramGeneral:
						m_proxy = new guiSettingsProgramGeneralProxy(this);				
						break;
					case eSettings.ProgramCannedCycles:
						m_proxy = new guiSettingsProgramDrillingProxy(this);				
						break;
					case eSettings.ProgramArcsAndSplines:
						m_proxy = new guiSettingsProgramArcSplinesProxy(this);				
						break;
					case eSettings.ProgramFeedRates:
						m_proxy = new guiSettingsProgramFeedRatesProxy(this);				
						break;
					case eSettings.ProgramJoinUp:
						m_proxy = new guiSettingsProgramJoinUpProxy(this);				
						break;
					case eSettings.FormatGeneral:
						m_proxy = new guiSettingsFormatGeneral(this);				
						break;
					case eSettings.FormatBlocks:
						m_proxy = new guiSettingsFormatBlocksProxy(this);				
						break;
					case eSettings.FormatNCComments:
						m_proxy = new guiSettingsFormatNCCommentsProxy(this);				
						break;
					case eSettings.ProgramMultiaxisConfiguration:
						m_proxy = new guiSettingsProgramMXSProxy(this);				
						break;	
					case eSettings.ProgramCoordinatesControl:
						m_proxy = new guiSettingsProgramACCProxy(this);
						break;
					case eSettings.ProgramErrorResponse:
						m_proxy = new guiSettingsProgramErrorResponseProxy(this);
						break;
					case eSettings.Initialisation:
						m_proxy = new guiSettingsInitialisationProxy(this);
						break;
					case eSettings.Protection:
						m_proxy = new guiSettingsProtectionProxy(this);
						break;
					case eSettings.FormatStringVariables:
						m_proxy = new guiSettingsFormatStringVariablesProxy(this);
						break;
					case eSettings.ProgramSupportedCycles:
						m_proxy = new guiSettingsProgramSupportedCyclesProxy(this);
						break;
					// None and any value not listed land here, leaving the grid with no selected
					// object and its default menu.
					default:
						m_proxy = null;
						break;
				}

				this.SelectedObject = m_proxy;
				this.ContextMenuStrip = m_proxy == null ? null : m_proxy.ContextMenu;
				// Mono's grid has a menu of its own, which it shows before ContextMenuStrip.
				this.ContextMenu = this.ContextMenuStrip == null ? m_defaultMenu : null;
				// Stored last, so the equality check above compares against the setting whose
				// proxy is actually shown.
				m_setting = value;
			}
		}

		/// <summary>
		/// Read each time rather than cached, so it follows whatever option file the application
		/// currently holds.
		/// </summary>
		public domOptfile Optfile
		{
			get
			{
				return guiGlobal.Instance.Application.Optfile;
			}
		}	
		#endregion
	}
}
