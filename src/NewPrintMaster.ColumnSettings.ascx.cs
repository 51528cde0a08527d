/*
 * Stores per-column print settings from a grid into tbl_print and reports the outcome with a
 * browser alert. The save handler builds one SQL statement per grid row, keyed on the session page
 * name, the user code and the column name. It adds up what each execution returns. A second
 * handler hides a header panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class Usercontrols_NewPrintMaster : System.Web.UI.UserControl
{
    protected void btnsave_Click(object sender, EventArgs e)
    {
        int save = 0;
        for (int ik = 0; ik < grid_Fields.Rows.Count; ik++)
        {
            Label lbl_fields = (Label)grid_Fields.Rows[ik].FindControl("lbl_fields");
            TextBox txt_Size = (TextBox)grid_Fields.Rows[ik].FindControl("txt_Size");
            DropDownList ddlHeader = (DropDownList)grid_Fields.Rows[ik].FindControl("ddlHeader");
            DropDownList ddlValue = (DropDownList)grid_Fields.Rows[ik].FindControl("ddlValue");
            TextBox txt_Edit = (TextBox)grid_Fields.Rows[ik].FindControl("txt_Edit");
            string columnname = lbl_fields.Text;
            string size = txt_Size.Text;
            string head = ddlHeader.SelectedItem.Text;
            string value = ddlValue.SelectedItem.Text;
            string edittext = txt_Edit.Text;
            // The report name comes from a text box outside the grid, so every row is saved with
            // the same value.
            string reportname = txt_ReportName.Text;
            string pagename = SqlText(Session["Pagename"]);
            string user = SqlText(usercode);
            string column = SqlText(columnname);
            string query = "";
            // The statement checks whether a row exists, then either updates it or inserts a new
            // one. Saving again replaces the stored settings for the same page, user and column
            // rather than adding a duplicate.
            query = query + "if exists(select * from tbl_print where page_name='" + pagename + "' and username='" + user + "' and columnname='" + column + "')";
            query = query + "update tbl_print set columnname='" + column + "',size='" + SqlText(size) + "',headalign='" + SqlText(head) + "',valuealign='" + SqlText(value) + "',edittext='" + SqlText(edittext) + "',reportname='" + SqlText(reportname) + "' ";
            query = query + " where page_name='" + pagename + "' and username='" + user + "' and columnname='" + column + "'";
            query = query + " else insert into tbl_print(page_name,username,columnname,size,headalign,valuealign,edittext,reportname)values('" + pagename + "','" + user + "','" + column + "','" + SqlText(size) + "','" + SqlText(head) + "','" + SqlText(value) + "','" + SqlText(edittext) + "','" + SqlText(reportname) + "')";
            save += da.update_method_wo_parameter(query, "Text");
        }
        // With 5 grid rows, each execution must add 1 to reach 5 and show "Settings Saved". An
        // empty grid leaves save at 0, which shows "Settings Not Saved".
        if (save > 0 && save == grid_Fields.Rows.Count)
        {
            ScriptManager.RegisterClientScriptBlock(this, typeof(Page), this.UniqueID, "alert('Settings Saved')", true);
        }
        else
        {
            ScriptManager.RegisterClientScriptBlock(this, typeof(Page), this.UniqueID, "alert('Settings Not Saved')", true);
        }
    }
    protected void imagebtnpopLedgerclose_Click(object sender, EventArgs e)
    {
        // Setting Visible to false means the panel is not rendered on the next response.
        div_HeaderLed.Visible = false;
    }
}
