using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The "Search By" filter: lists the headers of a report grid and, for the chosen one, the values
/// of that column.
/// </summary>
public class Usercontrols_Commonfilter : System.Web.UI.UserControl
{
    protected Label lblsearch;
    protected DropDownList ddlheader;
    protected DropDownList ddlmatch;
    protected DropDownList ddlvalue;
    protected UpdatePanel updprint;

    /// <summary>
    /// Lists the grid's header texts in ddlheader, each with its column index as value, and keeps the
    /// grid in the session for later postbacks. As in the print master, the first cell's row span
    /// is the number of header rows; a spanned header lists its lowest sub-headers instead.
    /// </summary>
    public void loadfilterdetails(GridView FpSpread)
    {
        ddlheader.Items.Clear();
        ddlvalue.Items.Clear();
        int headerrows = HeaderRows(FpSpread);
        for (int i = 0; i < FpSpread.Rows[0].Cells.Count; i++)
        {
            TableCell cell = FpSpread.Rows[0].Cells[i];
            if (!cell.Visible || !HasText(cell))
                continue;
            int span = Math.Max(1, cell.ColumnSpan);
            if (Math.Max(1, cell.RowSpan) >= headerrows)
            {
                ddlheader.Items.Add(new ListItem(cell.Text, i.ToString()));
            }
            else
            {
                for (int j = i; j < i + span; j++)
                {
                    for (int r = 1; r < headerrows; r++)
                    {
                        TableCell subcell = FpSpread.Rows[r].Cells[j];
                        if (subcell.Visible && HasText(subcell) && r + Math.Max(1, subcell.RowSpan) >= headerrows)
                            ddlheader.Items.Add(new ListItem(subcell.Text, j.ToString()));
                    }
                }
            }
            i = i + span - 1;
        }
        Session["filtergrid"] = FpSpread;
        ddlheader_SelectIndexChange(ddlheader, EventArgs.Empty);
    }

    /// <summary>
    /// Fills ddlvalue with the distinct non-empty texts of the chosen column below the header rows.
    /// </summary>
    protected void ddlheader_SelectIndexChange(object sender, EventArgs e)
    {
        ddlvalue.Items.Clear();
        GridView grid = Session["filtergrid"] as GridView;
        if (grid == null || ddlheader.SelectedItem == null)
            return;
        int column = Convert.ToInt32(ddlheader.SelectedValue);
        List<string> values = new List<string>();
        for (int r = HeaderRows(grid); r < grid.Rows.Count; r++)
        {
            TableCell cell = grid.Rows[r].Cells[column];
            if (HasText(cell) && !values.Contains(cell.Text))
                values.Add(cell.Text);
        }
        foreach (string value in values)
            ddlvalue.Items.Add(value);
    }

    /// <summary>
    /// The number of header rows: the first cell's row span, at least one.
    /// </summary>
    private static int HeaderRows(GridView grid)
    {
        return Math.Max(1, grid.Rows[0].Cells[0].RowSpan);
    }

    private static bool HasText(TableCell cell)
    {
        return cell.Text.Trim() != "" && cell.Text != "&nbsp;";
    }
}
