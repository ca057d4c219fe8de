/*
 * Builds a comparer view of an optfile's machine kinematics. The constructor wraps the table and
 * head chains, turning each kinematic axis into an axis wrapper made by the wrapper factory and
 * labelled lazily with the name of the optfile axis parameter bound to it. Model type, MTD path
 * and both chains are exposed as comparable properties. Copying is handed to the modification
 * executor as a single command carrying clones of both sides' kinematics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Wrapper of machine kinematics. Appropriate for domOptfile.Kinematics
    /// </summary>
    [AllowMerge]
    public class domMachineKinematicsWrapper : domWrapperBase
    {
        private domKinematics m_obj;
        private domKinematicsChainTableWrapper m_table;
        private domKinematicsChainHeadWrapper m_head;

        public domMachineKinematicsWrapper(domOptfile a_obj)
        {
            Optfile = a_obj;
            m_obj = a_obj.Kinematics;

            
            // reset counters for axes
            domAxisLinearWrapper.CurrentNumber = 1;
            // The counters are set to 1 before the table is built and are not reset between table
            // and head, so any numbering the axis wrappers take from them runs on from the table
            // axes into the head axes.
            domAxisRotaryWrapper.CurrentNumber = 1;

            m_table = new domKinematicsChainTableWrapper(m_obj.Table);
            InitAxes(m_table, m_obj.Table, a_obj);

            m_head = new domKinematicsChainHeadWrapper(m_obj.Head);
            InitAxes(m_head, m_obj.Head, a_obj);

            // reset counters for axes
            domAxisLinearWrapper.CurrentNumber = 1;
            domAxisRotaryWrapper.CurrentNumber = 1;
        }

        private void InitAxes(domKinematicsChainBaseWrapper a_kinematicsChainWrapper, domKinematicChainHead a_kinematicsChain, domOptfile a_optfile)
        {
            foreach (var axis in a_kinematicsChain.Axes)
            {
                InitAxis(a_kinematicsChainWrapper, axis, a_optfile);
            }
        }

        private void InitAxes(domKinematicsChainBaseWrapper a_kinematicsChainWrapper, domKinematicChainTable a_kinematicsChain, domOptfile a_optfile)
        {
            // Table axes are wrapped from last to first, while the head overload keeps list order,
            // so for table axes [A, B, C] the wrapper list becomes C, B, A.
            for (int i = a_kinematicsChain.Axes.Count - 1; i >= 0; i--)
            {
                InitAxis(a_kinematicsChainWrapper, a_kinematicsChain.Axes[i], a_optfile);
            }
        }

        private void InitAxis(domKinematicsChainBaseWrapper a_kinematicsChainWrapper, domAxisBase a_axis, domOptfile a_optfile)
        {
            // A lambda is passed instead of a string, so the parameter lookup runs only when it is
            // called and reads the optfile's parameters at that time. The cast gives null for any
            // other wrapper type, and that null is added as is.
            var axisWrapper = domWrapperFactory.Instance.CreateWrapper(a_axis, () => GetParamNameForAxis(a_axis, a_optfile), false) as domAxisBaseWrapper;
            a_kinematicsChainWrapper.Axes.Add(axisWrapper);
        }

        private string GetParamNameForAxis(domAxisBase a_axis, domOptfile a_optfile)
        {
            // Parameters with no bound axis are skipped so o.Axis.Name cannot throw; the first
            // name match wins, and an unmatched axis gets an empty name.
            var param = a_optfile.Parameters.Axes.Where(o => o.Axis != null).FirstOrDefault(o => o.Axis.Name == a_axis.Name);
            return param == null ? String.Empty : param.Name;
        }

        /// <summary>
        /// Kinematic model type
        /// </summary>
        [Comparable]
        [System.ComponentModel.DisplayName("Kinematics Model")]
        public eMtdType MtdType
        {
            get
            {
                return m_obj.MtdType;
            }
        }

        /// <summary>
        /// Filepath pointing to the MTD file if the chosen machine kinematic model is MTDAssembly.
        /// </summary>
        [Comparable]
        [System.ComponentModel.DisplayName("File Path")]
        public string MtdPath
        {
            get
            {
                return m_obj.MtdPath;
            }
        }

        /// <summary>
        /// Machine Table (All axes extended with axes from table)
        /// </summary>
        [Comparable]
        [System.ComponentModel.DisplayName("Table")]
        public domKinematicsChainTableWrapper Table
        {
            get
            {
                return m_table;
            }
        }

        /// <summary>
        /// Machine head (All axes extended with axes from head)
        /// </summary>
        [Comparable]
        [System.ComponentModel.DisplayName("Head")]
        public domKinematicsChainHeadWrapper Head
        {
            get
            {
                return m_head;
            }
        }

        /// <summary>
        /// The arguments are, in order, a clone of the opposite kinematics, a clone of this side's,
        /// a deferred query pairing each rotary axis name with its machine parameter id, then this
        /// optfile and the opposite one. The query runs only when the executor enumerates it.
        /// </summary>
        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
        {
            // user will copy item very rarely, only during port kin file so we should add special command to copy vise-versa
            a_execMC.Invoke(eModificationCommand.ComparerKinematicsMtdType,
                new object[]{ (a_oppositeObject.Optfile.Kinematics as domElement<object, IKinematicsVisitor>).Clone(),
                (a_optfile.Kinematics as domElement<object, IKinematicsVisitor>).Clone(), 
                (from IAxis o in a_optfile.Kinematics.AxisChain where o.Type == eAxisType.Rotary
                    select new KeyValuePair<string, string>(o.Name, a_optfile.Parameters.GetMachineParameterByAxis(o).Id)), 
                a_optfile,
                a_oppositeObject.Optfile}); 
        }
    }
}
