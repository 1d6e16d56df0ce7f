/*
 * Holds MySQL connection settings and turns them into a connection string through the client
 * library's builder, which Service calls once when it is constructed.
 */
using MySql.Data.MySqlClient;

namespace MySQLManager
{
    public class ConnectionInfo
    {
        public string Server;
        /// <summary>
        /// Stays 3306 unless a caller sets it, as the tests' Info helper does not.
        /// </summary>
        public uint Port = 3306;
        public string User;
        public string Password;
        public string Database;

        public string GetConnectionString()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = this.Server;
            builder.Port = this.Port;
            builder.UserID = this.User;
            builder.Password = this.Password;
            builder.Database = this.Database;
            return builder.ConnectionString;
        }
    }
}
