// Stand-in for the suite's APS.Utilities library, on SQLite.
using System;
using Microsoft.Data.Sqlite;

namespace APS.Utilities {
    public class Dbdll {
        public static bool FirebirdMode { get; set; }
        public static Dbdll Instance { get; } = new Dbdll();
        public SqliteConnection Connection { get; private set; }

        public bool OpenDatabase() {
            Connection = new SqliteConnection(Environment.GetEnvironmentVariable("APS_DB"));
            try {
                Connection.Open();
                return true;
            } catch (SqliteException ex) {
                Console.WriteLine($"The database cannot be opened: {ex.Message}");
                return false;
            }
        }

        public void CloseDatabase() => Connection.Close();
    }
}

namespace APS.Utilities.Misc {
    public static class FatalExceptionHandler {
        public static void Handle(Exception ex) {
            Console.Error.WriteLine(ex);
            Environment.Exit(1);
        }
    }
}
