/*
 * Copies the gzip-compressed database bundled in the app assets to a given path, replacing any
 * older copy, unless a file is already there with a recorded version at least as new as the
 * packaged one.
 */
using System.IO;
using System.IO.Compression;
using Android.App;
using ALNEVEX.Helpers;
using Settings = ALNEVEX.Helpers.Settings;

namespace ALNEVEX.Droid.Database
{
    public static class ALNEVEXDatabaseImporter
    {
        public static void ImportDatabaseIfNotExists(string dstPath)
        {
            var currentDatabaseVersion = Settings.CurrentDatabaseVersion;
            // A skip needs both conditions, so either a missing file or a stored version below the
            // package version triggers a fresh import.
            if (File.Exists(dstPath) && currentDatabaseVersion >= Settings.PackageDatabaseVersion)
            {
                return;
            }
            using (var ris = Application.Context.Assets.Open("ALNEVEXDatabase.gz"))
            {
                DeleteDatabase(dstPath);
                using (var fs = new FileStream(dstPath, FileMode.Create))
                {
                    using (var gs = new GZipStream(ris, CompressionMode.Decompress))
                    {
                        gs.CopyTo(fs);
                        // Set only after CopyTo returns, so a failed copy keeps the old version
                        // and the next call imports again.
                        Settings.CurrentDatabaseVersion = Settings.PackageDatabaseVersion;
                    }
                }
            }
        }

        public static void DeleteDatabase(string dstPath)
        {
            var dirName = Path.GetDirectoryName(dstPath);
            // For "ALNEVEXDatabase.sqlite" the pattern is "ALNEVEXDatabase.*", which also
            // matches sidecar files such as "ALNEVEXDatabase.sqlite-journal".
            var fileName = Path.GetFileNameWithoutExtension(dstPath) + ".*";
            var files = Directory.EnumerateFiles(dirName, fileName);
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }

    }
}
