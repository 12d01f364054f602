/*
 * Answers AJAX requests from logged-in staff by working out the difference between a counted stock
 * quantity and its summary quantity. Page_Load checks the session, opens the database connection,
 * loads the number formats for the staff language and then dispatches on the "action" parameter.
 * CalculateCountAmount writes a small JSON reply, and Page_Unload closes the connection
 * afterwards.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using POSMySQL.POSControl;
using MySql.Data.MySqlClient;
using System.Text;

public partial class Inventory_DataXML_StockCountData : System.Web.UI.Page
{
    private StringBuilder strJson;
    private int materialId;
    private decimal countAmount;
    private decimal summaryAmount;
    private decimal diff;
    private CultureInfo culture;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["StaffID"] != null)
        {
            conn = dbUtil.EstablishConnection();
            langId = Convert.ToInt32(Session["LangID"]);

            posUtil.FormatParam(ref formatClass, langId, conn);
            // A fixed en-US culture keeps the decimal separator in the JSON a period, whatever the
            // staff language.
            culture = new CultureInfo("en-US");

            String act = Request.Params.Get("action");
            if (act != null)
            {
                // Any other action writes no body.
                switch (act)
                {
                    case "calculateCountAmount":
                        CalculateCountAmount();
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            //redirect if user is not login.
            Response.Clear();
            Response.Redirect("../../Login.aspx");
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // The connection opened in Page_Load stays open until here, after the response is
        // produced.
        conn.Close();
    }

    #region calculation methods

    protected void CalculateCountAmount()
    {
        // A parse failure is swallowed, so a value that fails keeps its earlier value, which is
        // zero on a new page.
        try
        {
            countAmount = Convert.ToDecimal(Request.Params.Get("countAmount"));
            summaryAmount = Convert.ToDecimal(Request.Params.Get("summaryAmount"));
        }
        catch
        {
        }
        // Negative counts are clamped to zero before the difference is taken.
        if (countAmount < 0)
        {
            countAmount = 0;
        }

        String diffShow = "";
        diff = countAmount - summaryAmount;
        // For example, count 12 and summary 15 give -3 in a red span, while 15 and 12 give "+3";
        // equal amounts leave diffAmount empty.
        if(diff < 0)
        {
            diffShow = "<span style='color:red;'>" + diff.ToString(formatClass.MaterialQtyFormat, culture) + "</span>";
        }
        else if(diff > 0)
        {
            diffShow = "+" + diff.ToString(formatClass.MaterialQtyFormat, culture);
        }

        // diffShow may carry HTML markup that the client inserts as it is.
        strJson = new StringBuilder("{\"countAmount\":\"" + countAmount.ToString(formatClass.MaterialQtyFormat, culture) + "\", \"diffAmount\":\"" + diffShow + "\"" + "}");
        Response.Clear();
        Response.ContentType = "application/json";
        Response.Write(strJson.ToString());
    }

    #endregion

    #region global variable

    int langId = 1;
    MySqlConnection conn = new MySqlConnection();
    CDBUtil dbUtil = new CDBUtil();
    FormatClass formatClass = new FormatClass();
    UtilityFunction posUtil = new UtilityFunction();

    #endregion
}
