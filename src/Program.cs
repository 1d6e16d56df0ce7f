/*
 * Command-line entry point that builds connection settings from five positional arguments, then
 * exits with 1 when checkDB reports setup is needed and with 0 otherwise.
 */
using System;

namespace OperationDB
{
    public partial class OperationDB
    {
        public static int Main(string[] args)
        {
            MySQLManager.ConnectionInfo info = new MySQLManager.ConnectionInfo();
            info.Server = args[0];
            // Non-numeric or out-of-range text makes uint.Parse throw, and fewer than five
            // arguments throws on indexing.
            info.Port = uint.Parse(args[1]);
            info.User = args[2];
            info.Password = args[3];
            info.Database = args[4];
            // checkDB returns true when setup is still needed.
            if (new OperationDB().checkDB(info))
            {
                Console.WriteLine("Database setup needed");
                return 1;
            }
            Console.WriteLine("Database ready");
            return 0;
        }
    }
}
