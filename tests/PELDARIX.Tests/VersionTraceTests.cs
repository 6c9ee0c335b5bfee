/*
 * Checks that each signer type reports the library assembly's own version, and that tracing writes
 * to a file beside the library only between TraceOn and TraceOff.
 */
using System.IO;
using Xunit;

namespace PELDARIX.Tests
{
    /// <summary>
    /// Version and the trace file beside the library.
    /// </summary>
    public class VersionTraceTests
    {
        [Fact]
        public void VersionIsTheAssemblyVersion()
        {
            string version = typeof(DirectorySigner).Assembly.GetName().Version.ToString();

            Assert.Equal(version, new DirectorySigner().GetVersion());
            Assert.Equal(version, DirectorySigner.Version());
            Assert.Equal(version, new DirectoryParallelSigner().GetVersion());
            Assert.Equal(version, new DirectoryStaticParallelSigner().Version());
        }

        [Fact]
        public void TraceOnWritesTheTraceFileUntilTraceOff()
        {
            // The trace file is the library's own path with its extension swapped for ".trace".
            string trace = Path.ChangeExtension(new System.Uri(typeof(DirectorySigner).Assembly.CodeBase).LocalPath, ".trace");
            DirectorySigner signer = new DirectorySigner();
            // Deleting first means the text read below comes only from this test; File.Delete does
            // not fail when the file is absent.
            File.Delete(trace);

            signer.TraceOn();
            signer.PinExists();
            signer.TraceOff();
            // The length taken after TraceOff lets the assertion below prove that the later
            // PinExists call wrote nothing.
            long length = new FileInfo(trace).Length;
            signer.PinExists();

            string text = File.ReadAllText(trace);
            Assert.Contains("TRACE STARTED: PELDARIX " + signer.GetVersion(), text);
            Assert.Contains("Signer.PinExists Enter", text);
            Assert.Equal(length, new FileInfo(trace).Length);
        }
    }
}
