/*
 * Wraps PCLStorage to keep text files in folders directly under the app's local storage. Lines are
 * written joined with CRLF and read back split on CR and LF with empty entries dropped, so blank
 * lines do not survive a write and a read. Only Exists catches exceptions; the other methods let
 * any that PCLStorage throws reach the caller.
 */
using System;
using System.Collections.Generic;
using PCLStorage;
using System.Threading.Tasks;

namespace FantaFormazione
{
    class RDFile
    {
        public static async Task WriteAllLines(string foldername, string filename, string[] lines)
        {
            string alltext = "";
            foreach (string idx in lines)
            {
                // Every line, including the last, gets a trailing CRLF.
                alltext += idx + "\r\n";
            }
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            // Creates the folder if it is missing and overwrites any existing file with the same
            // name.
            IFolder folder = await rootFolder.CreateFolderAsync(foldername, CreationCollisionOption.OpenIfExists);
            IFile file = await folder.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);
            await file.WriteAllTextAsync(alltext);
        }

        public static async Task<string[]> ReadAllLines(string foldername, string filename)
        {
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            IFolder folder = await rootFolder.GetFolderAsync(foldername);
            IFile file = await folder.GetFileAsync(filename);
            string testo = await file.ReadAllTextAsync();
            // For example "a\r\n\r\nb\r\n" returns {"a","b"}.
            return testo.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static async Task<bool> Exists(string foldername, string filename)
        {
            Boolean ret = false;
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            try
            {
                // Checks the folder first, so a missing folder gives false; any exception also
                // gives false.
                if (await rootFolder.CheckExistsAsync(foldername) == ExistenceCheckResult.FolderExists)
                {
                    IFolder folder = await rootFolder.GetFolderAsync(foldername);
                    ExistenceCheckResult result = await folder.CheckExistsAsync(filename);
                    ret = result == ExistenceCheckResult.FileExists;
                }
            }
            catch
            {
            }
            return ret;
        }

        public static async Task Delete(string foldername, string filename)
        {
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            IFolder folder = await rootFolder.GetFolderAsync(foldername);
            IFile file = await folder.GetFileAsync(filename);
            await file.DeleteAsync();
        }

        public static async Task<string[]> GetFiles(string foldername, string extension)
        {
            List<string> ret = new List<string>();
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            IFolder folder = await rootFolder.GetFolderAsync(foldername);
            IList<IFile> files = await folder.GetFilesAsync();
            foreach (IFile idx in files)
            {
                // EndsWith is case-sensitive here, so ".txt" does not match "A.TXT".
                if (idx.Name.EndsWith(extension))
                {
                    ret.Add(idx.Name);
                }
            }
            return ret.ToArray();
        }

        public static async Task<bool> RenameFile(string foldername, string filenameold, string filenamenew)
        {
            IFolder rootFolder = FileSystem.Current.LocalStorage;
            IFolder folder = await rootFolder.GetFolderAsync(foldername);
            // The old file is looked up before the target check, so the method returns false only
            // when the new name already exists.
            IFile file = await folder.GetFileAsync(filenameold);
            bool esiste = await Exists(foldername, filenamenew);
            if (!esiste)
            {
                await file.RenameAsync(filenamenew, NameCollisionOption.FailIfExists);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
