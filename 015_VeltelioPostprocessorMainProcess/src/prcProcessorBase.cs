/*
 * Abstract base for background-worker processors that creates the COM objects subclasses use to
 * read, translate and build programs, plus license info and the 48-suffixed core link and
 * translator, keeping them in protected fields. The static constructor sets the assembly path
 * before any instance exists or GetProductVersion runs, and each new instance passes that product
 * version to the builder as parameter "PM".
 */
using System;
using System.Diagnostics;
using Interop.vellaTo;
using Interop.soltaDex;
using Interop.dorvaNix;
using Veltelio.Postprocessor.Utilities;
using Interop.pmpCore48;
using Interop.soltaDex48;
using System.Reflection;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary> Base processor class </summary>
    public abstract class prcProcessorBase : uBackgroundWorker
    {
        /// <summary> Initializes a new instance </summary>
        public prcProcessorBase ()
        {
            m_converter = new trdCLDataTranslatorClass ();
            m_builder = new ncbProgramBuilderClass ();
            m_reader = new crCLDATAReaderClass ();
            m_licenceInfo = new ncbLicenseInfoClass ();

            m_core48 = new pmpCoreLink48Class ();
            m_driver48 = new trdCLDataTranslator48Class ();

            ((IPBProgramBuilderNC)m_builder).SetParameter ("PM", GetProductVersion ());
        }

        /// <summary> Returns PM version </summary>
        /// <returns></returns>
        public static string GetProductVersion ()
        {
            // Reads the version resource of this assembly's own file.
            return FileVersionInfo.GetVersionInfo (
                s_sAssemblyPath).ProductVersion;
        }

        /// <summary>
        /// Set assemly path in static constructor
        /// </summary>
        static prcProcessorBase ()
        {
            s_sAssemblyPath = new Uri (
                Assembly.GetExecutingAssembly ().CodeBase).LocalPath;
        }

        // auxiliary functions
        protected static string s_sAssemblyPath;

        // file reader/converter/code builder
        protected trdCLDataTranslator m_converter;
        protected ncbProgramBuilder m_builder;
        protected crCLDATAReader m_reader;
        protected ncbLicenseInfo m_licenceInfo;

        protected pmpCoreLink48Class m_core48;
        protected trdCLDataTranslator48Class m_driver48;
    }
}
