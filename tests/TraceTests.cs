/*
 * Tests the trace window form, two trace factories and a log file writer. Each factory sends
 * TraceSource output to the text writers added to it, filtered by a global level. That level and
 * the writers are set through static calls, so each test restores level All and removes its writer
 * in finally, and other tests keep their output.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TraceTests
    {
        class TraceModel : TraceWindow.Model.ITraceModel
        {
            /// <summary>
            /// The form sets Control to itself while shown and back to null once closed, as the
            /// first test checks.
            /// </summary>
            public Control Control { get; set; }
            public BindingList<string> Messages { get; } = new BindingList<string>();
        }

        [Fact]
        public void TraceFormOpensAndTakesTheModelUntilClosed()
        {
            var model = new TraceModel();
            using (var form = new TraceWindow.TraceForm(model))
            {
                form.Show();
                Assert.Same(form, model.Control);
                form.Close();
            }
            // After Close and Dispose, the form has released the model.
            Assert.Null(model.Control);
        }

        [Fact]
        public void VeltaRioTraceLineReachesWriterAndGlobalLevelFiltersIt()
        {
            var writer = new StringWriter();
            VeltaRio.Trace.TraceFactory.AddTextWriter(writer);
            TraceSource source = VeltaRio.Trace.TraceFactory.CreateTraceSource("VeltaRioTest");
            try
            {
                // Information passes at the starting level. After SetGlobalTraceLevel(Error), this
                // source, created before the change, drops Information but keeps Error.
                source.TraceData(TraceEventType.Information, 0, "first line");
                VeltaRio.Trace.TraceFactory.SetGlobalTraceLevel(SourceLevels.Error);
                source.TraceData(TraceEventType.Information, 0, "filtered line");
                source.TraceData(TraceEventType.Error, 0, "error line");
            }
            finally
            {
                VeltaRio.Trace.TraceFactory.SetGlobalTraceLevel(SourceLevels.All);
                VeltaRio.Trace.TraceFactory.RemoveTextWriter(writer);
            }

            string text = writer.ToString();
            Assert.Contains("first line", text);
            // Besides the message, the written text must hold the literal checked here.
            Assert.Contains("VeltaRio", text);
            Assert.DoesNotContain("filtered line", text);
            Assert.Contains("error line", text);
        }

        [Fact]
        public void FsiTraceLineReachesWriterAndGlobalLevelFiltersIt()
        {
            var writer = new StringWriter();
            FSM5000FSI.Trace.TraceFactory.AddTextWriter(writer);
            TraceSource source = FSM5000FSI.Trace.TraceFactory.CreateTraceSource("FsiTest");
            try
            {
                // A warning passes at first and is dropped once the global level is Error, the
                // same filtering as the other factory.
                source.TraceData(TraceEventType.Warning, 0, "first line");
                FSM5000FSI.Trace.TraceFactory.SetGlobalTraceLevel(SourceLevels.Error);
                source.TraceData(TraceEventType.Warning, 0, "filtered line");
            }
            finally
            {
                FSM5000FSI.Trace.TraceFactory.SetGlobalTraceLevel(SourceLevels.All);
                FSM5000FSI.Trace.TraceFactory.RemoveTextWriter(writer);
            }

            string text = writer.ToString();
            Assert.Contains("first line", text);
            // The FSI factory's line must carry a level marker containing "Warn".
            Assert.Contains("Warn", text);
            Assert.DoesNotContain("filtered line", text);
        }

        [Fact]
        public void LogFileTextWriterWritesIntoLogFolderBesideAssembly()
        {
            string assemblyFolder = Path.GetDirectoryName(typeof(VeltaRio.Trace.LogFileTextWriter).Assembly.Location);
            // The writer puts its file into a Log folder beside its assembly, under a name
            // matching LogFileTest_*.log.
            var logWriter = new VeltaRio.Trace.LogFileTextWriter("LogFileTest", 100);
            logWriter.WriteLine("a logged line");
            logWriter.Close();
            // Close is called twice, and the second call must not throw.
            logWriter.Close();

            // Files from earlier runs match the pattern too, so the newest by write time is the
            // one read.
            string newest = new DirectoryInfo(Path.Combine(assemblyFolder, "Log")).GetFiles("LogFileTest_*.log")
                .OrderBy(f => f.LastWriteTime).Last().FullName;
            // The file is opened for reading while sharing read and write access.
            using (var reader = new StreamReader(new FileStream(newest, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("a logged line", reader.ReadToEnd());
            }
        }
    }
}
