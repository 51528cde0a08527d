using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// A report page as the ERP lays them out: the grid's first rows carry the header texts (the first
/// cell's row span is the number of header rows, a spanned header has its sub-headers below it and
/// covered cells are hidden; the lowest sub-headers carry a column span of 1 and the remarks column's
/// header is left blank), with the print master and the "Search By" filter beside it.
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
        foreach (string column in new[] { "RollNo", "RegNo", "Name", "Test1", "Test2", "Theory", "Practical", "Remarks", "Result" })
            report.Columns.Add(column);
        report.Rows.Add("Roll No", "Reg No", "Name", "Marks", "", "", "", "", "Result");
        report.Rows.Add("", "", "", "Internal", "", "External", "", "", "");
        report.Rows.Add("", "", "", "Test 1", "Test 2", "Theory", "Practical", "", "");
        report.Rows.Add("101", "7101", "Anitha", "18", "22", "45", "40", "", "Pass");
        report.Rows.Add("102", "7102", "Bala", "15", "20", "30", "35", "", "Pass");
        report.Rows.Add("103", "7103", "Chitra", "10", "10", "15", "20", "", "Fail");
        report.Rows.Add("104", "7104", "Dinesh", "19", "19", "41", "38", "", "Pass");
        report.Rows.Add("105", "7105", "Ezhil", "9", "9", "22", "18", "", "Fail");
        gridReport.DataSource = report;
        gridReport.DataBind();
        gridReport.ShowHeader = false;
        foreach (int column in new[] { 0, 1, 2, 7, 8 })
            Span(0, column, 3, 0);
        Span(0, 3, 0, 4);
        Span(1, 3, 0, 2);
        Span(1, 5, 0, 2);
        for (int column = 3; column < 7; column++)
            Span(2, column, 0, 1);
        if (!IsPostBack)
        {
            Filter.loadfilterdetails(gridReport);
            PrintMaster.FindControl("pnlforlistbox").Visible = false;
        }
    }

    /// <summary>
    /// Gives a header cell its row and column spans (0: not spanned) and hides the cells it covers.
    /// </summary>
    private void Span(int row, int column, int rows, int columns)
    {
        gridReport.Rows[row].Cells[column].RowSpan = rows;
        gridReport.Rows[row].Cells[column].ColumnSpan = columns;
        for (int r = row; r < row + Math.Max(1, rows); r++)
            for (int c = column; c < column + Math.Max(1, columns); c++)
                gridReport.Rows[r].Cells[c].Visible = r == row && c == column;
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
