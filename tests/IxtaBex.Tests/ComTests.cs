/*
 * Exercises conversion between Registry rows and the COM tables TypeLib, Class, ProgId, Extension,
 * Verb and AppId in both directions, plus the related registry tools: moving values that name
 * files into those files' components, reading a DLL's self-registration, and capturing registry
 * and INI changes. Package builds one fixture whose registry rows sit in component Reg while
 * app.exe sits in component App. Add and Reg fill rows by column name, and Current reads back only
 * rows not deleted, since conversion removes the rows it replaces.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxtaBex;
using Microsoft.Win32;
using Xunit;

namespace IxtaBex.Tests
{
    public class ComTests
    {
        /// <summary>
        /// Constant GUID texts, so assertions can name the library, class and AppId that the
        /// fixture registers.
        /// </summary>
        const string Lib = "{11111111-1111-1111-1111-111111111111}";
        const string Cls = "{22222222-2222-2222-2222-222222222222}";
        const string App = "{33333333-3333-3333-3333-333333333333}";

        /// <summary>
        /// namesAndValues alternates column name and value; a null value is stored as DBNull,
        /// columns not named keep their defaults, and an odd count throws on the missing value.
        /// </summary>
        static DataRow Add(Form1 form, string table, params object[] namesAndValues)
        {
            Table t = form.getTable(table);
            DataRow row = t.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[(string)namesAndValues[i]] = namesAndValues[i + 1] ?? DBNull.Value;
            t.Rows.Add(row);
            return row;
        }

        static DataRow Reg(Form1 form, int root, string key, string name, string value)
        {
            // Keys are R plus the current row count, so R0, R1 and so on stay unique while no rows
            // are removed first. Root follows Windows Installer: 0 classes root, 1 current user, 2
            // local machine, -1 per user or machine.
            return Add(form, "Registry", "Registry", "R" + form.getTable("Registry").Rows.Count, "Root", (short)root, "Key", key, "Name", name,
                "Value", value, "Component_", "Reg");
        }

        /// <summary>
        /// A new package with app.exe in component App and the registry rows of a type library, a
        /// class, its ProgId with a shell verb, an extension and an AppId in component Reg.
        /// </summary>
        static Form1 Package()
        {
            Form1 form = Ui.Project();
            Add(form, "Directory", "Directory", "APPDIR", "Directory_Parent", "TARGETDIR", "DefaultDir", "App");
            Add(form, "Component", "Component", "App", "Directory_", "APPDIR", "Attributes", (short)0, "KeyPath", "app.exe");
            Add(form, "Component", "Component", "Reg", "Directory_", "APPDIR", "Attributes", (short)4);
            Add(form, "File", "File", "app.exe", "Component_", "App", "FileName", "app.exe", "FileSize", 10L, "Sequence", (short)1);
            // [#app.exe] is the formatted reference to the installed path of file app.exe;
            // conversion uses it to place the COM rows in component App.
            Reg(form, 0, "TypeLib\\" + Lib + "\\1.0\\0\\win32", "", "[#app.exe]");
            Reg(form, 0, "TypeLib\\" + Lib + "\\1.0", "", "App Library");
            Reg(form, 0, "TypeLib\\" + Lib + "\\1.0\\FLAGS", "", "0");
            Reg(form, 0, "CLSID\\" + Cls + "\\InprocServer32", "", "[#app.exe]");
            Reg(form, 0, "CLSID\\" + Cls, "", "App Class");
            Reg(form, 0, "CLSID\\" + Cls + "\\ProgID", "", "App.Doc");
            Reg(form, 0, "App.Doc\\CLSID", "", Cls);
            Reg(form, 0, "App.Doc", "", "App Document");
            Reg(form, 0, ".apd", "", "App.Doc");
            Reg(form, 0, "App.Doc\\shell\\open\\command", "", "\"[#app.exe]\" \"%1\"");
            // The same extension under the current-user root stays a plain Registry row.
            Reg(form, 1, ".apd", "", "App.Doc");
            Reg(form, 0, "CLSID\\" + Cls, "AppID", App);
            Reg(form, 0, "AppID\\" + App, "RunAs", "Interactive User");
            // An empty DllSurrogate is kept as an empty string in the AppId row, not as null.
            Reg(form, 0, "AppID\\" + App, "DllSurrogate", "");
            return form;
        }

        static DataRow[] Current(Form1 form, string table)
        {
            // Deleted rows stay in a DataTable until changes are accepted, and CurrentRows skips
            // them.
            return form.getTable(table).Select(null, null, DataViewRowState.CurrentRows);
        }

        [Fact]
        public void RegistryRowsBecomeComTableRows()
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                form.ConvertRegistry(true, false, false);
                DataRow typeLib = Current(form, "TypeLib").Single();
                // Version 1.0 becomes 256: major 1 in the high byte, minor 0 in the low one;
                // language 0 comes from the key segment after the version.
                Assert.Equal(new object[] { Lib, (short)0, "App", 256, "App Library" }, typeLib.ItemArray.Take(5).ToArray());
                DataRow cls = Current(form, "Class").Single();
                // The InprocServer32 subkey becomes the context, the ProgID subkey's value the
                // default ProgId, and the AppID named value the class's AppId.
                Assert.Equal(new object[] { Cls, "InprocServer32", "App", "App.Doc", "App Class", App }, cls.ItemArray.Take(6).ToArray());
                // RunAs Interactive User becomes 1 in the last column; the other AppId columns
                // stay null.
                Assert.Equal(new object[] { App, DBNull.Value, DBNull.Value, DBNull.Value, "", DBNull.Value, (short)1 }, Current(form, "AppId").Single().ItemArray);
                Assert.Equal(new object[] { "App.Doc", DBNull.Value, Cls, "App Document" }, Current(form, "ProgId").Single().ItemArray.Take(4).ToArray());
                // The extension is stored without its leading dot.
                Assert.Equal(new object[] { "apd", "App", "App.Doc" }, Current(form, "Extension").Single().ItemArray.Take(3).ToArray());
                // The command value loses its quoted [#app.exe] part; the remainder, with its
                // leading space, becomes the argument, and the verb name doubles as command text.
                Assert.Equal(new object[] { "apd", "open", DBNull.Value, "open", " \"%1\"" }, Current(form, "Verb").Single().ItemArray);
                // Only the current-user row is left: COM registration lives under the classes root.
                Assert.Equal((short)1, Current(form, "Registry").Single()["Root"]);
            });
        }

        [Fact]
        public void ConvertedRowsReachTheFileOnTheFirstSave()
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                Add(form, "Feature", "Feature", "Main", "Level", (short)1, "Attributes", (short)0);
                Add(form, "FeatureComponents", "Feature_", "Main", "Component_", "App");
                Add(form, "FeatureComponents", "Feature_", "Main", "Component_", "Reg");
                form.ConvertRegistry(true, false, false);
                string msi = Path.Combine(Ui.TempDir(), "com.msi");
                // Both calls must succeed for the file to be written. An msiinfo export has three
                // header lines and ends with a newline, so splitting it gives rows plus four
                // parts: one TypeLib row gives five.
                Assert.True(form.DoSaveAsStuff(msi, true) && form.SaveFromInvoker());
                // Every table the save creates keeps its rows, though Update commits after each.
                foreach (string table in new string[] { "TypeLib", "Class", "ProgId", "Extension", "Verb", "AppId", "Component", "Registry" })
                    Assert.Equal(Current(form, table).Length, Ui.Tool("msiinfo", "export \"" + msi + "\" " + table).Split('\n').Length - 4);
                Assert.Contains(Cls + "\tInprocServer32\tApp\tApp.Doc\tApp Class", Ui.Tool("msiinfo", "export \"" + msi + "\" Class"));
                // Opened again (Version is then a long), the COM tables go back to the registry.
                Form1 opened = Ui.Project(msi);
                // With these flags the reopened TypeLib rows all go back to Registry rows.
                opened.ConvertRegistry(false, false, true);
                Assert.Empty(Current(opened, "TypeLib"));
            });
        }

        [Fact]
        public void ComTableRowsGoBackToRegistry()
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                // A library that no package file names goes to Misc_TyeLib, a component without a key file.
                Reg(form, 0, "TypeLib\\{5}\\1.0\\0\\win32", "", "C:\\Other\\other.tlb");
                // A round trip: every COM row made by the first call is turned back into Registry
                // rows by the second.
                form.ConvertRegistry(true, false, false);
                form.ConvertRegistry(false, false, true);
                foreach (string table in new string[] { "TypeLib", "Class", "ProgId", "Extension", "Verb", "AppId" })
                    Assert.True(Current(form, table).Length == 0, table);
                // Only classes-root rows, as key|name|value|component strings, sorted so the
                // Contains checks do not depend on order.
                string[] rows = Current(form, "Registry").Where(r => (short)r["Root"] == 0)
                    .Select(r => r["Key"] + "|" + r["Name"] + "|" + r["Value"] + "|" + r["Component_"]).OrderBy(s => s).ToArray();
                Assert.Contains("App.Doc\\shell\\open\\command||\"[#app.exe]\" \"%1\"|App", rows);
                Assert.Contains("App.Doc\\CLSID||" + Cls + "|App", rows);
                Assert.Contains("App.Doc||App Document|App", rows);
                Assert.Contains(".apd||App.Doc|App", rows);
                Assert.Contains("CLSID\\" + Cls + "\\InprocServer32||[#app.exe]|App", rows);
                Assert.Contains("CLSID\\" + Cls + "||App Class|App", rows);
                Assert.Contains("CLSID\\" + Cls + "\\ProgID||App.Doc|App", rows);
                Assert.Contains("AppID\\" + App + "|RunAs|Interactive User|App", rows);
                Assert.Contains("CLSID\\" + Cls + "|AppID|" + App + "|App", rows);
                Assert.Contains("TypeLib\\" + Lib + "\\1.0||App Library|App", rows);
                // For the library path only the key start and the app.exe ending are checked, not
                // the full value text.
                Assert.Contains(rows, r => r.StartsWith("TypeLib\\" + Lib + "\\1.0\\0\\win32||") && r.EndsWith("app.exe|App"));
                Assert.Contains("TypeLib\\{5}\\1.0\\0\\win32|||Misc_TyeLib", rows);
            });
        }

        [Fact]
        public void RegistryValuesNamingAFileMoveToItsComponent()
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                // The File key x.dll names a file called other.dll, so a value ending in x.dll
                // matches no file by name.
                Add(form, "File", "File", "x.dll", "Component_", "App", "FileName", "other.dll", "FileSize", 1L, "Sequence", (short)2);
                // A full path to app.exe followed by ,1 becomes [#app.exe],1; a folder path ending
                // in a backslash becomes [$App], the directory of component App; both rows move to
                // App.
                DataRow server = Reg(form, 0, "CLSID\\{4}\\LocalServer32", "", "C:\\Program Files\\App\\app.exe,1");
                DataRow folder = Reg(form, 0, "CLSID\\{4}\\Path", "", "C:\\Program Files\\App\\");
                DataRow other = Reg(form, 2, "Software\\App", "Lib", "C:\\App\\x.dll");
                // Runs the Tools menu command as a click would, so the menu wiring is exercised
                // too.
                form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Tools").MenuItems.Cast<MenuItem>()
                    .First(m => m.Text == "&Move Registry to File Components").PerformClick();
                Assert.Equal(new object[] { "[#app.exe],1", "App" }, new object[] { server["Value"], server["Component_"] });
                Assert.Equal(new object[] { "[$App]", "App" }, new object[] { folder["Value"], folder["Component_"] });
                // x.dll is a File key, but of a file with another name: the row stays as it is.
                Assert.Equal(new object[] { "C:\\App\\x.dll", "Reg" }, new object[] { other["Value"], other["Component_"] });
            });
        }

        [Fact]
        public void ExtractionRunsWithoutStoppingTheOtherPasses()
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                string dll = Path.Combine(Ui.TempDir(), "lib.dll");
                // Four bytes that start like a PE image but cannot be loaded as a library.
                File.WriteAllBytes(dll, new byte[] { (byte)'M', (byte)'Z', 0, 0 });
                Add(form, "File", "File", "lib.dll", "Component_", "App", "FileName", "lib.dll", "FileSize", 4L, "Sequence", (short)2);
                Add(form, "FileSourcePath", "File_", "lib.dll", "SourcePath", dll);
                form.ConvertRegistry(true, true, false);
                // A Windows DLL cannot be loaded here: it gives no rows, and the conversion still ran.
                Assert.Single(Current(form, "Class"));
                Assert.Single(Current(form, "Registry"));
                // The extraction pass still set up its RegReader area under the current user's
                // registry.
                Assert.NotNull(Registry.CurrentUser.OpenSubKey("Software\\MSIPackager\\IxtaBex\\RegReader\\HKLM"));
            });
        }

        /// <summary>
        /// A library of this platform stands in for a self-registering DLL: its DllRegisterServer
        /// writes a class's InprocServer32 into Mono's registry store under the redirect area, as
        /// a DLL writing to the redirected classes root does on Windows.
        /// </summary>
        [Fact]
        public void SelfRegistrationIsReadIntoTheFilesComponent()
        {
            // A C library whose DllRegisterServer writes one values.xml file into Mono's
            // file-based registry store, setting the default value of class {6}'s InprocServer32
            // key under the hkcr redirect area.
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "self.c"), @"#include <stdio.h>
#include <stdlib.h>
int DllRegisterServer(void)
{
    char d[1024], c[1200];
    snprintf(d, sizeof d, ""%s/.mono/registry/CurrentUser/software/msipackager/ixtabex/regreader/hkcr/clsid/{6}/inprocserver32"", getenv(""HOME""));
    snprintf(c, sizeof c, ""mkdir -p '%s'"", d);
    system(c);
    snprintf(c, sizeof c, ""%s/values.xml"", d);
    FILE *f = fopen(c, ""w"");
    fputs(""<values><value name=\""\"" type=\""string\"">C:\\App\\self.dll</value></values>"", f);
    fclose(f);
    return 0;
}");
            // Needs gcc; the result is a shared library named self.dll in the temporary folder.
            Ui.Tool("gcc", "-shared -fPIC -o self.dll self.c", dir);
            Ui.Run(delegate
            {
                Form1 form = Package();
                Add(form, "File", "File", "self.dll", "Component_", "App", "FileName", "self.dll", "FileSize", 4L, "Sequence", (short)2);
                // FileSourcePath gives the extraction pass the real library to load and call.
                Add(form, "FileSourcePath", "File_", "self.dll", "SourcePath", Path.Combine(dir, "self.dll"));
                form.ConvertRegistry(true, true, false);
                // The class comes from the captured registration and takes the component of
                // self.dll's File row, App.
                Assert.Equal(new object[] { "{6}", "InprocServer32", "App" }, form.getTable("Class").getDataRow("{6}").ItemArray.Take(3).ToArray());
            });
        }

        [Fact]
        public void CapturedRegistryChangesAreAdded()
        {
            // A new key name per run, so a key left by an earlier run cannot affect the capture.
            string key = "Software\\IxtaBexComTest" + Guid.NewGuid().ToString("N");
            Ui.Run(delegate
            {
                Form1 form = Package();
                // Values present before the snapshot: Old stays the same and is not captured; Bin
                // changes from 1 to 2 afterwards.
                Registry.CurrentUser.CreateSubKey(key).SetValue("Old", "1");
                Registry.CurrentUser.CreateSubKey(key).SetValue("Bin", new byte[] { 1 });
                // The private menu handler is called by reflection with a null sender; it returns
                // with the capture dialog still open, which is then found among the open forms.
                typeof(Form1).GetMethod("mICapture_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Capture Registry Changes");
                dialog.Controls.OfType<TextBox>().Single().Text = key;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Snapshot").PerformClick();
                Registry.CurrentUser.CreateSubKey(key).SetValue("Bin", new byte[] { 2 });
                RegistryKey sub = Registry.CurrentUser.CreateSubKey(key + "\\Sub");
                sub.SetValue("Path", "C:\\App");
                Registry.CurrentUser.CreateSubKey(key + "\\Empty");
                // Changes since the snapshot become root-1 Registry rows in component Captured:
                // the changed binary as #x02, the new value, and the empty new key as name + with
                // no value.
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Add Changes").PerformClick();
                dialog.Close();
                // The test key is removed from the real registry before the assertions.
                Registry.CurrentUser.DeleteSubKeyTree(key);
                string[] rows = Current(form, "Registry").Where(r => r["Component_"].Equals("Captured"))
                    .Select(r => (r["Root"] + "|" + r["Key"] + "|" + r["Name"] + "|" + r["Value"]).ToLower()).OrderBy(s => s).ToArray();
                // Mono's registry keeps key names in lower case.
                Assert.Equal(new string[] { "1|" + key + "|Bin|#x02", "1|" + key + "\\Empty|+|", "1|" + key + "\\Sub|Path|C:\\App" }.Select(r => r.ToLower()).OrderBy(s => s), rows);
            });
        }

        [Fact]
        public void CapturedIniEntriesAreAdded()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // The middle list carries IniFileEntry items; the new IniFile row is keyed by the
                // entry's key name Mode and belongs to component Captured, with action 0 and no
                // directory property.
                form.getDataSet().addCapturedInfo(new ArrayList(), new ArrayList { new IniFileEntry("app.ini", "Main", "Mode", "1") }, new ArrayList());
                Assert.Equal(new object[] { "Mode", "app.ini", DBNull.Value, "Main", "Mode", "1", (short)0, "Captured" }, Current(form, "IniFile").Single().ItemArray);
            });
        }

        [Theory]
        [InlineData("1.0", 256)]
        [InlineData("16.0", 0x1600)]
        [InlineData("2.12", 0x212)]
        [InlineData("2.a", 0x20a)]
        public void TypeLibVersionsAreHexMajorAndMinor(string text, int version)
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                DataRow reg = Reg(form, 0, "TypeLib\\{5}\\" + text + "\\9\\win32", "", "[#app.exe]");
                T_TypeLib typeLib = (T_TypeLib)form.getTable("TypeLib");
                // Version parts are read as hexadecimal: 2.a is major 2 and minor 0xa, so 0x20a;
                // 16.0 is major 0x16, so 0x1600. Converting back must restore the original key
                // text.
                typeLib.AddTypeLibRow(reg);
                DataRow row = typeLib.getDataRow("{5}");
                Assert.Equal(version, row["Version"]);
                typeLib.ConvertRowToRegistry(row, form);
                Assert.Contains(Current(form, "Registry"), r => r["Key"].Equals("TypeLib\\{5}\\" + text + "\\9\\win32"));
            });
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        [InlineData(2, false)]
        [InlineData(-1, false)]
        public void OnlyClassesRootRowsBecomeExtensions(int root, bool converted)
        {
            Ui.Run(delegate
            {
                Form1 form = Package();
                ((T_Extension)form.getTable("Extension")).AddExtensionRow(Reg(form, root, ".xyz", "", "App.Doc"));
                // Only root 0, the classes root, gives an Extension row; current user, local
                // machine and -1 are left out.
                Assert.Equal(converted, form.getTable("Extension").getDataRow("xyz") != null);
            });
        }

        [Theory]
        [InlineData("C:\\Program Files\\App\\app.exe", true)]
        [InlineData("\\\\server\\share\\lib.DLL", true)]
        [InlineData("C:\\App\\control.ocx", true)]
        [InlineData("C:\\App\\readme.txt", false)]
        [InlineData("app.exe", false)]
        [InlineData("[#app.exe]", false)]
        public void OnlyFullPathsOfProgramFilesAreMoved(string path, bool valid)
        {
            // Valid means a full drive or UNC path whose extension is in the list, compared
            // without case; bare names and formatted references fail.
            Assert.Equal(valid, RegistryConvert.FullPathFilePlusTypeIsValid(path, "exe,dll,ocx"));
        }
    }
}
