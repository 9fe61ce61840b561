// Stands in for the host program's library: the session the host sets up before it calls a plug-in.
using System;
using System.Data.SqlClient;

namespace Cobra.Conto.Login
{
    public static class Globals
    {
        // The host's connection string; every stand-in member that reads the host's data uses it.
        public static string ConnectionString;
        public static int CurrentTaxYearId;
        public static BookingDate CurrentBookingDate = new BookingDate();

        internal static SqlConnection OpenConnection()
        {
            SqlConnection connection = new SqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }

    public class BookingDate
    {
        public DateTime NativeValue { get; set; }
    }

    public static class ContoUser
    {
        public static int Id;
    }
}

namespace Cobra.Config
{
    public static class SystemProfile
    {
        public static string GetValueAsString(string name)
        {
            using (SqlConnection connection = Cobra.Conto.Login.Globals.OpenConnection())
            using (SqlCommand command = new SqlCommand("SELECT [Value] FROM [dbo].[SystemProfile] WHERE [Name] = @Name", connection))
            {
                command.Parameters.AddWithValue("@Name", name);
                return command.ExecuteScalar() as string;
            }
        }
    }
}
