/*
 * Merges two PDFs into a third file through both signer classes and checks the page count, or the
 * file-missing code when an input does not exist. Neither test logs in before merging.
 */
using System.IO;
using iTextSharp.text.pdf;
using XL2TelroNor.Tests;
using Xunit;

namespace PELDARIX.Tests
{
    public class MergeTests
    {
        [Fact]
        public void MergeKeepsThePagesOfBoth()
        {
            string dir = TestFiles.Directory();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A1");
            string b = TestFiles.MakePdf(dir, "b.pdf", "B1", "B2");
            string output = Path.Combine(dir, "ab.pdf");

            // One page from a plus two from b gives 3. The second merge swaps the inputs and calls
            // the parallel class's MergePDFs.
            Assert.Equal(0, new DirectorySigner().iMergePDFs(a, b, output));
            Assert.Equal(3, new PdfReader(output).NumberOfPages);

            string output2 = Path.Combine(dir, "ba.pdf");
            Assert.Equal(0, new DirectoryParallelSigner().MergePDFs(b, a, output2));
            Assert.Equal(3, new PdfReader(output2).NumberOfPages);
        }

        [Fact]
        public void MergeOfAMissingFileGivesTheFileMissingCode()
        {
            string dir = TestFiles.Directory();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A1");
            string output = Path.Combine(dir, "out.pdf");

            // A missing first or second input returns 3 (FileNotFound), and no output file is
            // created.
            Assert.Equal(unchecked((int)0xA0000003), new DirectorySigner().iMergePDFs(a, Path.Combine(dir, "none.pdf"), output));
            Assert.Equal(unchecked((int)0xA0000003), new DirectoryParallelSigner().MergePDFs(Path.Combine(dir, "none.pdf"), a, output));
            Assert.False(File.Exists(output));
        }
    }
}
