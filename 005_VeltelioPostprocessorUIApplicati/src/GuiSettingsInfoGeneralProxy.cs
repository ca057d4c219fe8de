/*
 * Exposes the general information block of the option file to the settings grid as editable and
 * read-only properties. The proxy takes its domInfo from Optfile.Info when it is built, and each
 * getter reads from it. Editable setters do not write the field; instead they send a command with
 * the new value through domModificationManagerEx, so changes pass through the modification
 * manager. The attributes name localised labels, descriptions, categories and ordering for the
 * grid, while a custom type converter and a notes editor shape how values display and are edited.
 */
using System;
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	[TypeConverter(typeof(guiOptfileInfoConverter))]
	public class guiSettingsInfoGeneralProxy : guiSettingsProxyBase
	{
		/// <summary>
		/// The new instance here is replaced in the constructor, so the getters read the option
		/// file's own info object.
		/// </summary>
		private domInfo m_info = new domInfo();
		
		
		#region Construction

		public guiSettingsInfoGeneralProxy(guiSettingsGrid a_parent)
			: base(a_parent)
		{
			m_info = Optfile.Info;
		}

		#endregion
		
		#region Properties

		[DisplayName("sCustomerName")]
		[Description("s71133553")]
		[Category("sCustomer")]
		[PropertyOrder(10)]
		public string CustomerName
		{
			get
			{
				return m_info.CustomerName;
			}
			set
			{
				// The value is wrapped in a one-element argument array with a command that names
				// the field, and the setter itself leaves m_info untouched.
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoCustomerName, new object[] {value});
			}
		}

		[DisplayName("sControllerManufacturer")]
		[Description("s71133564")]
		[PropertyOrder(20)]
		[Category("sController")]
		public string ControllerManufacturer
		{
			get
			{
				return m_info.ControllerManufacturer;
			}
			set
			{
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoControllerManufacturer, new object[] {value});
			}
		}

		[DisplayName("sControllerSeries")]
		[Description("s71133561")]
		[PropertyOrder(30)]
		[Category("sController")]
		public string ControllerSeries
		{
			get
			{
				return m_info.ControllerSeries;
			}
			set
			{
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoControllerSeries, new object[] {value});
			}
		}

		[DisplayName("sMachineToolManufacturer")]
		[Description("s71133565")]
		[PropertyOrder(40)]
		[Category("sMachineTool")]
		public string MachineToolManufacturer
		{
			get
			{
				return m_info.MachineToolManufacturer;
			}
			set
			{
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoMachineToolManufacturer, new object[] {value});
			}
		}

		[DisplayName("sMachineToolModel")]
		[Description("s71133562")]
		[PropertyOrder(50)]
		[Category("sMachineTool")]
		public string MachineToolModel
		{
			get
			{
				return m_info.MachineToolModel;
			}
			set
			{
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoMachineToolModel, new object[] {value});
			}
		}

		[DisplayName("sCreatedDate")]
		[Description("s71133552")]
		[Category("sCreated")]
		[PropertyOrder(60)]
		public DateTime CreatedDate
		{
			get
			{				
                // The stored value is passed through ToLocalTime for display, and with no setter
                // the grid shows it read-only.
                return TimeZone.CurrentTimeZone.ToLocalTime(m_info.CreatedDate);
			}
		}

		[DisplayName("sCreatedBy")]
		[Description("s71133548")]
		[Category("sCreated")]
		[PropertyOrder(70)]
		public string CreatedBy
		{
			get
			{
				return m_info.CreatedBy;
			}
		}

		[DisplayName("sLastModifiedDate")]
		[Description("")]
		[Category("sModified")]
		[PropertyOrder(80)]
		public DateTime LastModifiedDate
		{
			get
			{				
                return TimeZone.CurrentTimeZone.ToLocalTime(m_info.LastModifiedDate);
			}
		}

		[DisplayName("sLastModifiedBy")]
		[Description("")]
		[Category("sModified")]
		[PropertyOrder(90)]
		public string LastModifiedBy
		{
			get
			{
				return m_info.LastModifiedBy;
			}
		}

		[DisplayName("sLastModifiedIn")]
		[Description("")]
		[Category("sModified")]
		[PropertyOrder(100)]
		public string LastModifiedIn
		{
			get
			{
				return m_info.LastModifiedIn;
			}
		}

		[DisplayName("sFormatVersion")]
		[Description("")]
		[Category("sModified")]
		[PropertyOrder(110)]
		public string FormatVersion
		{
			get
			{
				// An empty or missing version is shown as the version the writer currently
				// produces, so an option file without one reads as current.
				if (String.IsNullOrEmpty(m_info.FormatVersion))
				{
					return domOptfileWriter.CurrentVersionAsString;
				}
				else
				{
					return m_info.FormatVersion;
				}
			}
		}

		[DisplayName("sSpecialNotes")]
		[Description("s71133415")]
        [Category("sModified")]
        [PropertyOrder(120)]
        [Editor(typeof(guiSpecialNotesEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SpecialNotes
        {
			get
			{
				// Line breaks become spaces so multi-line notes show on one grid row, while the
				// setter passes edits on unchanged.
				return m_info.SpecialNotes.Replace(Environment.NewLine, " ");
			}
			set
			{
				domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.InfoSpecialNotes, new object[] {value});
			}
		}

		/// <summary>
		/// Hidden from the grid, it gives code direct access to the same domInfo the properties
		/// read.
		/// </summary>
		[Browsable(false)]
		public domInfo Item
		{
			get
			{
				return m_info;
			}
		}

		#endregion
	}
}
