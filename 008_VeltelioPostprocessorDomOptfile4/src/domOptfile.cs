/*
 * Serves as the root of the option-file model: it holds each section, is set as the parent of each
 * one it is given, and relays every notification to its NotificationManager. Each section setter
 * stores the section, points its Parent back here and raises a notification, Update for all but
 * Protection, which raises SetProtection. Accept visits the sections in a fixed order, and the
 * visitor must also implement IKinematicsVisitor. AssignAxesToParameters and the Kinematics setter
 * link axis parameters to axes of the current kinematic chain, and Save writes the model as XML
 * and records the target as File.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfile : domElement<object, IOptfileVisitor>
    {
        protected domCommandList m_CommandList;
        #region members
        private FileInfo m_file;
        protected domFormatList m_FormatList;
        protected domInfo m_Info;
        protected bool m_IsNone;
        protected INotifier m_NotificationManager;
        protected domParameterList m_ParameterList;
        protected domProtection m_Protection;
        protected domRunTimeEventList m_RunTimeEvents;
        protected domScript m_Script;
        protected domStructureList m_StructureList;
        protected domTableList m_TableList;
        protected domCharacterSubstitutionList m_CharacterSubstitutionList;
        protected domGeneral m_General;
        protected domMultiaxis m_Multiaxis;
        protected domRetractReconfigure m_RetractReconfigure;
        protected domKinematics m_Kinematics;
        protected domACC m_ACC;
        protected domArcsSplines m_ArcsSplines;
        protected domDrilling m_Drilling;
        protected string m_FileCreatorVersion=string.Empty;
        #endregion
        #region constructors

        public domOptfile()
        {
            // Reads the informational version attribute of the assembly that defines the runtime
            // type; indexing [0] needs that attribute to be present.
            AssemblyInformationalVersionAttribute fileVersionAttribute = GetType().Assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true)[0] as AssemblyInformationalVersionAttribute;
            // Dots become commas, so a.b.c is stored as a,b,c.
            m_FileCreatorVersion = fileVersionAttribute.InformationalVersion.Replace('.', ',');
        }
        #endregion


        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Sections are visited in this order, and each field must be set beforehand or the
            // call throws a NullReferenceException.
            m_Protection.Accept(a_visitor);
            m_Info.Accept(a_visitor);
            m_General.Accept(a_visitor);
            // The cast throws InvalidCastException when the visitor does not also implement
            // IKinematicsVisitor.
            m_Kinematics.Accept((IKinematicsVisitor)a_visitor);
            m_Drilling.Accept(a_visitor);
            m_ACC.Accept(a_visitor);
            m_ArcsSplines.Accept(a_visitor);
            m_RetractReconfigure.Accept(a_visitor);
            m_Multiaxis.Accept(a_visitor);
            m_CharacterSubstitutionList.Accept(a_visitor);
            m_RunTimeEvents.Accept(a_visitor);
            m_FormatList.Accept(a_visitor);
            m_ParameterList.Accept(a_visitor);
            m_TableList.Accept(a_visitor);
            m_StructureList.Accept(a_visitor);
            m_CommandList.Accept(a_visitor);
            m_Script.Accept(a_visitor);
        }

        public void AssignAxesToParameters()
        {
            // Collects axes that have no MACH/WMACH parameters named after them, so they can be
            // matched by kind afterwards.
            List<domAxisBase> axisList= new List<domAxisBase>();

            // Clearing every link first keeps axes from an earlier assignment from surviving.
            foreach (domParameterAxis parameterAxis in this.Parameters.Axes)
            {
                parameterAxis.Axis = null;
            }
            foreach (IAxis item in m_Kinematics.AxisChain)
            {  
                domAxisBase axis = (domAxisBase) item;
                // Name match first: an axis named A takes MACHA and WMACHA when both exist.
                if(this.Parameters.ContainsKey("MACH"+axis.Name) && this.Parameters.ContainsKey("WMACH"+axis.Name))
                {
                    (this.Parameters["MACH" + axis.Name] as domParameterAxis).Axis = axis;
                    (this.Parameters["WMACH" + axis.Name] as domParameterAxis).Axis = axis;
                }
                else
                    axisList.Add(axis);
             }
            // Axes that found no named parameters each take a free parameter of their own kind, in
            // the order Find returns them.
            foreach (domAxisBase axis in axisList)
            {
                // Only non-workplane parameters of the axis's kind (rotary or linear) are matched here.
                foreach (domParameterAxis  paramer in this.Parameters.Find(a_parameter => (a_parameter is domParameterAxis && (a_parameter as domParameterAxis).IsRotary == (axis.Type == eAxisType.Rotary) && (a_parameter as domParameterAxis).IsWorkplaneAxis == false )))
                {
                    // Skipping linked parameters keeps two axes from sharing one, including those
                    // linked by name above.
                    if (paramer.Axis == null)
                    {
                        // The workplane twin is found by prefixing W to the Id, so MACHA also
                        // links WMACHA; the break gives each axis at most one pair.
                        paramer.Axis = axis;
                        (this.Parameters["W" + paramer.Id] as domParameterAxis).Axis = axis;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Relinks each linked axis parameter to the axis with the same name in the current chain;
        /// when no axis has that name the link stays null, and unlinked parameters stay unlinked.
        /// </summary>
        protected void ReassignAxisParametersToNewKinematics()
        {
            foreach (domParameterAxis axisParameter in this.Parameters.Axes)
            {
                if (axisParameter.Axis != null)
                {
                    string axisName = axisParameter.Axis.Name;
                    axisParameter.Axis = null;
                    foreach (IAxis axis in Kinematics.AxisChain)
                    {
                        domAxisBase axis2 = (domAxisBase)axis;
                        // The scan does not stop at a match, so if several axes share a name the
                        // last one wins.
                        if (axis2.Name.Equals(axisName))
                            axisParameter.Axis = axis2;
                    }
                }
            }
        }

        public void Save(string a_fileName)
        {
            //Check whether the path to the directory exists if not create the directory
            domOptfileWriter writer = new domOptfileWriter();
            // The XML document is built before any directory or file is touched.
            XmlDocument document = writer.Write(this);
            string directoryname = Path.GetDirectoryName(a_fileName);
            // A bare file name has an empty directory part, so nothing is created and the current
            // directory is used.
            if (!string.IsNullOrEmpty(directoryname) && ! Directory.Exists(directoryname))
            {
                Directory.CreateDirectory(directoryname);
            }

            // File is updated before writing, so Name and the parameterless Save follow the new
            // path.
            File = new FileInfo(a_fileName);
            // CreateText overwrites an existing file; the using block closes the writer once the
            // document is saved.
            using (StreamWriter sr = File.CreateText())
            {
                document.Save(sr);
            }
            // Listeners hear of the new name only after the file has been written.
            Notify(this.CreateNotification(eAction.Rename, this));

        }
        public void Save()
        {
            // Needs File to be set, otherwise File.FullName throws a NullReferenceException.
            Save(File.FullName);
        }


        #region Properties

        [Comparable]
        public domCommandList Commands
        {
            get { return m_CommandList; }
            set
            {
                // Section setters need a non-null value, since they set its Parent right away.
                m_CommandList = value;
                m_CommandList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }
        [Comparable]
        public string FileCreatorVersion
        {
            get { return m_FileCreatorVersion; }
            set
            {
                m_FileCreatorVersion = value;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        /// <summary>
        /// Unlike the section setters, assigning File raises no notification.
        /// </summary>
        public FileInfo File
        {
            get { return m_file; }
            set { m_file = value; }
        }

        [Comparable]
        public domFormatList Formats
        {
            get { return m_FormatList; }
            set
            {
                m_FormatList = value;
                m_FormatList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domInfo Info
        {
            get { return m_Info; }
            set
            {
                m_Info = value;
                m_Info.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        public bool IsNone
        {
            get { return m_IsNone; }
        }

        public string Name
        {
            get
            {
                // Stays null until the model is saved or File is assigned; job.opt gives job.
                if (File == null)
                {
                    return null;
                }
                return Path.GetFileNameWithoutExtension(File.Name);
            }
        }

        public INotifier NotificationManager
        {
            get { return m_NotificationManager; }
            set
            {
                // Notify reads the field, so this Update goes to the new manager.
                m_NotificationManager = value;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domParameterList Parameters
        {
            get { return m_ParameterList; }
            set
            {
                m_ParameterList = value;
                m_ParameterList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domProtection Protection
        {
            get { return m_Protection; }
            set
            {
                m_Protection = value;
                m_Protection.Parent = this;
                // Protection raises SetProtection instead of the Update that the other sections
                // raise.
                Notify(CreateNotification(eAction.SetProtection, this));
            }
        }

        [Comparable]
        public domRunTimeEventList RunTimeEvents
        {
            get { return m_RunTimeEvents; }
            set
            {
                m_RunTimeEvents = value;
                m_RunTimeEvents.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domScript Script
        {
            get { return m_Script; }
            set
            {
                m_Script = value;
                m_Script.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domStructureList Structures
        {
            get { return m_StructureList; }
            set
            {
                m_StructureList = value;
                m_StructureList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domTableList Tables
        {
            get { return m_TableList; }
            set
            {
                m_TableList = value;
                m_TableList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domCharacterSubstitutionList CharacterSubstitutions
        {
            get { return m_CharacterSubstitutionList; }
            set
            {
                m_CharacterSubstitutionList = value;
                m_CharacterSubstitutionList.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domGeneral General
        {
            get { return m_General; }
            set
            {
                m_General = value;
                m_General.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domMultiaxis Multiaxis
        {
            get { return m_Multiaxis; }
            set
            {
                m_Multiaxis = value;
                m_Multiaxis.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domRetractReconfigure RetractReconfigure
        {
            get { return m_RetractReconfigure; }
            set
            {
                m_RetractReconfigure = value;
                m_RetractReconfigure.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domKinematics Kinematics
        {
            get { return m_Kinematics; }
            set
            {
                m_Kinematics = value;
                m_Kinematics.Parent = this;
                // When the kinematics change, the parameters will have reference to axes of
                // the previous active configuration. Reassign all active axis parameters to 
                // the axis with the same name in the new configuration, if there is one.
                ReassignAxisParametersToNewKinematics();
                // The Update comes after relinking, so listeners see parameters already pointing
                // at the new axes.
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domACC ACC
        {
            get { return m_ACC; }
            set
            {
                m_ACC = value;
                m_ACC.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domArcsSplines ArcsSplines
        {
            get { return m_ArcsSplines; }
            set
            {
                m_ArcsSplines = value;
                m_ArcsSplines.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        [Comparable]
        public domDrilling Drilling
        {
            get { return m_Drilling; }
            set
            {
                m_Drilling = value;
                m_Drilling.Parent = this;
                Notify(CreateNotification(eAction.Update, this));
            }
        }

        #endregion

        public override void Notify(INotification a_notification)
        {
            // All notifications from this root are routed through domNotifier to the current
            // manager.
            domNotifier.NotifyAddressee(m_NotificationManager, a_notification);
        }

        public override eContext Context
        {
            get { return eContext.Optfile; }
        }



        #region IChild Members

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
