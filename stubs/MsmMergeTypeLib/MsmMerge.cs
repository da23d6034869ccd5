// Stand-in for the Windows Installer merge module COM library (mergemod.dll, MsmMergeTypeLib).
using System;

namespace MsmMergeTypeLib
{
    public interface IMsmMerge2
    {
        void OpenDatabase(string path);
        void OpenModule(string path, short language);
        void Merge(string feature, string redirectDir);
        void CloseModule();
        void CloseDatabase(bool commit);
        void ExtractFiles(string path);
        void ExtractCAB(string fileName);
    }

    public class Module : IMsmMerge2
    {
        public void OpenDatabase(string path) { throw new NotImplementedException(); }
        public void OpenModule(string path, short language) { throw new NotImplementedException(); }
        public void Merge(string feature, string redirectDir) { throw new NotImplementedException(); }
        public void CloseModule() { throw new NotImplementedException(); }
        public void CloseDatabase(bool commit) { throw new NotImplementedException(); }
        public void ExtractFiles(string path) { throw new NotImplementedException(); }
        public void ExtractCAB(string fileName) { throw new NotImplementedException(); }
    }
}
