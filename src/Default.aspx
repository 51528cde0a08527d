<%@ Page Language="C#" %>
<script runat="server">
    // Stand-in for the ERP's sign-in: sets the session values the controls read, then opens the report.
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["collegecode"] = "1";
        Session["usercode"] = "admin";
        Session["group_code"] = "1";
        Session["column_header_row_count"] = "3";
        Session["Module"] = "Reports";
        Response.Redirect("~/Reports/StudentReport.aspx");
    }
</script>
