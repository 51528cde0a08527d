/*
 * Supplies a column template that puts one TextBox in each container it is applied to, with an ID
 * built from a column binding name.
 */
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using FarPoint.Web.Spread;
using Gios.Pdf;
public partial class Usercontrols_NewPrintMaster : System.Web.UI.UserControl
{

    TableCell tab = new TableCell();
    string report = string.Empty;
    public class GridViewTemplate : ITemplate
    {
        string columnNameBinding;
        public GridViewTemplate(string colname, string colNameBinding)
        {
            columnNameBinding = colNameBinding;
        }
        /// <summary>
        /// Each call builds a new TextBox, so every container gets its own box.
        /// </summary>
        public void InstantiateIn(Control container)
        {
            TextBox applicant = new TextBox();
            // A binding name of "Qty" gives the ID "txtDynamicQty".
            applicant.ID = "txtDynamic" + columnNameBinding;
            container.Controls.Add(applicant);
        }
    }
}
