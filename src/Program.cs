/*
 * Opens the database with Firebird mode turned off, runs Functions.RunFix, and prints either a
 * success line or the caught exception, closing the database afterwards in either case. Any
 * unhandled exception is passed to FatalExceptionHandler. Unless the first argument starts with
 * "/s", the program waits for ENTER before exiting.
 */
using System;
using System.Linq;
using APS.Tools.FixPaymentReportBatchNumber;
using APS.Utilities;
using APS.Utilities.Misc;

namespace Fendavex.Tools.FixPaymentReportBatchNumber {
    internal class Program {
        private static void FatalExceptionObject(object exceptionObject) {
            // Wraps a thrown object that isn't an Exception in a NotSupportedException, so
            // FatalExceptionHandler.Handle always receives an Exception.
            var ex = exceptionObject as Exception;
            if (ex == null)
                ex = new NotSupportedException("Unhandled exception doesn't derive from System.Exception: " + exceptionObject.ToString());
            FatalExceptionHandler.Handle(ex);
        }

        private static void Main(string[] args) {
            // The check ignores case, so "/S" and "/silent" both count; a null first argument
            // counts as not silent.
            var silent = args != null && args.Any() && ((args[0] ?? "").ToLower().StartsWith("/s"));
            try {
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => FatalExceptionObject(e.ExceptionObject);
                Dbdll.FirebirdMode = false;
                if (Dbdll.Instance.OpenDatabase()) {
                    try {
                        Functions.RunFix();
                        Console.WriteLine("Successfully finished.");
                    } catch (Exception ex) {
                        // The failure is printed rather than rethrown, so the ENTER pause below
                        // still runs.
                        Console.WriteLine($"Failed - Exception: {ex}");
                    } finally {
                        Dbdll.Instance.CloseDatabase();
                    }
                    // If OpenDatabase returns false, nothing is printed and the program does not
                    // pause.
                    if (!silent) {
                        Console.WriteLine("Press ENTER to close.");
                        Console.ReadLine();
                    }
                } 
            } catch {
                throw;
            }
        }
    }
}
