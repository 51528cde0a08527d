using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalUtils;
using System.Data.SqlClient;
using FarPoint.Web.Spread;
using FarPoint.Web.Spread.Model;
using System.Web.UI.WebControls;
using System.Collections;
using GiosPdfHandlerNameSpace;
using Gios.Pdf;
using FarPoint.Web.Spread;
public partial class Usercontrols_NewPrintMaster : System.Web.UI.UserControl
{
    string collegecode = "";
    DataSet ds = new DataSet();
    DAccess2 da = new DAccess2();

    TableCell tab = new TableCell();
    int column_header_row_count_orgi = 1;
    /// <summary>
    /// Static, so this one table is shared by every instance of the control and every request in
    /// the application, not reset per page load.
    /// </summary>
    static Hashtable hat_print = new Hashtable();
    string usercode = string.Empty;
    string report = string.Empty;
    /// <summary>
    /// Fills each grid cell with a text box whose ID is "txtDynamic" plus the bound column name, so
    /// each column's boxes can be found by that name.
    /// </summary>
    public class GridViewTemplate : ITemplate
    {
        string columnNameBinding;
        /// <summary>
        /// Only colNameBinding is kept; colname is not used.
        /// </summary>
        public GridViewTemplate(string colname, string colNameBinding)
        {
            columnNameBinding = colNameBinding;
        }
        public void InstantiateIn(Control container)
        {
            TextBox applicant = new TextBox();
            applicant.ID = "txtDynamic" + columnNameBinding;
            container.Controls.Add(applicant);
        }
    }
}
