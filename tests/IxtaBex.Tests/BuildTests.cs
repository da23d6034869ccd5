/*
 * Builds small saved packages through Form1 and checks each build type's output with external
 * tools: cabinets split by size beside the package, cabinets embedded as streams, an uncompressed
 * copy of the layout, builds stopped by missing sources or failed checks, signing and setup
 * creation. Project writes real source files and fills the component, file and source rows before
 * saving once. Build then sets buildProps, which SaveProject reads.
 */
using System;
using System.IO;
using System.Linq;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class BuildTests
    {
        /// <summary>
        /// A saved new package at dir/app.msi with count files of size bytes each.
        /// </summary>
        private static Form1 Project(string dir, int count, int size)
        {
            Form1 form = Ui.Project();
            Table component = form.getTable("Component");
            // The key path f0 names the first file the loop adds, so count must be at least one
            // for the component's key file to exist.
            component.Rows.Add("Main", "{" + Guid.NewGuid().ToString().ToUpper() + "}", "ProgramFilesFolder", (short)0, null, "f0");
            form.getTable("FeatureComponents").Rows.Add("Complete", "Main");
            // A constant seed gives the same bytes on every run, and random bytes barely compress,
            // so cabinet sizes follow the raw file sizes.
            Random random = new Random(1);
            for (int i = 0; i < count; i++)
            {
                string source = Path.Combine(dir, "src", "f" + i + ".bin");
                Directory.CreateDirectory(Path.GetDirectoryName(source));
                byte[] data = new byte[size];
                random.NextBytes(data);
                File.WriteAllBytes(source, data);
                // Sequence is i + 1, so files are numbered 1 to count in creation order; the Media
                // rows checked below end at these numbers.
                form.getTable("File").Rows.Add("f" + i, "Main", "f" + i + ".bin", (long)size, null, null, (short)0, (short)(i + 1));
                form.getTable("FileSourcePath").Rows.Add("f" + i, source, null);
            }
            // The package is saved to a path first; cabinets and the uncompressed layout are then
            // written beside app.msi.
            Assert.True(form.DoSaveAsStuff(Path.Combine(dir, "app.msi"), true));
            return form;
        }

        private static void Build(Form1 form, BuildType type, Build_Size size, FileCompressorWorker.SaveType save = FileCompressorWorker.SaveType.SaveAndBuild)
        {
            // Both settings must be in buildProps before SaveProject runs; with SaveOnly the build
            // step is not requested.
            form.buildProps.buildType = type;
            form.buildProps.BuildSize = size;
            form.SaveProject(save);
        }

        [Fact]
        public void CompressedOutsideSplitsCabinetsBySize()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 4, 500000);
                // With four 500000-byte files and the FLOPPY limit, the files fall two per
                // cabinet: appF1 takes sequences 1 and 2, appF2 takes 3 and 4.
                Build(form, BuildType.compressOutside, Build_Size.FLOPPY);
                string msi = Path.Combine(dir, "app.msi");
                string[] cabs = Directory.GetFiles(dir, "appF*.cab").Select(Path.GetFileName).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "appF1.cab", "appF2.cab" }, cabs);
                Assert.Contains("f0", Ui.Tool("gcab", "-l appF1.cab", dir));
                string media = Ui.Tool("msiinfo", "export \"" + msi + "\" Media");
                Assert.Contains("appF1.cab", media);
                Assert.Contains("appF2.cab", media);
                // Each Media row starts with DiskId and LastSequence, so disk 1 ends at sequence 2
                // and disk 2 at 4.
                Assert.Matches(@"\n1\t2\t[^\n]*appF1\.cab", media);
                Assert.Matches(@"\n2\t4\t[^\n]*appF2\.cab", media);
                Assert.Contains("f3\tMain\tf3.bin\t500000\t\t\t0\t4", Ui.Tool("msiinfo", "export \"" + msi + "\" File"));
                // Source 2 in the summary word count marks the package's files as compressed.
                Assert.Contains("Source: 2", Ui.Tool("msiinfo", "suminfo \"" + msi + "\""));
            });
        }

        [Fact]
        public void CompressedInsideStoresCabinetsAsStreams()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 2, 1000);
                form.getTable("Component").getDataRow("Main")["Directory_"] = "INSTALLDIR";
                Build(form, BuildType.compressInside, Build_Size.NO_LIMIT);
                string msi = Path.Combine(dir, "app.msi");
                // Only the two file names appear, read from the cabinet inside the package.
                Assert.Equal("f0.bin\nf1.bin\n", Ui.Tool("msiextract", "-l \"" + msi + "\""));
                Assert.Contains("appF1.cab", Ui.Tool("msiinfo", "streams \"" + msi + "\""));
                // A leading # in the Media cabinet name is the Windows Installer mark of a cabinet
                // stored as a stream of the package.
                Assert.Contains("#appF1.cab", Ui.Tool("msiinfo", "export \"" + msi + "\" Media"));
                Assert.Empty(Directory.GetFiles(dir, "*.cab"));
            });
        }

        [Fact]
        public void UncompressedCopiesTheLayout()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 2, 1000);
                Build(form, BuildType.noCompress, Build_Size.NO_LIMIT);
                string msi = Path.Combine(dir, "app.msi");
                // The source copies live under src; the other copy is the layout file under the
                // Program Files folder. The /src/ check assumes forward-slash paths.
                string[] copies = Directory.GetFiles(dir, "f1.bin", SearchOption.AllDirectories);
                Assert.Equal(Path.Combine(dir, "Program Files", "f1.bin"), copies.Single(c => !c.Contains("/src/")));
                string media = Ui.Tool("msiinfo", "export \"" + msi + "\" Media");
                // The uncompressed build still writes Media row 1 ending at sequence 2, with Disk
                // 1 as prompt and no cabinet.
                Assert.Matches(@"\n1\t2\tDisk 1\t\t", media);
                Assert.Contains("Source: 0", Ui.Tool("msiinfo", "suminfo \"" + msi + "\""));
            });
        }

        [Fact]
        public void MissingSourceStopsTheBuild()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 2, 1000);
                // Two separate problems: f1's source file is gone and f0's source path is null;
                // both must be reported by key and no cabinet written.
                File.Delete(Path.Combine(dir, "src", "f1.bin"));
                form.getTable("FileSourcePath").getDataRow("f0")["SourcePath"] = DBNull.Value;
                Build(form, BuildType.compressOutside, Build_Size.NO_LIMIT);
                Assert.Empty(Directory.GetFiles(dir, "*.cab"));
                Assert.Contains(form.GetErrorList().Items.Cast<System.Windows.Forms.ListViewItem>(),
                    item => item.SubItems[1].Text.StartsWith("The file does not exist.") && item.SubItems[1].Text.Contains("Key(s): f1"));
                Assert.Contains(form.GetErrorList().Items.Cast<System.Windows.Forms.ListViewItem>(),
                    item => item.SubItems[1].Text.StartsWith("The FileSourcePath table does not contain") && item.SubItems[1].Text.Contains("Key(s): f0"));
            });
        }

        [Fact]
        public void ChecksThatFailStopTheBuild()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 1, 100);
                form.getTable("FileSourcePath").getDataRow("f0")["DateModified"] = "2026-12-14";
                // Neither the save-only pass nor the full build may report completion, since this
                // DateModified value fails a check.
                Build(form, BuildType.compressOutside, Build_Size.NO_LIMIT, FileCompressorWorker.SaveType.SaveOnly);
                Build(form, BuildType.compressOutside, Build_Size.NO_LIMIT);
                Assert.DoesNotContain(form.GetErrorList().Items.Cast<System.Windows.Forms.ListViewItem>(),
                    item => item.SubItems[1].Text == "The save has been completed.");
            });
        }
            [Fact]
        public void SignsThePackageWhenCreateSignatureIsY()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                // A throwaway self-signed certificate and key, then the certificate wrapped as a
                // DER PKCS #7 file, which CredFile points to below.
                Ui.Tool("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=IxtaBex", dir);
                Ui.Tool("openssl", "crl2pkcs7 -nocrl -certfile cert.pem -outform DER -out cert.spc", dir);
                Form1 form = Project(dir, 1, 100);
                Table property = form.getTable("Property");
                // CreateSignature Y with the credential, key and name properties asks the build to
                // add a DigitalSignature stream to the package.
                property.Rows.Add("CreateSignature", "Y");
                property.Rows.Add("CredFile", Path.Combine(dir, "cert.spc"));
                property.Rows.Add("PKFile", Path.Combine(dir, "key.pem"));
                property.Rows.Add("SignName", "App");
                Build(form, BuildType.compressOutside, Build_Size.NO_LIMIT);
                Assert.Contains("DigitalSignature", Ui.Tool("msiinfo", "streams \"" + Path.Combine(dir, "app.msi") + "\""));
            });
        }

        [Fact]
        public void SetupExeStaysBehindTheEditionGate()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Project(dir, 1, 100);
                form.buildProps.CreateSetup = true;
                Build(form, BuildType.compressOutside, Build_Size.NO_LIMIT);
                // Setting CreateSetup does not produce setup.exe, yet the rest of the build still
                // writes the cabinet.
                Assert.False(File.Exists(Path.Combine(dir, "setup.exe")));
                Assert.True(File.Exists(Path.Combine(dir, "appF1.cab")));
            });
        }
    }
}
