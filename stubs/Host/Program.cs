// Stands in for the host program: sets the host session and opens the plug-in's dialog, and no more.
// Usage: Host.exe <connection string of the host's database>
using System;
using System.Windows.Forms;
using Cobra.Conto.Login;
using Service.Manufacturing;

namespace Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Globals.ConnectionString = args[0];
            ContoUser.Id = 1;
            Globals.CurrentTaxYearId = 2; // the current tax year of sample.sql
            Globals.CurrentBookingDate.NativeValue = DateTime.Today;
            Application.EnableVisualStyles();
            new ProductManufacturingDialogHandler().ShowDialog();
        }
    }
}
