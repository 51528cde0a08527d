using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// A report page as the ERP lays them out: the grid's first rows carry the header texts (the first
/// cell's row span is the number of header rows, a spanned header has its sub-headers below it and
/// covered cells are hidden), with the print master and the "Search By" filter beside it.
/// </summary>
public class Reports_StudentReport : System.Web.UI.Page
{
    private const string PageName = "StudentReport";
    private const string DegreeDetails = "Student Mark Report@Degree : B.E - CSE - Sem - 3 - Sec - A";

    protected GridView gridReport;
    protected ASP.usercontrols_gridprintmaster_ascx PrintMaster;
    protected ASP.usercontrols_commonfilter_ascx Filter;

    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable report = new DataTable();
        foreach (string column in new[] { "RollNo", "Name", "Internal", "External", "Result" })
            report.Columns.Add(column);
        report.Rows.Add("Roll No", "Name", "Marks", "", "Result");
        report.Rows.Add("", "", "Internal", "External", "");
        report.Rows.Add("101", "Anitha", "40", "45", "Pass");
        report.Rows.Add("102", "Bala", "35", "30", "Pass");
        report.Rows.Add("103", "Chitra", "20", "15", "Fail");
        report.Rows.Add("104", "Dinesh", "38", "41", "Pass");
        report.Rows.Add("105", "Ezhil", "18", "22", "Fail");
        gridReport.DataSource = report;
        gridReport.DataBind();
        gridReport.ShowHeader = false;
        foreach (int column in new[] { 0, 1, 4 })
        {
            gridReport.Rows[0].Cells[column].RowSpan = 2;
            gridReport.Rows[1].Cells[column].Visible = false;
        }
        gridReport.Rows[0].Cells[2].ColumnSpan = 2;
        gridReport.Rows[0].Cells[3].Visible = false;
        if (!IsPostBack)
        {
            Filter.loadfilterdetails(gridReport);
            PrintMaster.FindControl("pnlforlistbox").Visible = false;
        }
    }

    protected void btnPrintSettings_Click(object sender, EventArgs e)
    {
        PrintMaster.loadspreaddetails(gridReport, PageName, DegreeDetails);
    }

    protected void btnDirectPrint_Click(object sender, EventArgs e)
    {
        PrintMaster.loadspreaddetails(gridReport, PageName, DegreeDetails, 1);
    }
}
