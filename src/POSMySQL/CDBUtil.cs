/*
 * Opens a MySQL connection with the "POS" connection string from application configuration.
 */
using System.Configuration;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
            // Returned already open; closing it is left to the caller.
            conn.Open();
            return conn;
        }
    }
}
