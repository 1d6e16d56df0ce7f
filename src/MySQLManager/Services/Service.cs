/*
 * Reads and writes licence keys in a License table, opening a connection per call through
 * MySqlHelper with a connection string fixed at construction.
 */
using MySql.Data.MySqlClient;

namespace MySQLManager.Services
{
    public class Service : IService
    {
        private string connectionString;

        public Service(ConnectionInfo info)
        {
            // Built once here, so later edits to info do not reach this service.
            this.connectionString = info.GetConnectionString();
        }

        // Returns the newest stored key, or null when there is none.
        public string SelectLicenseKey()
        {
            return (string)MySqlHelper.ExecuteScalar(this.connectionString, "SELECT LicenseKey FROM License ORDER BY Id DESC LIMIT 1");
        }

        public void InsertLicenseKey(string licenseKey)
        {
            // The key is passed as a bound parameter rather than as part of the SQL text.
            MySqlHelper.ExecuteNonQuery(this.connectionString, "INSERT INTO License (LicenseKey) VALUES (@key)", new MySqlParameter("@key", licenseKey));
        }
    }
}
