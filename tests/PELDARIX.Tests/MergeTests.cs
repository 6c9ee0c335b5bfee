using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PELDARIX.Tests
{
    public class MergeTests
    {
        internal static string MakePdf(string dir, string name, params string[] pages)
        {
            string path = Path.Combine(dir, name);
            using (FileStream fs = File.Create(path))
            {
                Document document = new Document();
                PdfWriter.GetInstance(document, fs);
                document.Open();
                foreach (string page in pages)
                {
                    document.NewPage();
                    document.Add(new Paragraph(page));
                }
                document.Close();
            }
            return path;
        }

        [Fact]
        public void MergeKeepsThePagesOfBoth()
        {
            string dir = TestDirectory.Create();
            string a = MakePdf(dir, "a.pdf", "A1");
            string b = MakePdf(dir, "b.pdf", "B1", "B2");
            string output = Path.Combine(dir, "ab.pdf");

            Assert.Equal(0, new DirectorySigner().iMergePDFs(a, b, output));
            Assert.Equal(3, new PdfReader(output).NumberOfPages);

            string output2 = Path.Combine(dir, "ba.pdf");
            Assert.Equal(0, new DirectoryParallelSigner().MergePDFs(b, a, output2));
            Assert.Equal(3, new PdfReader(output2).NumberOfPages);
        }

        [Fact]
        public void MergeOfAMissingFileGivesTheFileMissingCode()
        {
            string dir = TestDirectory.Create();
            string a = MakePdf(dir, "a.pdf", "A1");
            string output = Path.Combine(dir, "out.pdf");

            Assert.Equal(unchecked((int)0xA0000003), new DirectorySigner().iMergePDFs(a, Path.Combine(dir, "none.pdf"), output));
            Assert.Equal(unchecked((int)0xA0000003), new DirectoryParallelSigner().MergePDFs(Path.Combine(dir, "none.pdf"), a, output));
            Assert.False(File.Exists(output));
        }
    }

    internal static class TestDirectory
    {
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "peldarix-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
