/*
 * Loads a language's MaterialQtyFormat from the formatparam table into the caller's FormatClass,
 * over a connection the caller has already opened.
 */
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class UtilityFunction
    {
        public void FormatParam(ref FormatClass formatClass, int langId, MySqlConnection conn)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT MaterialQtyFormat FROM formatparam WHERE LangID = @langId", conn);
            cmd.Parameters.AddWithValue("@langId", langId);
            object format = cmd.ExecuteScalar();
            // With no matching row the field keeps its previous value.
            if (format != null)
            {
                formatClass.MaterialQtyFormat = (string)format;
            }
        }
    }
}
