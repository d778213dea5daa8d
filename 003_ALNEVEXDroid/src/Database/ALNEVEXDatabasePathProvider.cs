/*
 * Builds the database file path, ALNEVEXDatabase.sqlite inside the platform's MyDocuments folder,
 * which the connection provider opens.
 */
using System;
using System.IO;

namespace ALNEVEX.Droid.Database
{
    public static class ALNEVEXDatabasePathProvider
    {
        public static string GetALNEVEXDatabasePath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "ALNEVEXDatabase.sqlite");
        }
    }
}
