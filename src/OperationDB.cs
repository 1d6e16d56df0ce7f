/*
 * Checks whether a MySQL database described by a ConnectionInfo can be opened and, if it can,
 * makes sure a license key is stored there. checkDB drives the flow: checkConnectDb opens and
 * closes a temporary connection, and on success RegistryInfo reads the stored key. It keeps the
 * key if it decodes to version 2.1 and otherwise inserts a trial key from an embedded resource.
 */
using System;
using MySql.Data.MySqlClient;

namespace OperationDB
{
    public partial class OperationDB
    {
        public static bool CheckVersion()
        {
            return true;
        }

        /// <summary>
        /// Returns false after a successful connection and license check, and true when the opened
        /// connection reports Closed or Broken; for a MySqlException it returns true only for one
        /// specific error code.
        /// </summary>
        private bool checkDB(MySQLManager.ConnectionInfo info)
        {
            try
            {
                if (checkConnectDb(info))
                {
                    //Check for standalone trial Demo key.
                    this.RegistryInfo(info);
                    return false;
                }
                else
                    return true;
            }
            catch (MySqlException e)
            {
                if (e.ErrorCode != -2147467259)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Any exception from building or opening the connection is rethrown to the caller, so
        /// false only comes from an opened connection whose state reads Closed or Broken.
        /// </summary>
        public bool checkConnectDb(MySQLManager.ConnectionInfo connectInfo)
        {
            bool connected = false;
            try
            {
                // Get stringConnection
                string connectionString = getStringConnection(connectInfo);
                // Connect to MySQL
                MySqlConnection connection = new MySqlConnection(connectionString);
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Closed || connection.State == System.Data.ConnectionState.Broken)
                    connected = false;
                else
                    connected = true;
                // Close Connection
                connection.Close();
            }
            catch (System.Exception e)
            {
                // For resolve the problem with "Not mapping to SQL State"
                new MySQLManager.MySQLManagerException();
                throw e;
            }
            return connected;
        }
        private string getStringConnection(MySQLManager.ConnectionInfo connectInfo)
        {
            return connectInfo.GetConnectionString();
        }
        private void RegistryInfo(MySQLManager.ConnectionInfo info)
        {
            MySQLManager.Services.IService service = new MySQLManager.Services.Service(info);
            string licenseKey = service.SelectLicenseKey();
            DllProductCodeGenerator.ProductCode pc = null;
            DllProductCodeGenerator.ProductCodeService pcservice = new DllProductCodeGenerator.ProductCodeService();
            // A key that is null, fails to decode or has another version falls through to the
            // trial insert; decode errors are swallowed.
            try
            {
                pc = pcservice.decode(licenseKey);
                if (pc != null && pc.version == "2.1")
                    return;
            }
            catch
            {
            }

            //insert trial license
            string trialName = "";
            trialName = "DatabaseSetup.FileResources.QUATEVOLicenseKeyTrial.DAT";

            // The trial key comes from a resource embedded in this class's assembly and is stored
            // through the same service.
            System.Reflection.Assembly assembly = this.GetType().Assembly;
            System.IO.Stream source = assembly.GetManifestResourceStream(trialName);
            System.IO.TextReader tr = new System.IO.StreamReader(source);

            licenseKey = tr.ReadToEnd();

            service.InsertLicenseKey(licenseKey);

        }

    }
}
