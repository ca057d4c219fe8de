/*
 * Checks the shared foundation utilities: the string resources and their format placeholders, the
 * localised exception, the uStreamScrambler stream wrapper, the singleton command line parser, the
 * persisted assembly settings and the uBackgroundWorker base class. Each fact builds its own
 * inputs. The parser test configures the shared singleton before use, and the settings test
 * restores the environment variable it changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Foundation.Tests
{
    public class CommonResourcesTests
    {
        [Fact]
        public void EveryKeyResolvesAndFormatsWithItsArguments()
        {
            // Data/strings.keys.tsv: every key the parts read, with the number of values they pass.
            using (var reader = new StreamReader(typeof(CommonResourcesTests).Assembly.GetManifestResourceStream("strings.keys.tsv")))
            {
                string sLine;
                while ((sLine = reader.ReadLine()) != null)
                {
                    // Field 0 is the resource key and field 1 the number of values passed to its
                    // text.
                    string[] fields = sLine.Split('\t');
                    string sText = Strings.ResourceManager.GetString(fields[0]);
                    // The key is the failure message, so a resource that does not resolve is named
                    // in the failure.
                    Assert.True(sText != null, fields[0]);
                    // Each value is a distinct marker such as <v0> or <v1>, so a text that leaves
                    // out a placeholder fails the Contains check, and one whose placeholder index
                    // exceeds the count makes string.Format throw.
                    object[] values = Enumerable.Range(0, int.Parse(fields[1])).Select(i => (object)("<v" + i + ">")).ToArray();
                    if (values.Length > 0)
                    {
                        string sFormatted = string.Format(sText, values);
                        Assert.All(values, v => Assert.Contains((string)v, sFormatted));
                    }
                }
            }
            // Every public static string property of Strings is read as well, and one that returns
            // null fails with its own name.
            foreach (PropertyInfo property in typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
                Assert.True(property.GetValue(null) != null, property.Name);
        }

        [Fact]
        public void LocalisedExceptionFormatsItsArgument()
        {
            // The text for this key must contain its argument, which it can only do through a
            // placeholder the constructor fills.
            Assert.Contains("3999", new uExceptionLocalised("s71378002", "3999").Message);
        }

        [Fact]
        public void ScramblerReadsBackWhatItWroteWithSeeking()
        {
            byte[] plain = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var inner = new MemoryStream();
            using (var writer = new uStreamScrambler(inner, 77))
                writer.Write(plain, 0, plain.Length);
            byte[] stored = inner.ToArray();
            Assert.NotEqual(plain, stored);

            using (var reader = new uStreamScrambler(new MemoryStream(stored), 77))
            {
                byte[] tail = new byte[100];
                // Seeking straight to 200 and reading must give plain bytes 200 to 299, so
                // decoding depends only on the stream position, not on what was read before.
                reader.Seek(200, SeekOrigin.Begin);
                Assert.Equal(100, reader.Read(tail, 0, 100));
                Assert.Equal(plain.Skip(200), tail);
                reader.Position = 10;
                Assert.Equal(plain[10], (byte)reader.ReadByte());
            }
            using (var identity = new uStreamScrambler(new MemoryStream(stored), 0))
            {
                byte[] read = new byte[stored.Length];
                identity.Read(read, 0, read.Length);
                Assert.Equal(stored, read);
            }
        }

        [Fact]
        public void CommandLineParserSplitsAsPostFinderPassesIt()
        {
            var parser = uCommandLineParser.Inst;
            parser.KeyValueSeparator = "=";
            // The later Parse replaces the result of this one rather than merging with it: h is
            // absent from the keys checked below.
            parser.Parse(new[] { "-h" });
            // -is holds two single-letter switches, i and s, each with an empty value; -p=4 and
            // -dumpinfo=out.tsv split at the = separator; the other entries are arguments, kept in
            // order.
            parser.Parse(new[] { "G01", "/tmp/posts/*.pmoptz", "-is", "-p=4", "-dumpinfo=out.tsv" });

            Assert.Equal(new[] { "G01", "/tmp/posts/*.pmoptz" }, parser.Arguments);
            // Ordinal sorting makes the expected order independent of culture and of the
            // dictionary's own order.
            Assert.Equal(new[] { "dumpinfo", "i", "p", "s" }, parser.Keys.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("4", parser.Keys["p"]);
            Assert.Equal("out.tsv", parser.Keys["dumpinfo"]);
            Assert.Equal("", parser.Keys["i"]);
        }

        [Fact]
        public void SettingsSurviveSaveInANewInstance()
        {
            // The settings file lies under the user's application data; under Mono that is
            // XDG_CONFIG_HOME, pointed here at a temporary folder.
            string sOldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // A new folder named by a GUID keeps the test from reading or overwriting real
            // settings.
            string sConfig = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sConfig);
            try
            {
                var settings = new uAssemblySettings();
                settings["ProjectPath"] = "/tmp/project";
                settings.Config["BackupOptionFiles"] = true;
                settings.Save();

                // A second instance must load what Save wrote rather than share the first
                // instance's memory; a key never set reads as null.
                var reread = new uAssemblySettings();
                Assert.Equal("/tmp/project", reread["ProjectPath"]);
                Assert.True(Convert.ToBoolean(reread.Config["BackupOptionFiles"]));
                Assert.Null(reread["Viewer"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sOldConfig);
                if (Directory.Exists(sConfig))
                    Directory.Delete(sConfig, true);
            }
        }

        class Worker : uBackgroundWorker
        {
            /// <summary>
            /// Run is exposed so the test can start the work directly.
            /// </summary>
            public void Start(Action a_work, Action a_completed) { Run(a_work, a_completed); }
        }

        [Fact]
        public void BackgroundWorkerRunsSyncAndAsyncAndWaitReturns()
        {
            var worker = new Worker();
            int iThread = -1;
            bool bCompleted = false;
            // Before Async is set, Run is synchronous: the work runs on the calling thread, and
            // the completion callback already sees IsBusy false.
            worker.Start(() => iThread = Thread.CurrentThread.ManagedThreadId, () => bCompleted = !worker.IsBusy);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, iThread);
            Assert.True(bCompleted);

            worker.Async = true;
            var gate = new ManualResetEvent(false);
            // The gate holds the work on a background thread, so IsBusy and a timed-out Wait(50)
            // are checked while it still runs; no completion callback is passed here.
            worker.Start(() => { gate.WaitOne(); iThread = Thread.CurrentThread.ManagedThreadId; }, null);
            Assert.True(worker.IsBusy);
            Assert.False(worker.Wait(50));
            gate.Set();
            Assert.True(worker.Wait(5000));
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, iThread);
        }
    }
}
