/*
 * Wraps Windows Installer automation and the merge-module COM object in static helpers that read a
 * file's size, version, language and attributes, pull files or the cabinet out of a merge module,
 * and read a table name from an IDT export. Each file query checks that the file exists and then
 * creates its own Installer for that call. Exceptions are caught in every helper, so callers see
 * 0, null or nothing at all instead. The instance fields are not touched by the static helpers;
 * GetError only returns the stored error.
 */
using System;
using WindowsInstaller;
using System.Windows.Forms;

namespace IxtaBex
{
    public class msi
    {
        /// <summary>
        /// The edition that is running; NONE is the free edition.
        /// </summary>
        public enum PRODUCT { NONE = 0, Packager = Product.Packager, Editor = Product.Editor }

        private Installer installer;
        private string error;

        /// <summary>
        /// Returns 0 both for a missing file and for any failure, so a zero-byte file looks the
        /// same as an error.
        /// </summary>
        public static int GetFileSize(string path)
        {
            Installer i;
            try
            {
                if(System.IO.File.Exists(path)==false)
                    return 0;

                i = new Installer();
                return i.FileSize(path);
            }
            catch
            {
                return 0;
            }            
        }
        
        public static string GetFileVersion(string path)
        {
            Installer i;
            try
            {
                if(System.IO.File.Exists(path)==false)
                    return null;

                i = new Installer();  
                // Passing false asks FileVersion for the version string, and the cast with as
                // turns a non-string result into null.
                return i.FileVersion(path, false) as string;
            }
            catch
            {
                return null;
            }
        }

        public static string GetFileLanguage(string path)
        {
            Installer i;
            try
            {
                if(System.IO.File.Exists(path)==false)
                    return null;

                i = new Installer();
                // This is the same call as in GetFileVersion, but passing true makes FileVersion
                // return the file's language instead of its version.
                return i.FileVersion(path, true) as string;
            }
            catch
            {
                return null;
            }
        }

        public static int GetFileAttributes(string path)
        {
            Installer i;
            try 
	        {
                if(System.IO.File.Exists(path)==false)
                    return 0;

                i=new Installer();
                // The attribute bits are masked with a fixed constant, so only the bits it keeps
                // reach the caller.
                return i.FileAttributes(path)&30215;                        
	        }
	        catch
	        {
                return 0;
	        }
        }

        public string GetError()
        {
            return error;
        }


        /// <summary>
        /// Opens the module, writes its files under copyToPath and closes it. Any exception is
        /// caught and nothing is returned, so the caller must check copyToPath itself.
        /// </summary>
        public static void ExtractFile(string modulePath, string copyToPath)
        {            
            try 
	        {
                MsmMergeTypeLib.IMsmMerge2 merge=new MsmMergeTypeLib.Module();
                merge.OpenModule(modulePath, 0);
                merge.ExtractFiles(copyToPath);
                merge.CloseModule();
	        }
	        catch
	        {
	        }           
        }

        /// <summary>
        /// GetTempFileName creates an empty file first, and ExtractCAB writes the cabinet into it.
        /// The caller receives that path and is left to delete the file.
        /// </summary>
        public static string ExtractCab(string fullPath)
        {
            string tempFileName = System.IO.Path.GetTempFileName();
            try
            {
                MsmMergeTypeLib.IMsmMerge2 merge = new MsmMergeTypeLib.Module();
                merge.OpenModule(fullPath, 0);
                merge.ExtractCAB(tempFileName);
                merge.CloseModule();
            }
            catch
            {
                // The temp file created above is removed when extraction fails.
                System.IO.File.Delete(tempFileName);
                tempFileName = null;
            }
            return tempFileName;
        }

        public static string GetTableNameFromIDT(string fileName)
        {
            System.IO.StreamReader idtFile;
            string line;
            string[] items;
            
            try
            {
                if (System.IO.File.Exists(fileName) == false)
                    return null;

                idtFile = new System.IO.StreamReader(fileName);
                if (idtFile == null)
                    return null;

                //skip the first 2 rows
                line=idtFile.ReadLine();
                // The third line is kept; a file with fewer lines leaves line null, so Split throws
                // and null is returned.
                line = idtFile.ReadLine();
                line = idtFile.ReadLine();
                idtFile.Close();
                
                //The 3rd row contains the name of the table
                items = line.Split('\t');
                // The first tab-separated field is the table name, so a third line of
                // "Component\tComponent" gives "Component". A line with no tab returns whole.
                return items[0];
            }
            catch
            {               
                return null;
            }      
        }

    }
}
