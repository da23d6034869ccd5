/*
 * Exercises merge-module support end to end. MakeModule builds a real .msm in a temp folder with
 * msibuild and gcab. The tests then drive Form1 and its MergeModulePanel to show the module, mark
 * modules for adding or removal, merge the module on save and on build, and find it again through
 * MergeModuleSearch. Results are checked by reading the saved package back with msiinfo and gcab
 * rather than by trusting the in-memory tables. MergedProject is the shared starting point: a new
 * project with the module added and saved as pkg.msi.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// The module GUID in identifier form, with underscores; every key ending in .G in the
        /// tables below gets it as a suffix, and ModuleId carries it too.
        /// </summary>
        const string Guid = "11111111_2222_3333_4444_555555555555";
        const string ModuleId = "Mod1." + Guid;
        /// <summary>
        /// A required module that is never built, so the panel only lists it and searches for it
        /// must come back empty.
        /// </summary>
        const string Dependency = "Other.AAAAAAAA_BBBB_CCCC_DDDD_EEEEEEEEEEEE";

        /// <summary>
        /// A merge module made with msibuild and gcab: a component with a file (in its cabinet)
        /// and a registry value, a dependency and a custom action sequenced after InstallFiles.
        /// </summary>
        static string MakeModule(string dir)
        {
            // Each entry holds the table name, column names, column types, key columns and row
            // text. A lower-case type letter marks a non-nullable column and an upper-case one a
            // nullable column, which is why RequiredVersion (S32) and the custom action's Sequence
            // may be empty. After is 1, so CA1 goes right after its base action InstallFiles.
            string[][] tables = {
                new[] { "ModuleSignature", "ModuleID\tLanguage\tVersion", "s72\ti2\ts32", "ModuleID\tLanguage", ModuleId + "\t0\t1.2.3" },
                new[] { "ModuleComponents", "Component\tModuleID\tLanguage", "s72\ts72\ti2", "Component\tModuleID\tLanguage", "C1.G\t" + ModuleId + "\t0" },
                new[] { "ModuleDependency", "ModuleID\tModuleLanguage\tRequiredID\tRequiredLanguage\tRequiredVersion", "s72\ti2\ts72\ti2\tS32", "ModuleID\tModuleLanguage\tRequiredID\tRequiredLanguage", ModuleId + "\t0\t" + Dependency + "\t0\t" },
                new[] { "Component", "Component\tComponentId\tDirectory_\tAttributes\tCondition\tKeyPath", "s72\tS38\ts72\ti2\tS255\tS72", "Component", "C1.G\t{11111111-2222-3333-4444-555555555555}\tD1.G\t0\t\tF1.G" },
                new[] { "File", "File\tComponent_\tFileName\tFileSize\tVersion\tLanguage\tAttributes\tSequence", "s72\ts72\tl255\ti4\tS72\tS20\tI2\ti2", "File", "F1.G\tC1.G\tmod1.txt\t6\t\t\t0\t1" },
                new[] { "Directory", "Directory\tDirectory_Parent\tDefaultDir", "s72\tS72\tl255", "Directory", "TARGETDIR\t\tSourceDir\r\nD1.G\tTARGETDIR\tModDir" },
                new[] { "Registry", "Registry\tRoot\tKey\tName\tValue\tComponent_", "s72\ti2\tl255\tL255\tL0\ts72", "Registry", "R1.G\t2\tSoftware\\Mod1\tVal\thello\tC1.G" },
                new[] { "ModuleInstallExecuteSequence", "Action\tSequence\tBaseAction\tAfter\tCondition", "s72\tI2\tS64\tI2\tS255", "Action", "CA1.G\t\tInstallFiles\t1\t" },
                new[] { "CustomAction", "Action\tType\tSource\tTarget", "s72\ti2\tS72\tS255", "Action", "CA1.G\t51\tMODPROP\t1" } };
            string args = "";
            foreach (string[] t in tables)
            {
                // Writes the IDT layout that msibuild imports: column names, then types, then the
                // table name followed by its key columns, then the rows, all with CRLF ends.
                // Replacing .G turns C1.G into C1.11111111_2222_3333_4444_555555555555, so every
                // module key ends in the module GUID.
                File.WriteAllText(Path.Combine(dir, t[0] + ".idt"), (t[1] + "\r\n" + t[2] + "\r\n" + t[0] + "\t" + t[3] + "\r\n" + t[4] + "\r\n").Replace(".G", "." + Guid));
                args += " " + t[0] + ".idt";
            }
            // The cabinet entry is named by the File key rather than mod1.txt, and its six bytes
            // match FileSize 6 in the File row.
            File.WriteAllText(Path.Combine(dir, "F1." + Guid), "hello\n");
            // This must run before the second msibuild call, which adds mod.cab to the module as
            // the MergeModule.CABinet stream.
            Ui.Tool("gcab", "-c -n mod.cab F1." + Guid, dir);
            // Creates the module with its summary information; the title given after -s is what
            // the panel later shows as the description.
            Ui.Tool("msibuild", "mod1.msm -s \"Mod one\" Me \";1033\" {11111111-2222-3333-4444-555555555555}", dir);
            // Imports every .idt file collected in args into the same .msm.
            Ui.Tool("msibuild", "mod1.msm -i" + args + " -a MergeModule.CABinet mod.cab", dir);
            return Path.Combine(dir, "mod1.msm");
        }

        /// <summary>
        /// Searches the control tree depth first, testing each child before that child's own
        /// children; the first match wins. Returns null when no control of type T exists, and
        /// callers that use the result directly would then throw.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// A new project with the module chosen in the panel, saved as pkg.msi in dir.
        /// </summary>
        static Form1 MergedProject(string dir, out string file)
        {
            string module = MakeModule(dir);
            Form1 form = Ui.Project();
            // Shows the panel so that Find can reach it inside the form.
            form.DisplayMMPanel(false);
            Find<MergeModulePanel>(form).AddModule(module);
            file = Path.Combine(dir, "pkg.msi");
            // Both the save-as and the save must succeed; after them the module is part of pkg.msi
            // and no longer pending.
            Assert.True(form.DoSaveAsStuff(file, true));
            Assert.True(form.SaveFromInvoker());
            return form;
        }

        [Fact]
        public void PanelShowsModuleDetailsAndFillsTheLists()
        {
            Ui.Run(delegate
            {
                string module = MakeModule(Ui.TempDir());
                Form1 form = Ui.Project();
                // A ModuleSignature row stands for a module already merged, which gives the
                // panel's checkbox list one item to work with.
                DataRowM merged = (DataRowM)form.getTable("ModuleSignature").NewRow();
                merged["ModuleID"] = "Old.AAAAAAAA_BBBB_CCCC_DDDD_EEEEEEEEEEEE";
                merged["Language"] = (short)0;
                merged["Version"] = "1.0";
                form.getTable("ModuleSignature").Rows.Add(merged);
                form.DisplayMMPanel(false);
                MergeModulePanel panel = Find<MergeModulePanel>(form);
                Assert.True(panel.Visible);
                // The list with checkboxes holds the merged modules: checking an item queues it,
                // and unchecking takes it off the queue again.
                ListView mergedList = panel.Controls.OfType<ListView>().Single(l => l.CheckBoxes);
                mergedList.Items[0].Checked = true;
                Assert.True(form.ModulesToAddRemoveHasEntries());
                mergedList.Items[0].Checked = false;
                Assert.False(form.ModulesToAddRemoveHasEntries());

                panel.AddModule(module);
                string details = panel.Controls.OfType<TextBox>().Single().Text;
                Assert.Contains("Name: " + ModuleId, details);
                Assert.Contains("Version: 1.2.3", details);
                Assert.Contains("Description: Mod one", details);
                // Dependencies appear on lines of their own, indented by two spaces; lines are
                // split on \n and stripped of \r so that CRLF text still matches.
                Assert.Contains("  " + Dependency, details.Split('\n').Select(l => l.TrimEnd('\r')));
                // Adding a module queues it as well, and records the chosen path in
                // ModuleSourcePath under the module ID.
                Assert.True(form.ModulesToAddRemoveHasEntries());
                Assert.Equal(module, form.getTable("ModuleSourcePath").getDataRow(ModuleId)["Path"]);
            });
        }

        [Fact]
        public void SaveMergesTheModuleAndRemovesMarkedOnes()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir(), file;
                Form1 form = MergedProject(dir, out file);
                Assert.False(form.ModulesToAddRemoveHasEntries());
                // Merged components are attached to the project's first feature.
                string feature = (string)form.getTable("Feature").Rows[0]["Feature"];
                // The module's rows arrive in the package with their GUID-suffixed keys unchanged.
                Assert.Contains("R1." + Guid + "\t2\tSoftware\\Mod1\tVal\thello\tC1." + Guid, Ui.Tool("msiinfo", "export \"" + file + "\" Registry"));
                Assert.Contains(feature + "\tC1." + Guid, Ui.Tool("msiinfo", "export \"" + file + "\" FeatureComponents"));
                Assert.Contains("F1." + Guid + "\tC1." + Guid + "\tmod1.txt", Ui.Tool("msiinfo", "export \"" + file + "\" File"));
                Assert.Contains("D1." + Guid + "\tTARGETDIR\tModDir", Ui.Tool("msiinfo", "export \"" + file + "\" Directory"));
                Assert.Contains(ModuleId + "\t0\t1.2.3", Ui.Tool("msiinfo", "export \"" + file + "\" ModuleSignature"));
                Assert.Contains("C1." + Guid + "\t" + ModuleId, Ui.Tool("msiinfo", "export \"" + file + "\" ModuleComponents"));
                Assert.Contains(ModuleId + "\t" + Path.Combine(dir, "mod1.msm"), Ui.Tool("msiinfo", "export \"" + file + "\" ModuleSourcePath"));
                string sequence = Ui.Tool("msiinfo", "export \"" + file + "\" InstallExecuteSequence");
                // The export's columns are Action, Condition and Sequence, so field 2 of the
                // InstallFiles line is its number. CA1 had no sequence of its own and After 1, so
                // it must land one later: InstallFiles at 4000 gives CA1 4001.
                int installFiles = int.Parse(sequence.Split('\n').Single(l => l.StartsWith("InstallFiles\t")).Split('\t')[2]);
                Assert.Contains("CA1." + Guid + "\t\t" + (installFiles + 1), sequence);
                Assert.NotNull(form.getTable("File").getDataRow("F1." + Guid));

                // Removing drops the module's stream.
                Assert.True(form.getDataSet().AddStream("Binary.New_Binary1." + Guid, Path.Combine(dir, "mod.cab")));
                Assert.Contains("Binary.New_Binary1." + Guid, Ui.Tool("msiinfo", "streams \"" + file + "\""));
                // Showing the panel with true gives a single list view of merged modules; checking
                // its only item marks this module for removal before the save.
                form.DisplayMMPanel(true);
                Find<MergeModulePanel>(form).Controls.OfType<ListView>().Single().Items[0].Checked = true;
                Assert.True(form.SaveFromInvoker());
                Assert.DoesNotContain("Binary.New_Binary1." + Guid, Ui.Tool("msiinfo", "streams \"" + file + "\""));
            });
        }

        /// <summary>
        /// The Media Cabinet column holds an external cabinet name for compressOutside, the same
        /// name prefixed with # (a stream inside the package) for compressInside, and nothing for
        /// noCompress.
        /// </summary>
        [Theory]
        [InlineData(BuildType.compressOutside, "pkgM1.cab")]
        [InlineData(BuildType.compressInside, "#pkgM1.cab")]
        [InlineData(BuildType.noCompress, null)]
        public void BuildExtractsTheModuleCabinetOrFiles(BuildType type, string cabinet)
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir(), file;
                Form1 form = MergedProject(dir, out file);
                form.buildProps.buildType = type;
                form.SaveProject(FileCompressorWorker.SaveType.SaveAndBuild);
                // The build must leave the merged File row as it was, with sequence 1 inside the
                // single Media row's range.
                Assert.Contains("F1." + Guid + "\tC1." + Guid + "\tmod1.txt\t6\t\t\t0\t1", Ui.Tool("msiinfo", "export \"" + file + "\" File"));
                // Uncompressed, the file is copied under the path the Directory table gives:
                // ModDir below TARGETDIR, which is the package's folder.
                if (type == BuildType.noCompress)
                    Assert.Equal("hello\n", File.ReadAllText(Path.Combine(dir, "ModDir", "mod1.txt")));
                else
                {
                    Assert.Contains("1\t1\tDisk 1\t" + cabinet, Ui.Tool("msiinfo", "export \"" + file + "\" Media"));
                    // An embedded cabinet shows up as a package stream; an external one sits
                    // beside the package and must list the file under its key.
                    if (type == BuildType.compressInside)
                        Assert.Contains("pkgM1.cab", Ui.Tool("msiinfo", "streams \"" + file + "\""));
                    else
                        Assert.Contains("F1." + Guid, Ui.Tool("gcab", "-t \"" + Path.Combine(dir, cabinet) + "\""));
                }
            });
        }

        [Fact]
        public void FindModuleSearchesThePackageAndSearchFolders()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir(), other = Ui.TempDir(), file;
                Form1 form = MergedProject(dir, out file);
                // The search first tries the path that the save stored in ModuleSourcePath.
                MergeModuleSearch search = new MergeModuleSearch(form, false);
                Assert.Equal(Path.Combine(dir, "mod1.msm"), search.FindModule(ModuleId));
                // A module that was never added has no stored path, and no search folder is set
                // yet.
                Assert.Null(search.FindModule(Dependency));
                // Moving and renaming the file breaks the stored path, so the module can only be
                // found again by reading the .msm files in the search folders.
                File.Move(Path.Combine(dir, "mod1.msm"), Path.Combine(other, "moved.msm"));
                Assert.Null(search.FindModule(ModuleId));
                // The search path is a semicolon-separated list. Its first folder is empty, so a
                // hit proves that later folders are searched too.
                RegistryMsi.setValue(RegistryMsi.OptionsKey, MergeModuleSearch.SearchPathValue, Ui.TempDir() + ";" + other);
                try
                {
                    Assert.Equal(Path.Combine(other, "moved.msm"), search.FindModule(ModuleId));
                }
                finally
                {
                    // Resets the option to empty even when the assert fails, so no later run
                    // searches these temp folders.
                    RegistryMsi.setValue(RegistryMsi.OptionsKey, MergeModuleSearch.SearchPathValue, "");
                }
            });
        }
    }
}
