using System;
using System.IO;
using System.Reflection;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
    #region Factory
    /// <summary>
    /// Defines helper for creation all business objects in their working domains.
    /// </summary>
    public class guiPostTesterFactory
    {
        /// <summary>
        /// Single shared instance; the connection id is fixed for the life of the process.
        /// </summary>
        static readonly guiPostTesterFactory s_inst = new guiPostTesterFactory();

        /// <summary>
        /// Connection id passed to created wrappers.
        /// </summary>
        protected string m_sConnectionGuid;

        public guiPostTesterFactory()
        {
            m_sConnectionGuid = Guid.NewGuid().ToString();
            // Hyphens are stripped so the id is the 32 hex digits of the GUID; every wrapper
            // created by this factory shares this one id.
            m_sConnectionGuid = m_sConnectionGuid.Replace("-", string.Empty);
        }


        /// <remarks>
        ///	Returns factory object
        /// </remarks>
        public static guiPostTesterFactory Inst
        {
            get
            {
                return s_inst;
            }
        }
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <returns>
        ///	Wrapper for current processors 
        /// </returns>
        /// <remarks>
        ///	Creates processing wrapper for current environment
        /// </remarks>
        public guiProcessingWrapperCurrent CreateWrapperCurrent(guiProcessingHelper a_parent)
        {
            // The current-environment wrapper runs in this domain, so no domain is set on the
            // helper and UnloadProcessor will not try to unload one.
            var wrapper = new guiProcessingWrapperCurrent();
            // Given an empty library path, since the current processors need no separate library
            // location.
            wrapper.Initialize(string.Empty);

            a_parent.ProcessorDomain = null;
            a_parent.Processor = wrapper;
            wrapper.Parent = a_parent;

            return wrapper;
        }
        /// <returns>
        ///	The new application domain 
        /// </returns>
        /// <remarks>
        ///	Creates new application domain for processing wrappers
        /// </remarks>
        public AppDomain CreateDomain()
        {
            var ads = new AppDomainSetup();
            // MultiDomainHost shares strong-named assemblies across domains, so each new domain
            // loads faster.
            ads.LoaderOptimization = LoaderOptimization.MultiDomainHost;
            // Mono bases a new domain on the root domain's folder, not on this domain's.
            ads.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;

            // The domain gets the MyComputer zone evidence.
            var securityInfo = new System.Security.Policy.Evidence(new System.Security.Policy.EvidenceBase[] { new System.Security.Policy.Zone(System.Security.SecurityZone.MyComputer) }, null);
            AppDomain newDomain = AppDomain.CreateDomain("Wrapper", securityInfo, ads);
            return newDomain;
        }
        
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <param name="a_sLibraryPath">
        ///	Path to the processor library 
        /// </param>
        /// <param name="a_ePlatformName">
        ///	Platform of processor 
        /// </param>
        /// <returns>
        ///	Wrapper for processors 
        /// </returns>
        /// <remarks>
        ///	Creates processing wrapper V60 in a new application domain
        /// </remarks>
        public guiProcessingWrapperV60 CreateWrapperV60(guiProcessingHelper a_parent, string a_sLibraryPath, ePlatformName a_ePlatformName)
        {
            var newDomain = CreateDomain();
            // Loads this same assembly into the new domain so the wrapper type can be created
            // there and reached through a remoting proxy.
            var assembly = newDomain.Load(typeof(guiProcessingWrapperV60).Assembly.FullName);
            var proxyType = typeof(guiProcessingWrapperV60).FullName;
            // The returned object is a proxy; every call on it crosses into the processor domain.
            var wrapper = (guiProcessingWrapperV60)newDomain.CreateInstanceAndUnwrap(assembly.GetName().Name, proxyType);

            InitializeV6Wrapper(wrapper, a_parent, newDomain, a_sLibraryPath, a_ePlatformName);
            return wrapper;
        }
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <param name="a_sLibraryPath">
        ///	Path to the processor library 
        /// </param>
        /// <param name="a_ePlatformName">
        ///	Platform of processor 
        /// </param>
        /// <returns>
        ///	Wrapper for processors 
        /// </returns>
        /// <remarks>
        ///	Creates processing wrapper V62 in a new application domain
        /// </remarks>
        public guiProcessingWrapperV62 CreateWrapperV62(guiProcessingHelper a_parent, string a_sLibraryPath, ePlatformName a_ePlatformName)
        {
            var newDomain = CreateDomain();
            var assembly = newDomain.Load(typeof(guiProcessingWrapperV62).Assembly.FullName);
            var proxyType = typeof(guiProcessingWrapperV62).FullName;
            var wrapper = (guiProcessingWrapperV62)newDomain.CreateInstanceAndUnwrap(assembly.GetName().Name, proxyType);

            InitializeV6Wrapper(wrapper, a_parent, newDomain, a_sLibraryPath, a_ePlatformName);
            return wrapper;
        }
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <param name="a_sLibraryPath">
        ///	Path to the processor library 
        /// </param>
        /// <param name="a_ePlatformName">
        ///	Platform of processor 
        /// </param>
        /// <param name="a_eProcessorType">
        ///	Type of processor 
        /// </param>
        /// <returns>
        ///	Wrapper for processors 
        /// </returns>
        /// <remarks>
        ///	Creates processing wrapper V64 in a new application domain
        /// </remarks>
        public guiProcessingWrapperV64 CreateWrapperV64(guiProcessingHelper a_parent, string a_sLibraryPath, ePlatformName a_ePlatformName, eExternalProcessorType a_eProcessorType)
        {
            var newDomain = CreateDomain();
            var assembly = newDomain.Load(typeof(guiProcessingWrapperV64).Assembly.FullName);
            var proxyType = typeof(guiProcessingWrapperV64).FullName;
            var wrapper = (guiProcessingWrapperV64)newDomain.CreateInstanceAndUnwrap(assembly.GetName().Name, proxyType);
            
            // The processing mode must be set before InitializeV6Wrapper, because that method
            // calls Initialize with the library path.
            wrapper.SetProcessingMode(a_eProcessorType);

            InitializeV6Wrapper(wrapper, a_parent, newDomain, a_sLibraryPath, a_ePlatformName);
            return wrapper;
        }
        /// <param name="a_wrapper">
        ///	Processing wrapper 
        /// </param>
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <param name="a_domain">
        ///	Application domain 
        /// </param>
        /// <param name="a_sLibraryPath">
        ///	Path to the processor library 
        /// </param>
        /// <param name="a_ePlatformName">
        ///	Platform of processor 
        /// </param>
        /// <remarks>
        ///	Initializes wrapper created in a separate application domain
        /// </remarks>
        public void InitializeV6Wrapper(guiProcessingWrapperV60 a_wrapper, guiProcessingHelper a_parent, AppDomain a_domain, string a_sLibraryPath, ePlatformName a_ePlatformName)
        {
            // The domain is recorded first so the helper can still unload it if a later step
            // throws.
            a_parent.ProcessorDomain = a_domain;

            a_wrapper.PlatformName = a_ePlatformName;

            // The helper's callbacks are handed to the wrapper, so the processor's events come
            // back into this domain through the helper, which derives from MarshalByRefObject.
            a_wrapper.AppendActions(a_parent.OnCompleted,
                                    a_parent.OnError,
                                    a_parent.OnMessage,
                                    a_parent.OnProgress,
                                    a_parent.Connector_OnReady);

            // The connection id and preview flag are set before Initialize so they are in place
            // when the library loads.
            a_wrapper.ConnectionGuid = this.m_sConnectionGuid;
            a_wrapper.UsePreviewWindow = guiPTConfig.Inst.IsPreviewMode;
            a_wrapper.Initialize(a_sLibraryPath);

            // Registering the helper as sponsor renews the proxy lease, so the remote wrapper is
            // not collected during a long test run.
            var lease = (System.Runtime.Remoting.Lifetime.ILease)a_wrapper.InitializeLifetimeService();
            lease.Register(a_parent);

            // Assigned last, so the helper only sees a wrapper that is fully initialised.
            a_parent.Processor = a_wrapper;
        }

        /// <param name="a_wrapper">
        ///	Processing wrapper 
        /// </param>
        /// <param name="a_parent">
        ///	Processing helper 
        /// </param>
        /// <param name="a_sLibraryPath">
        ///	Path to the processor library 
        /// </param>
        /// <remarks>
        ///	Initializes wrapper and assigns it to the helper
        /// </remarks>
        protected void InitializeWrapper(IProcessingWrapper a_wrapper, guiProcessingHelper a_parent, string a_sLibraryPath)
        {
            a_wrapper.Initialize(a_sLibraryPath);

            a_parent.Processor = a_wrapper;
        }

        /// <param name="a_sPath">
        ///	Path to the processor installation directory 
        /// </param>
        /// <param name="a_sCaption">
        ///	Caption of the processor version title 
        /// </param>
        /// <param name="a_sVersion">
        ///	Version of processors 
        /// </param>
        /// <param name="a_eType">
        ///	Type of processors 
        /// </param>
        /// <returns>
        ///	An object containing information of the processor
        /// </returns>
        /// <remarks>
        ///	Creates object with current processor version in the title for the combo-box list on page Processor selection
        /// </remarks>
        public guiPTComboProcessorItem CreateCurrentProcessorCombobox(string a_sPath, string a_sCaption, string a_sVersion, eExternalProcessorType a_eType)
        {
            var result = new guiPTComboProcessorItem(a_sPath, a_sCaption, a_sVersion);
            // The platform follows the bitness of this process: 4-byte pointers give x86 and
            // 8-byte pointers give amd64. For any other size the default value stays.
            switch (IntPtr.Size)
            {
                case 4:
                    result.PlatformName = ePlatformName.x86;
                    break;
                case 8:
                    result.PlatformName = ePlatformName.amd64;
                    break;
            }
            result.ProcessorType = a_eType;
            return result;
        }
        /// <param name="a_sPath">
        ///	Path to the processor installation directory 
        /// </param>
        /// <param name="a_sCaption">
        ///	Caption of the processor version title 
        /// </param>
        /// <param name="a_sVersion">
        ///	Version of processors 
        /// </param>
        /// <param name="a_ePlatformName">
        ///	Platform of processors 
        /// </param>
        /// <returns>
        ///	An object containing information of the processor
        /// </returns>
        /// <remarks>
        ///	Creates object with selected version of a processor for the combo-box list on page Processor selection
        /// </remarks>
        public guiPTComboProcessorItem CreateProcessorCombobox(string a_sPath, string a_sCaption, string a_sVersion, ePlatformName a_ePlatformName)
        {
            var result = new guiPTComboProcessorItem(a_sPath, a_sCaption, a_sVersion);
            // The type comes from the parsed version numbers, so a caption such as "6.3" gives
            // ePT_WithBitnessFlag.
            result.ProcessorType = GetExternalProcessorTypeByVersion(result.Version);
            result.PlatformName = a_ePlatformName;
            return result;
        }
        /// <param name="a_arrVersion">
        ///	Version of processors 
        /// </param>
        /// <returns>
        ///	Type of processor
        /// </returns>
        /// <remarks>
        ///	Determines a processor type by a processor version
        /// </remarks>
        protected eExternalProcessorType GetExternalProcessorTypeByVersion(int[] a_arrVersion)
        {
            if (a_arrVersion[0] < 4)
            {
                return eExternalProcessorType.ePT_VeryOld;
            }

            if (a_arrVersion[0] < 6)
            {
                return eExternalProcessorType.ePT_VeryOld;
            }

            if (a_arrVersion[1] < 2)
            {
                return eExternalProcessorType.ePT_RegisteredLib;
            }

            if (a_arrVersion[1] < 4)
            {
                return eExternalProcessorType.ePT_WithBitnessFlag;
            }

            return eExternalProcessorType.ePT_Embedded;
        }
        
        /// <param name="a_item">
        ///	Object containing information of the processor 
        /// </param>
        /// <remarks>
        ///	Determines a bitness of a processor
        /// </remarks>
        protected void DefineCPUType(guiPTComboProcessorItem a_item)
        {
            if (a_item.ProcessorType == eExternalProcessorType.ePT_VeryOld)
            {
                // processor optfiles not required manifest
                return;
            }

            string sManifest = File.ReadAllText(Path.Combine(a_item.InstallDir, "Processor.Native.manifest"));
            // An msil manifest is treated as 32-bit.
            if (sManifest.Contains(@"processorArchitecture=""x86""") ||
                sManifest.Contains(@"processorArchitecture=""msil"""))
            {
                a_item.PlatformName = ePlatformName.x86;
                return;
            }
            if (sManifest.Contains(@"processorArchitecture=""amd64"""))
            {
                a_item.PlatformName = ePlatformName.amd64;
            }
        }
        /// <returns>
        ///	The processing wrapper 
        /// </returns>
        /// <remarks>
        ///	Initializes processing wrapper in appDomain for unit tests
        /// </remarks>
        public guiProcesssingWrapperV60ForUt CreateProcessingWrapperTest(guiProcessingHelper a_parent,
                                                                         string a_sLibraryPath)
        {
            var ads = new AppDomainSetup();
            ads.LoaderOptimization = LoaderOptimization.MultiDomainHost;
            var securityInfo = new System.Security.Policy.Evidence(new System.Security.Policy.EvidenceBase[] { new System.Security.Policy.Zone(System.Security.SecurityZone.MyComputer) }, null);

            // The unit-test domain resolves assemblies from test\UnitTests, two folders above the
            // current directory.
            ads.ApplicationBase = Path.Combine(Environment.CurrentDirectory, @"..\..\test\UnitTests");
            var newDomain = AppDomain.CreateDomain("Wrapper", securityInfo, ads);
            var assembly = newDomain.Load(typeof(guiProcesssingWrapperV60ForUt).Assembly.FullName);
            var proxyType = typeof(guiProcesssingWrapperV60ForUt).FullName;
            var wrapper = (guiProcesssingWrapperV60ForUt)newDomain.CreateInstanceAndUnwrap(assembly.GetName().Name, proxyType);

            // Unit-test wrappers always run as x86.
            this.InitializeV6Wrapper(wrapper, a_parent, newDomain, a_sLibraryPath, ePlatformName.x86);
            return wrapper;
        }
    }
    #endregion
}
