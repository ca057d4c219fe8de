/*
 * Runs the CLDATA reader COM component against the program builder end to end: a test writes a
 * small CLDATA file, points the builder at an NC file, reads, and checks both the written lines
 * and the events the reader raised in order. xUnit builds a new instance for each fact, so every
 * test gets its own reader, builder and event list. A third test turns the licence check on and
 * expects the security service to refuse.
 */
using System.Collections.Generic;
using System.IO;
using Interop.dorvaNix;
using Interop.vellaTo;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Engine.Tests
{
    public class EngineTests
    {
        // As prcProcessorBase holds them: the reader and builder through their coclass interfaces.
        private readonly crCLDATAReader m_reader = new crCLDATAReaderClass();
        private readonly ncbProgramBuilder m_builder = new ncbProgramBuilderClass();
        private readonly List<string> m_events = new List<string>();

        public EngineTests()
        {
            // Each reader event appends one line to m_events, so tests check both which events
            // fired and their order.
            m_reader.add_OnProgress((step, total) => m_events.Add("progress " + step + "/" + total));
            m_reader.add_OnCompleted((step, total, error, file) => m_events.Add("completed " + error));
            m_reader.add_OnError((error, text) => m_events.Add("error"));
        }

        [Fact]
        public void ReaderWritesOneLinePerRecordToTheBuildersNCFile()
        {
            string sFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string sCldata = Path.Combine(sFolder, "part.cut");
            string sNCFile = Path.Combine(sFolder, "part.tap");
            // The blank line is not a record: the NC file gets three lines and progress counts
            // three steps.
            File.WriteAllText(sCldata, "PARTNO / TEST\n\nGOTO / 1, 2, 3\nFINI\n");

            ((IPBProgramBuilderNC)m_builder).SetNCFileExplicit(sNCFile);
            m_reader.ReadCLDATA(sCldata, 0, m_builder);

            Assert.Equal(new[] { "PARTNO / TEST", "GOTO / 1, 2, 3", "FINI" }, File.ReadAllLines(sNCFile));
            Assert.Equal(new[] { "progress 1/3", "progress 2/3", "progress 3/3", "completed 0" }, m_events);
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void ReaderReportsAMissingCldataFileThroughTheErrorEvent()
        {
            ((IPBProgramBuilderNC)m_builder).SetNCFileExplicit(Path.Combine(Path.GetTempPath(), "never.tap"));
            // A random name in the temp folder does not exist, so the first event must be the
            // error and no successful completion may follow.
            m_reader.ReadCLDATA(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cut"), 0, m_builder);

            Assert.Equal("error", m_events[0]);
            Assert.DoesNotContain("completed 0", m_events);
        }

        [Fact]
        public void LicenceCheckRefusesWhenEnabled()
        {
            // LicenceCheckEnabled is static, so the finally block sets it back to false for other
            // tests in the same process.
            domSecurityService.LicenceCheckEnabled = true;
            try
            {
                domSecurityService.Instance.Initialize(true);

                uExceptionLocalised refusal = Assert.Throws<uExceptionLocalised>(() => domSecurityService.Instance.CheckLicense());
                Assert.Contains("CLM Error #1", refusal.Message);
                Assert.False(domSecurityService.Instance.LicenceInfo.IsValid);
            }
            finally
            {
                domSecurityService.LicenceCheckEnabled = false;
            }
        }
    }
}
