/*
 * Removes an application's data folders, log folders and registry settings from every user profile
 * on the machine. Main calls DeleteHPQLData, which works out the profiles root from the current
 * user's local application data path. It then walks each profile, deleting the data and log
 * folders through RecursiveDeleteDirectory, and walks each hive under HKEY_USERS, removing the
 * product's key and its parent key if that is left empty. Problems are written to standard error
 * through Error and also recorded in a StringBuilder. Folder failures and unexpected errors set
 * the process exit code to 1.
 */
using System;
using System.IO;
using System.Text;

using Microsoft.Win32;

namespace DataDeleter
{
    internal static class Program
    {
        #region Constants
        private const char c_chrBackSlash = '\\';
        /// <summary>
        /// Used in two ways: appended to each profile folder to reach its local data, and searched
        /// for in the current user's path to strip it off.
        /// </summary>
        private const string c_strLocalAppDataDir = "\\AppData\\Local";
        private const string c_strHPDir = "\\Hp";
        private const string c_strHPQLDataDir = "\\Hp\\HPQL_Data";
        private const string c_strHPQLLogDir = "\\Hp\\HPQL_Logs";
        /// <summary>
        /// Relative to each hive under HKEY_USERS, not to the current user's hive.
        /// </summary>
        private const string c_strRegistryKey = "\\Software\\IXVEVO\\HPQL";
        private const string c_strRegistryKeyBase = "\\Software\\IXVEVO";
        private const string c_strXmlFileFilter = "*.xml";
        private const string c_strLogFileFilter = "*.log";
        private const string c_strCouldntDeleteUserHPQLDataDirectory = "Couldn't delete user's HPQL_Data directory info in: ";
        private const string c_strCouldntDeleteUserHPQLLogDirectory = "Couldn't delete user's HPQL_Log directory info in: ";
        private const string c_strUnexptectedError = "An unexpected error occured and not all HPQL data may have been removed.";
        private const string c_strErrorDeletingRegistryKey = "Couldn't delete registry tree: ";
        private const string c_strNoHPQLDirectoriesFound = "Didn't find any HPQL Data directories";
        #endregion Constants

        #region Methods
        [STAThread]
        static void Main()
        {
            try
            {
                DeleteHPQLData();
            }
            catch (Exception)
            {
                Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// Deletes the HPQL data from the local installation.
        /// </summary>
        private static void DeleteHPQLData()
        {
            // Collects the paths visited and the error messages as a running trace.
            StringBuilder sb = new StringBuilder();
            string currentAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // Two cuts derive the profiles root: a path like C:\Users\name\AppData\Local loses
            // "\AppData\Local" to give C:\Users\name, then loses its last segment to give
            // C:\Users.
            string strBaseFolder = currentAppData.Substring(0, currentAppData.LastIndexOf(c_strLocalAppDataDir));
            strBaseFolder = strBaseFolder.Substring(0, strBaseFolder.LastIndexOf(c_chrBackSlash));
            sb.AppendLine("Current: " + currentAppData);
            sb.AppendLine("Base:    " + strBaseFolder);
            sb.AppendLine("----------");

            bool errorOccurred = false;
            bool HPQLDirectoriesFound = false;
            try
            {
                // Remove HPQL data from all or user's APPDATA dir
                string[] users = Directory.GetDirectories(strBaseFolder);
                string hpDir, hpqldataDir, hpqlLogsDir;

                // Every folder under the profiles root is treated as a profile; folders without
                // the product's subfolders are passed over by the Exists checks.
                foreach (string user in users)
                {
                    hpDir = user + c_strLocalAppDataDir + c_strHPDir;
                    hpqldataDir = user + c_strLocalAppDataDir + c_strHPQLDataDir;
                    hpqlLogsDir = user + c_strLocalAppDataDir + c_strHPQLLogDir;

                    if (Directory.Exists(hpqldataDir))
                    {
                        sb.AppendLine(hpqldataDir);
                        try
                        {
                            // The flag is set before the delete, so a folder that exists but fails
                            // to delete still counts as found.
                            HPQLDirectoriesFound = true;
                            // Only .xml files are removed. Any other file makes the final
                            // Directory.Delete throw IOException, which is caught below and leaves
                            // the folder partly emptied.
                            RecursiveDeleteDirectory(hpqldataDir, c_strXmlFileFilter);
                        }
                        catch (Exception de)
                        {
                            errorOccurred = true;
                            Error(de, c_strCouldntDeleteUserHPQLDataDirectory + hpqldataDir, sb);
                        }
                    }
                    if (Directory.Exists(hpqlLogsDir))
                    {
                        sb.AppendLine(hpqlLogsDir);
                        try
                        {
                            HPQLDirectoriesFound = true;
                            RecursiveDeleteDirectory(hpqlLogsDir, c_strLogFileFilter);
                        }
                        catch (Exception de)
                        {
                            errorOccurred = true;
                            Error(de, c_strCouldntDeleteUserHPQLLogDirectory + hpqlLogsDir, sb);
                        }
                    }
                    // GetFileSystemEntries counts both files and subfolders, so one leftover entry
                    // of either kind keeps the folder.
                    if (Directory.Exists(hpDir) && Directory.GetFileSystemEntries(hpDir).Length == 0)
                    {
                        // The Hp folder is removed only if the product's folders were its sole
                        // contents; anything else in it is kept, with the folder.
                        Directory.Delete(hpDir);
                    }
                }

                // Remove HPQL configuration from user's registry
                string[] regKeys = Registry.Users.GetSubKeyNames();
                string strKeyToDelete;
                RegistryKey software;
                string[] regSubKeys;
                string[] regValues;

                // Each name is a loaded hive, so both keys are looked up separately in every hive.
                foreach (string regKey in regKeys)
                {
                    try
                    {
                        strKeyToDelete = regKey + c_strRegistryKey;
                        // Opening the key only tests whether it exists; a null result means this
                        // hive has nothing to remove.
                        RegistryKey key = Registry.Users.OpenSubKey(strKeyToDelete, true);
                        if (key != null)
                        {
                            // The handle is closed before DeleteSubKeyTree so that no open handle
                            // is held on the tree being deleted.
                            key.Close();
                            sb.AppendLine(strKeyToDelete);
                            Registry.Users.DeleteSubKeyTree(strKeyToDelete);
                        }

                        strKeyToDelete = regKey + c_strRegistryKeyBase;
                        software = Registry.Users.OpenSubKey(strKeyToDelete, true);
                        if (software == null)
                        {
                            // With no parent key there is nothing left to check in this hive.
                            continue;
                        }
                        regSubKeys = software.GetSubKeyNames();
                        regValues = software.GetValueNames();
                        software.Close();
                        // The parent is removed only when it holds no subkeys and no values, so a
                        // sibling key under it keeps it in place.
                        if (regSubKeys.Length == 0 && regValues.Length == 0)
                        {
                            sb.AppendLine(strKeyToDelete);
                            Registry.Users.DeleteSubKeyTree(strKeyToDelete);
                        }
                    }
                    catch (Exception regExcep)
                    {
                        // A failure in one hive is reported and the loop moves on to the next
                        // hive.
                        Error(regExcep, c_strErrorDeletingRegistryKey, sb);
                    }
                }
            }
            catch (Exception e)
            {
                errorOccurred = true;
                Error(e, c_strUnexptectedError, sb);
            }

            if (errorOccurred)
            {
                Environment.ExitCode = 1;
            }

            // This only reports that nothing was found; the exit code stays as set above.
            if (!HPQLDirectoriesFound)
            {
                Error(null, c_strNoHPQLDirectoriesFound, sb);
            }
        }

        /// <summary>
        /// Deletes a directory recursively.
        /// </summary>
        /// <param name="path">Path to delete.</param>
        /// <param name="fileFilter">Filter used to determine which files should be removed in each folder.</param>
        private static void RecursiveDeleteDirectory(string path, string fileFilter)
        {
            // Subfolders are emptied and deleted first, so each folder holds only its own files by
            // the time it is deleted.
            foreach (string directory in Directory.GetDirectories(path))
            {
                RecursiveDeleteDirectory(directory, fileFilter);
            }

            foreach (string file in Directory.GetFiles(path, fileFilter))
            {
                File.Delete(file);
            }

            // The non-recursive overload throws if any file or folder remains.
            Directory.Delete(path);
        }

        /// <summary>
        /// Writes error data to the standard output of errors and, if passed a string builder, to the builder.
        /// </summary>
        /// <param name="e">Exception object to get a stack trace from.</param>
        /// <param name="message">Message to output with exception data.</param>
        /// <param name="sb">StringBuilder to record additional data in. Maybe null, in which case no appending will occur.</param>
        private static void Error(Exception e, string message, StringBuilder sb)
        {
            if (e != null)
            {
                Console.Error.WriteLine(message + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
            }
            else
            {
                Console.Error.WriteLine(message);
            }
            if (sb != null)
            {
                sb.AppendLine(message);
                if (e != null)
                {
                    // Append adds no line break, so the next entry starts on the same line as this
                    // exception message.
                    sb.Append(e.Message);
                }
            }
        }
        #endregion Methods
    }
}
