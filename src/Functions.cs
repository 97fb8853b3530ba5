/*
 * Copies each payment batch's number onto the payment reports that point to that batch, then
 * prints how many reports changed.
 */
using System;
using APS.Utilities;

namespace APS.Tools.FixPaymentReportBatchNumber {
    public static class Functions {
        public static void RunFix() {
            // Needs the connection to be open already; this method does not open or close it.
            using var command = Dbdll.Instance.Connection.CreateCommand();
            // In SQLite, IS NOT treats null as a value, so reports with a null number are also
            // updated.
            command.CommandText = "UPDATE PaymentReport SET BatchNumber = b.BatchNumber FROM PaymentBatch b " +
                "WHERE b.Id = PaymentReport.PaymentBatchId AND PaymentReport.BatchNumber IS NOT b.BatchNumber";
            Console.WriteLine($"Fixed {command.ExecuteNonQuery()} payment reports.");
        }
    }
}
