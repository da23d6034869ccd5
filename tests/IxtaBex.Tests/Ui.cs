using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IxtaBex.Tests
{
    /// <summary>
    /// Runs test code on one STA thread that owns the program's windows, and makes test inputs.
    /// </summary>
    public static class Ui
    {
        public static void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(delegate ()
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// The main window with a project window: a new package, or fileName opened.
        /// </summary>
        public static Form1 Project(string fileName = null)
        {
            ParentForm parent = new ParentForm();
            parent.Show();
            Form1 form;
            if (fileName == null)
            {
                form = new Form1();
                Assert(form.NewProject());
                parent.ShowProject(form);
            }
            else
                form = parent.OpenProject(fileName);
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Pumps messages until done is true (a worker reporting through Invoke needs it).
        /// </summary>
        public static void Pump(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert(done());
        }

        /// <summary>
        /// Runs action once from the message loop, in the modal dialog that is open by then.
        /// </summary>
        public static void Soon(Action action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate { timer.Dispose(); action(); };
            timer.Start();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixtabex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a command (msitools, gcab) and returns its standard output.
        /// </summary>
        public static string Tool(string file, string arguments, string dir = null)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            if (dir != null)
                info.WorkingDirectory = dir;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception(file + " " + arguments + ": " + error);
                return output;
            }
        }

        /// <summary>
        /// A package made with msibuild: Property, Component, File and a Binary row with a stream.
        /// </summary>
        public static string Package(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Binary"));
            File.WriteAllBytes(Path.Combine(dir, "Binary", "Logo.ibd"), new byte[] { 104, 105, 0, 1, 2, 255 });
            File.WriteAllText(Path.Combine(dir, "Property.idt"), "Property\tValue\ns72\tl0\nProperty\tProperty\nProductName\tDemo\nManufacturer\tAcme\n");
            File.WriteAllText(Path.Combine(dir, "Component.idt"), "Component\tComponentId\tDirectory_\tAttributes\tCondition\tKeyPath\ns72\tS38\ts72\ti2\tS255\tS72\nComponent\tComponent\n"
                + "Main\t{AAAAAAAA-2222-3333-4444-555555555555}\tTARGETDIR\t0\t\treadme\n");
            File.WriteAllText(Path.Combine(dir, "File.idt"), "File\tComponent_\tFileName\tFileSize\tVersion\tLanguage\tAttributes\tSequence\ns72\ts72\tl255\ti4\tS72\tS20\tI2\ti2\nFile\tFile\n"
                + "readme\tMain\treadme.txt\t12\t\t\t512\t1\n");
            File.WriteAllText(Path.Combine(dir, "Binary.idt"), "Name\tData\ns72\tv0\nBinary\tName\nLogo\tLogo.ibd\n");
            string msi = Path.Combine(dir, "pkg.msi");
            Tool("msibuild", "pkg.msi -i Property.idt -i Component.idt -i File.idt -i Binary.idt", dir);
            return msi;
        }

        /// <summary>
        /// A package made with wixl (File.Sequence and Media.LastSequence are i4): files a.txt and
        /// b.txt with sequences 1 and 2 in INSTALLDIR, summary Security 2.
        /// </summary>
        public static string Wixl(string dir)
        {
            string components = "";
            foreach (string name in new[] { "a", "b" })
            {
                File.WriteAllText(Path.Combine(dir, name + ".txt"), name);
                components += "<Component Id='" + name + "' Guid='*'><File Id='" + name + "' Name='" + name + ".txt' Source='" + name + ".txt' KeyPath='yes'/></Component>";
            }
            File.WriteAllText(Path.Combine(dir, "p.wxs"), "<Wix xmlns='http://schemas.microsoft.com/wix/2006/wi'><Product Id='*' Name='W' Language='1033' Version='1.0.0' Manufacturer='M' UpgradeCode='AAAAAAAA-1111-2222-3333-444444444444'>"
                + "<Package Compressed='yes'/><Media Id='1' Cabinet='w.cab' EmbedCab='yes'/><Directory Id='TARGETDIR' Name='SourceDir'><Directory Id='INSTALLDIR' Name='W'>" + components
                + "</Directory></Directory><Feature Id='F' Level='1'><ComponentRef Id='a'/><ComponentRef Id='b'/></Feature></Product></Wix>");
            Tool("wixl", "-o w.msi p.wxs", dir);
            return Path.Combine(dir, "w.msi");
        }

        private static void Assert(bool condition)
        {
            if (!condition)
                throw new Exception("condition failed");
        }
    }
}
