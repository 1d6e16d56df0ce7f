/*
 * xUnit checks of the entry point and the connection check against a local database: exit codes
 * for usable and unusable settings, replacement of a stored key by the embedded trial key, and
 * exception propagation on bad credentials.
 */
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace OperationDB.Tests
{
    // Runs on the database that db/setup.sh makes.
    public class OperationDBTests
    {
        /// <summary>
        /// Builds settings for the local setup account with the given password, leaving Port at its
        /// 3306 default.
        /// </summary>
        private static MySQLManager.ConnectionInfo Info(string password)
        {
            MySQLManager.ConnectionInfo info = new MySQLManager.ConnectionInfo();
            info.Server = "localhost";
            info.User = "setup";
            info.Password = password;
            info.Database = "setupdb";
            return info;
        }

        [Fact]
        public void StartOnUsableDatabaseStoresTrialKey()
        {
            MySQLManager.Services.Service service = new MySQLManager.Services.Service(Info("setup"));
            // Makes a value that is not a valid key the newest row before Main runs.
            service.InsertLicenseKey("not a key");

            Assert.Equal(0, OperationDB.Main(new string[] { "localhost", "3306", "setup", "setup", "setupdb" }));

            Stream trial = typeof(OperationDB).Assembly.GetManifestResourceStream("DatabaseSetup.FileResources.QUATEVOLicenseKeyTrial.DAT");
            // After a successful run, the newest stored key must exactly match the text of the
            // embedded trial resource.
            Assert.Equal(new StreamReader(trial).ReadToEnd(), service.SelectLicenseKey());
        }

        [Fact]
        public void StartOnUnusableDatabaseNeedsSetup()
        {
            // Wrong password, closed port, and a database without the licence table.
            Assert.Equal(1, OperationDB.Main(new string[] { "localhost", "3306", "setup", "wrong", "setupdb" }));
            Assert.Equal(1, OperationDB.Main(new string[] { "localhost", "3307", "setup", "setup", "setupdb" }));
            Assert.Equal(1, OperationDB.Main(new string[] { "localhost", "3306", "setup", "setup", "information_schema" }));
        }

        [Fact]
        public void CheckConnectDbAnswersOrRethrows()
        {
            Assert.True(new OperationDB().checkConnectDb(Info("setup")));
            // A bad password must surface as MySqlException rather than as a false result.
            Assert.Throws<MySqlException>(() => new OperationDB().checkConnectDb(Info("wrong")));
        }

        [Fact]
        public void CheckVersionIsTrue()
        {
            Assert.True(OperationDB.CheckVersion());
        }
    }
}
