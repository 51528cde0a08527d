/*
 * Produces a printable copy of the GridView held in Session["grid"], limited to the fields ticked
 * in the treeview_spreadfields tree. It first turns the tree selection into an ordered list of
 * 'label&column' entries. It then picks the page size, fonts and rows per page, and runs a loop of
 * page passes. Each pass writes college header lines, a multi-row column header and the grid rows
 * into an HTML string, and lays out a matching Gios.Pdf page with text areas, a table and
 * signature images. The HTML ends up in contentDiv and is printed through the PrintDiv script, or
 * is sent as an .xls attachment when settingExcel is set. A 'prtlk' row in TextValTable acts as a
 * lock shared by all requests: it is set to '1' before the work and reset to '0' on the success,
 * no-fields and exception paths. After a successful print, the choices are written to
 * tbl_print_master_settings for this page and user, and the next print reads them first.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Data.SqlClient;
using Gios.Pdf;
using System.Text;

public partial class Usercontrols_NewPrintMaster : System.Web.UI.UserControl
{
    /// <summary>
    /// Runs one print request from start to finish. The order is: take the lock, turn the tree
    /// selection into column entries, choose the page size, fonts and rows per page, then loop over
    /// page passes. Each pass writes header lines, a header table and the grid rows into html and
    /// onto a new PDF page. After the loop the HTML is shown or exported, the choices are saved and
    /// the lock is released. Any exception inside the try goes to the single outer catch, which
    /// shows the message and resets the lock.
    /// </summary>
    protected void btnprint_Click(object sender, EventArgs e)
    {
        // The grid is read back from session, not from a control on this page. From here on,
        // fpspreadsample supplies every row count, visibility flag, span and cell text used below.
        // A null entry leaves the field null, and the first use of its Rows inside the try then
        // throws into the outer catch.
        fpspreadsample = (GridView)Session["grid"];

        // Emptied before the try so that the += near the end of the method appends only this
        // request's markup. A failed print therefore leaves no earlier output on view.
        contentDiv.InnerHtml = "";

        try
        {
            // Reads the lock flag stored in TextValTable under the 'prtlk' criterion. A blank
            // result means no lock row exists. In that case the busy check below is skipped and
            // the conditional update after it matches no row.
            string prt_stus = da.GetFunction("select distinct TextVal from TextValTable where TextCriteria='prtlk'");
            if (!string.IsNullOrEmpty(prt_stus))
            {
                // Another print holds the lock. Returning here leaves the lock alone because this
                // request never set it, so nothing has to be reset to '0'.
                if (prt_stus == "1")
                {
                    errmsg.Visible = true;
                    // Shown to the user instead of any output. The rest of the page stays as it
                    // was, apart from contentDiv, which was already cleared.
                    errmsg.Text = "Please Try Again Later";
                    return;
                }
            }

            // The lock is taken only while it is still free, so of two prints at once only one goes on.
            string prt_query = "update TextValTable set TextVal='1' where TextCriteria='prtlk' and TextVal<>'1'";
            // A zero count while a lock row exists means the flag turned to '1' between the read
            // above and this update, so this request backs off. With no lock row at all (prt_stus
            // blank) the count is also zero, but the print goes on without holding any lock.
            if (da.update_method_wo_parameter(prt_query, "text") == 0 && !string.IsNullOrEmpty(prt_stus))
            {
                errmsg.Visible = true;
                errmsg.Text = "Please Try Again Later";
                return;
            }
            // Collects the HTML copy of every page pass. After the loop it is wrapped in an outer
            // div and appended to contentDiv, and that is also what the .xls export writes out.
            StringBuilder html = new StringBuilder();
            // Display paths of the chosen fields, joined with '#'. Inside a path, '^' follows the
            // top node, '@' precedes the third level and '~' the fourth, for example
            // 'Marks^Internal@Test1#Name'. It is saved as print_fields at the end, with quotes
            // doubled.
            string Names = "";
            // Display path of the node being handled, in the Names form, with '@' before the third
            // level.
            string t_Names = "";
            // Comma list built from Session["Degree"] during the header step. The signature
            // lookups read batch year, course name, department name, semester and section from its
            // positions 0 to 4.
            string fsalldet = "";
            // Third-level display path in the Names form, such as 'Marks^Internal@Test1'.
            string tspd = "";
            // '@'-separated 'label&column' entries, one per chosen field. They drive the header
            // table and decide which grid columns are printed. Labels use '#' where Names uses
            // '@', so each string can be split on its own separator without clashing. Example: a
            // checked child 'Internal' under top node 'Marks' with value 5 adds
            // 'Marks^Internal&5'; a checked grandchild 'Test1' below it with value 7 adds
            // 'Marks^Internal#Test1&7'. The value after '&' is used as a grid column index.
            string cash_dynamic_value = "";
            // Hides any message left from an earlier request once the lock has been taken.
            errmsg.Visible = false;

            // Label of the node being handled, in the cash_dynamic_value form, such as
            // 'Marks^Internal'.
            string p_Names = "";
            // Third-level label in the cash_dynamic_value form, with '#' before the third level,
            // such as 'Marks^Internal#Test1'.
            string ptspd = "";
            // Incremented once for every entry appended to cash_dynamic_value, so it ends equal to
            // the number of chosen fields.
            int itxtval = 0;

            // Scratch data set for signature image blobs in the footer step. It is disposed and
            // reset before each refill.
            DataSet tmdsprint = new DataSet();
            // Receives the Col_Hdr_Settings rows when the common header option is ticked. It is
            // cleared at the start of each pass that uses it.
            DataSet txlspd = new DataSet();
            // A second data access object. It serves the common header query and the per-cell
            // tbl_print lookups, while da serves the lock, settings and college queries.
            DAccess2 tda = new DAccess2();

            // Header font (bold). The page-size chain sets a default and Head_Style can replace
            // it. It is used for most header lines and for PDF row 0.
            Font mphead = null;
            // Footer font (bold), replaced by Foot_Style when that setting has two parts.
            Font mphead1 = null;
            // Body font (regular) for the PDF table cells, replaced by Body_Style when that
            // setting has two parts.
            Font mphead2 = null;

            // Depth flags from the tree walk. They are set when a chosen field sits at the first,
            // second, or third-and-lower level, and they fix how many header rows the printed
            // table gets.
            Boolean headerforha = false;
            Boolean headerforhadepart = false;
            Boolean headerforhadeparthpart = false;

            // Assigned later. Every branch of the page-size chain assigns document; pdftablepage
            // is assigned in the table placement step of a pass.
            PdfTablePage pdftablepage;
            PdfDocument document;
            // Walks up to four tree levels. A checked top node takes its children with non-empty
            // text whatever their own check state. An unchecked top node contributes only checked
            // descendants. Each leaf reached appends one entry to cash_dynamic_value and one path
            // to Names, so the order of the tree becomes the column order of the print.
            for (int i = 0; i < treeview_spreadfields.Nodes.Count; i++)
            {
                string Sname = "";
                // Checked top node: its children are taken without testing their Checked flag.
                if (treeview_spreadfields.Nodes[i].Checked == true)
                {
                    // A checked top node with children contributes its descendants. One without
                    // children becomes a single column in the else branch.
                    if (treeview_spreadfields.Nodes[i].ChildNodes.Count > 0)
                    {
                        for (int k = 0; k < treeview_spreadfields.Nodes[i].ChildNodes.Count; k++)
                        {
                            // A child with empty text is skipped, together with everything below
                            // it.
                            if (treeview_spreadfields.Nodes[i].ChildNodes[k].Text != "")
                            {
                                // The first-level flag is raised here even though the entry added
                                // below sits at the second level or deeper. The deeper flags
                                // raised further in decide the final header depth.
                                headerforha = true;
                                p_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;
                                // Sname holds the node's Value, which becomes the grid column
                                // index after '&'. It is overwritten at each deeper level, so the
                                // deepest node reached supplies the column.
                                Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].Value;
                                t_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;

                                // A child with children of its own is not an entry itself; its
                                // grandchildren become the entries.
                                if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count > 0)
                                {
                                    for (int v = 0; v < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count; v++)
                                    {
                                        // A grandchild with empty text is skipped, as are its
                                        // children.
                                        if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text != "")
                                        {
                                            headerforhadepart = true;
                                            // ptspd gets '#' and tspd gets '@' before the
                                            // grandchild text. This keeps the two forms apart,
                                            // because cash_dynamic_value is later split on '@' and
                                            // Names on '#'.
                                            ptspd = p_Names + '#' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                            Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Value;
                                            tspd = t_Names + '@' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;

                                            // A grandchild with children passes the entries down
                                            // to them. Without children, it becomes an entry
                                            // itself in the else branch.
                                            if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count > 0)
                                            {
                                                for (int j = 0; j < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count; j++)
                                                {
                                                    // Fourth-level nodes are taken without testing
                                                    // Checked. p_Names and t_Names are overwritten with
                                                    // the full path, for example
                                                    // 'Marks^Internal#Test1~Q1' and
                                                    // 'Marks^Internal@Test1~Q1'.
                                                    headerforhadeparthpart = true;
                                                    p_Names = ptspd + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                    Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Value;
                                                    t_Names = tspd + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                    // The first entry is written without a leading
                                                    // separator, so splitting on '@' yields no empty
                                                    // first element. The same pattern repeats for every
                                                    // append below, and for Names with '#'.
                                                    if (cash_dynamic_value == "")
                                                    {
                                                        itxtval++;
                                                        cash_dynamic_value = p_Names + '&' + Sname;
                                                    }
                                                    else
                                                    {
                                                        itxtval++;
                                                        cash_dynamic_value = cash_dynamic_value + '@' + p_Names + '&' + Sname;
                                                    }
                                                    // Names grows in step with cash_dynamic_value, so
                                                    // position n of one list describes the same field as
                                                    // position n of the other.
                                                    if (Names == "")
                                                    {
                                                        Names = t_Names;
                                                    }
                                                    else
                                                    {
                                                        Names = Names + '#' + t_Names;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A grandchild without children is the entry. The
                                                // third-level flag is raised here as well, so the
                                                // table gets three header rows as soon as any
                                                // third-level field is chosen.
                                                headerforhadeparthpart = true;
                                                if (cash_dynamic_value == "")
                                                {
                                                    itxtval++;
                                                    // Entry in the form 'Marks^Internal#Test1&7'; the
                                                    // Names path for the same field is
                                                    // 'Marks^Internal@Test1'.
                                                    cash_dynamic_value = ptspd + '&' + Sname;
                                                }
                                                else
                                                {
                                                    itxtval++;
                                                    cash_dynamic_value = cash_dynamic_value + '@' + ptspd + '&' + Sname;
                                                }
                                                if (Names == "")
                                                {
                                                    Names = tspd;
                                                }
                                                else
                                                {
                                                    Names = Names + '#' + tspd;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A child without children is the entry, labelled 'Top^Child'.
                                    // This needs two header rows: the parent above and the child
                                    // below.
                                    headerforhadepart = true;
                                    if (cash_dynamic_value == "")
                                    {
                                        itxtval++;
                                        cash_dynamic_value = p_Names + '&' + Sname;
                                    }
                                    else
                                    {
                                        itxtval++;
                                        cash_dynamic_value = cash_dynamic_value + '@' + p_Names + '&' + Sname;
                                    }
                                    if (Names == "")
                                    {
                                        Names = t_Names;
                                    }
                                    else
                                    {
                                        Names = Names + '#' + t_Names;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A checked top node without children prints as one column whose label is
                        // the node text alone, with no '^'. The header step therefore treats it as
                        // a single-level column spanning all header rows.
                        headerforha = true;
                        p_Names = treeview_spreadfields.Nodes[i].Text;
                        t_Names = treeview_spreadfields.Nodes[i].Text;
                        Sname = treeview_spreadfields.Nodes[i].Value;

                        if (cash_dynamic_value == "")
                        {
                            itxtval++;
                            // Example: a checked top node 'Name' with value 2 adds 'Name&2'.
                            cash_dynamic_value = p_Names + '&' + Sname;
                        }
                        else
                        {
                            itxtval++;
                            cash_dynamic_value = cash_dynamic_value + '@' + p_Names + '&' + Sname;
                        }
                        if (Names == "")
                        {
                            Names = t_Names;
                        }
                        else
                        {
                            Names = Names + '#' + t_Names;
                        }
                    }
                }
                else
                {
                    // Unchecked top node: only checked descendants are picked up, and each level
                    // is tested separately.
                    if (treeview_spreadfields.Nodes[i].ChildNodes.Count > 0)
                    {
                        for (int k = 0; k < treeview_spreadfields.Nodes[i].ChildNodes.Count; k++)
                        {
                            // A checked child takes only its checked grandchildren, and those take
                            // only their checked children. A checked child without children is an
                            // entry itself.
                            if (treeview_spreadfields.Nodes[i].ChildNodes[k].Checked == true)
                            {
                                headerforhadepart = true;
                                p_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;
                                Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].Value;
                                t_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;

                                if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count > 0)
                                {
                                    for (int v = 0; v < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count; v++)
                                    {
                                        // A checked grandchild raises the third-level flag whether
                                        // or not it has children of its own.
                                        if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Checked == true)
                                        {
                                            headerforhadeparthpart = true;
                                            ptspd = p_Names + '#' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                            Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Value;
                                            tspd = t_Names + '@' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                            if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count > 0)
                                            {
                                                for (int j = 0; j < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count; j++)
                                                {
                                                    if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Checked == true)
                                                    {
                                                        // Local names keep p_Names and ptspd unchanged, so
                                                        // the next checked leaf under the same grandchild
                                                        // starts from the same prefix. Example:
                                                        // 'Marks^Internal#Test1~Q2'.
                                                        string leafp_Names = ptspd + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                        Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Value;
                                                        string leaft_Names = tspd + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                        if (cash_dynamic_value == "")
                                                        {
                                                            itxtval++;
                                                            cash_dynamic_value = leafp_Names + '&' + Sname;
                                                        }
                                                        else
                                                        {
                                                            itxtval++;
                                                            cash_dynamic_value = cash_dynamic_value + '@' + leafp_Names + '&' + Sname;
                                                        }
                                                        if (Names == "")
                                                        {
                                                            Names = leaft_Names;
                                                        }
                                                        else
                                                        {
                                                            Names = Names + '#' + leaft_Names;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A checked grandchild without children is the
                                                // entry, for example 'Marks^Internal#Test1&7'.
                                                if (cash_dynamic_value == "")
                                                {
                                                    itxtval++;
                                                    cash_dynamic_value = ptspd + '&' + Sname;
                                                }
                                                else
                                                {
                                                    itxtval++;
                                                    cash_dynamic_value = cash_dynamic_value + '@' + ptspd + '&' + Sname;
                                                }
                                                if (Names == "")
                                                {
                                                    Names = tspd;
                                                }
                                                else
                                                {
                                                    Names = Names + '#' + tspd;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A checked child without children is the entry, labelled
                                    // 'Top^Child'.
                                    if (cash_dynamic_value == "")
                                    {
                                        itxtval++;
                                        cash_dynamic_value = p_Names + '&' + Sname;
                                    }
                                    else
                                    {
                                        itxtval++;
                                        cash_dynamic_value = cash_dynamic_value + '@' + p_Names + '&' + Sname;
                                    }
                                    if (Names == "")
                                    {
                                        Names = t_Names;
                                    }
                                    else
                                    {
                                        Names = Names + '#' + t_Names;
                                    }
                                }
                            }
                            else if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count > 0)
                            {
                                // Prefixes for this child are rebuilt here, because the
                                // checked-child branch above may have left other values in p_Names
                                // and t_Names.
                                p_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;
                                t_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text;

                                for (int v = 0; v < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count; v++)
                                {
                                    // A checked grandchild under an unchecked child is taken
                                    // together with its checked children, or on its own when it
                                    // has none.
                                    if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Checked == true)
                                    {
                                        headerforhadeparthpart = true;
                                        ptspd = p_Names + '#' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                        Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Value;
                                        tspd = t_Names + '@' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                        if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count > 0)
                                        {
                                            for (int j = 0; j < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count; j++)
                                            {
                                                if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Checked == true)
                                                {
                                                    // The label is p_Names plus '~' and the leaf text,
                                                    // for example 'Marks^Internal~Q1'. ptspd is
                                                    // reassigned to it for the append below, and the
                                                    // Names path uses t_Names the same way.
                                                    ptspd = p_Names + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                    Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Value;
                                                    string leaft_Names = t_Names + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                    if (cash_dynamic_value == "")
                                                    {
                                                        itxtval++;
                                                        cash_dynamic_value = ptspd + '&' + Sname;
                                                    }
                                                    else
                                                    {
                                                        itxtval++;
                                                        cash_dynamic_value = cash_dynamic_value + '@' + ptspd + '&' + Sname;
                                                    }
                                                    if (Names == "")
                                                    {
                                                        Names = leaft_Names;
                                                    }
                                                    else
                                                    {
                                                        Names = Names + '#' + leaft_Names;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A checked grandchild without children is itself the
                                            // entry, for example 'Marks^Internal#Test1&7', with
                                            // the Names path 'Marks^Internal@Test1'.
                                            if (cash_dynamic_value == "")
                                            {
                                                itxtval++;
                                                cash_dynamic_value = ptspd + '&' + Sname;
                                            }
                                            else
                                            {
                                                itxtval++;
                                                cash_dynamic_value = cash_dynamic_value + '@' + ptspd + '&' + Sname;
                                            }
                                            if (Names == "")
                                            {
                                                Names = tspd;
                                            }
                                            else
                                            {
                                                Names = Names + '#' + tspd;
                                            }
                                        }
                                    }
                                    else if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes.Count > 0)
                                    {
                                        for (int j = 0; j < treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes.Count; j++)
                                        {
                                            // Both paths are rebuilt for every leaf, because they
                                            // are cleared after each use below. p_Names puts '~'
                                            // before the grandchild text and t_Names puts '@'.
                                            p_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                            t_Names = treeview_spreadfields.Nodes[i].Text + "^" + treeview_spreadfields.Nodes[i].ChildNodes[k].Text + '@' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].Text;
                                            if (treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Checked == true)
                                            {
                                                // Resulting label, for example
                                                // 'Marks^Internal~Test1~Q1', with the column taken
                                                // from the leaf's value. Names gets
                                                // 'Marks^Internal@Test1~Q1'.
                                                p_Names = p_Names + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;
                                                Sname = treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Value;
                                                t_Names = t_Names + '~' + treeview_spreadfields.Nodes[i].ChildNodes[k].ChildNodes[v].ChildNodes[j].Text;

                                                if (cash_dynamic_value == "")
                                                {
                                                    itxtval++;
                                                    cash_dynamic_value = p_Names + '&' + Sname;
                                                }
                                                else
                                                {
                                                    itxtval++;
                                                    cash_dynamic_value = cash_dynamic_value + '@' + p_Names + '&' + Sname;
                                                }
                                                if (Names == "")
                                                {
                                                    Names = t_Names;
                                                }
                                                else
                                                {
                                                    Names = Names + '#' + t_Names;
                                                }
                                                // Cleared once the entry is appended; the next leaf
                                                // builds its paths again from the tree nodes.
                                                p_Names = "";
                                                t_Names = "";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Printing needs at least one chosen field. The else branch reports the empty
            // selection and releases the lock.
            if (cash_dynamic_value != "")
            {
                // Starts from the header depth stored in session, and a missing session value
                // reads as 0. The flags then override it in order, so the deepest level present
                // decides. Example: one top-level leaf plus one third-level field raise all three
                // flags and give 3.
                column_header_row_count_orgi = Convert.ToInt16(Session["column_header_row_count"]);
                if (headerforha == true)
                {
                    column_header_row_count_orgi = 1;
                }
                if (headerforhadepart == true)
                {
                    column_header_row_count_orgi = 2;
                }
                if (headerforhadeparthpart == true)
                {
                    column_header_row_count_orgi = 3;
                }

                // headerupadate controls whether this pass draws the header; it is cleared after
                // the first page when 'First Page' is chosen. isfooter decides whether the footer
                // block runs. printheadersetting collects the '#'-joined header items that are
                // saved as college_details.
                Boolean headerupadate = true;
                Boolean isfooter = false;
                string printheadersetting = "";

                // Gates the PDF block inside each pass that places header-setting lines, the table
                // and the footer signatures. When it is false, that block is replaced by pushing
                // the pass counter past the end, so the loop stops after the current pass.
                bool isfooterset = false;
                // Hashtable kept alongside the header settings for this request.
                Hashtable printheadersettinghash = new Hashtable();

                // True for landscape. It picks the landscape branch in every page-size and
                // placement block below.
                bool portraitlandscape = false;
                if (ddlorientation.SelectedItem.Text == "Landscape")
                {
                    portraitlandscape = true;

                }

                // 'No Header' turns header drawing off from the first pass. 'First Page' is
                // handled at the end of each pass by clearing the flag.
                if (radioheader.SelectedItem.ToString() == "No Header")
                {
                    headerupadate = false;
                }
                // 'All Pages' turns the footer on from the start. 'Last Page' is switched on per
                // pass further down.
                if (radiofooter.SelectedItem.ToString().Trim() == "All Pages")
                {
                    isfooter = true;
                }
                // Loads the college row into the ds field. The header items read
                // ds.Tables[0].Rows[0], so an unknown college code makes those reads throw into
                // the outer catch.
                string college_details_query = "Select * from Collinfo where college_code=" + Session["collegecode"].ToString();
                ds = da.select_method(college_details_query, hat_print, "Text");
                // Size name as shown in the list. 'A3' and 'A4' have their own branches, and
                // anything else takes the last branch.
                string pagesetupsize = ddlpagesize.SelectedItem.ToString();
                // Width of the centred header text areas. A3 raises it to 1200 (landscape) or 1700
                // (portrait); other sizes keep 800.
                int row_add_height = 800;
                // Initial number of page passes, one per started block of 50 rows. Example: 120
                // rows give 120 / 50 = 2 with remainder 20, and the remainder adds a third pass
                // further down. The loop can still extend or cut this count.
                int rowcount = System.Convert.ToInt32(fpspreadsample.Rows.Count) / 50;
                int rowcountmodulas = System.Convert.ToInt32(fpspreadsample.Rows.Count) % 50;
                int rowcount_limit = rowcount;
                // Counts header lines drawn on the current page. It is reset at the start of each
                // pass, raised by the header items and scaled by 3/2 at the end of the college
                // list.
                int fpssamplerowcount = 0;
                // Width used to centre the PDF table in the placement step; it is reset to 0 at
                // the start of each pass.
                int tablewidth = 0;
                string headerstyle = string.Empty;
                // HTML font tag put in front of each header line's text so the browser copy uses
                // the same face and size as the PDF header.
                string printFormat = string.Empty;
                string printValuesAlign = string.Empty;
                string printHeaderAlign = string.Empty;
                int printHeaderSize = 0;
                // Vertical step, in PDF units, between header lines. It is 10 or 15 from the size
                // chain, or the Head_Style font size when that is set.
                int headerspace = 0;
                // Set after the college name is drawn, so the next header item steps down by twice
                // the usual space.
                bool collegeheaderheight = false;
                // Face used for the college name line; Head_Style can replace it.
                string headertype = "Book Antiqua";
                // Horizontal position of the right-aligned ISO code text: 880 or 1300 on A3, 580
                // on other sizes.
                int extraheight2 = 580;
                // Padding text from the form. It is stored back, together with the fit-to-paper
                // flag, as page_settings.
                string pagepadding = txtpading.Text.ToString();
                string pagepaddingval = "";
                if (pagepadding.Trim() != "")
                {
                    // The result is discarded; the call only checks that a non-blank padding is
                    // numeric. Text such as 'abc' throws FormatException, and the outer catch
                    // shows that message and releases the lock.
                    Convert.ToDouble(pagepadding);
                    pagepaddingval = pagepadding;
                }
                // Stored as page_settings: the padding text, '@', then 1 when fit-to-paper is
                // ticked and 0 otherwise, for example '5@1'. A blank padding gives '@0' or '@1'.
                pagepaddingval = pagepadding + '@' + '0';
                if (chkfitpaper.Checked == true)
                {
                    pagepaddingval = pagepadding + '@' + '1';
                }
                // Each branch of this chain creates the document and sets the three fonts, the
                // page-div CSS, the HTML font tag and the header step for one size and
                // orientation. A3 also widens the header text areas and moves the ISO text to the
                // right.
                if (pagesetupsize == "A3")
                {
                    if (portraitlandscape == true)
                    {
                        row_add_height = 1200;
                        // A3 landscape uses a page of 16.5 by 11.7 inches with 6- and 5-point
                        // fonts.
                        document = new PdfDocument(PdfDocumentFormat.InInches(16.5, 11.7));
                        mphead = new Font("Book Antiqua", 6, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 5, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 5, FontStyle.Bold);
                        // The CSS ends with page-break-after, so each header div starts a new
                        // printed sheet when the HTML is printed.
                        headerstyle = "height: width: 21cm;height: 29.7cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        printFormat = "<font face=Book Antiqua size=5>";
                        headerspace = 10;
                        extraheight2 = 880;
                        printHeaderSize = 4;

                    }
                    else
                    {
                        row_add_height = 1700;
                        // A3 portrait uses a 60 by 40 cm page with 7- and 6-point fonts and the
                        // widest header text area of all the branches.
                        document = new PdfDocument(PdfDocumentFormat.InCentimeters(60.0, 40.0));
                        mphead = new Font("Book Antiqua", 7, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 6, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 6, FontStyle.Bold);
                        headerstyle = "height: width: 21cm;height: 29.7cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        printFormat = "<font face=Book Antiqua size=6>";
                        headerspace = 10;
                        extraheight2 = 1300;
                        printHeaderSize = 4;
                    }

                }
                else if (pagesetupsize == "A4")
                {
                    // A4 resets the header width and ISO position to the values set at their
                    // declarations.
                    row_add_height = 800;
                    extraheight2 = 580;
                    if (portraitlandscape == true)
                    {
                        // A4 landscape uses the library's horizontal A4 format.
                        document = new PdfDocument(PdfDocumentFormat.A4_Horizontal);
                        headerstyle = "height: width: 21cm;height: 29.7cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        mphead = new Font("Book Antiqua", 7, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 5, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 5, FontStyle.Bold);
                        printFormat = "<font face=Book Antiqua size=7>";
                        headerspace = 10;
                        printHeaderSize = 4;
                    }
                    else
                    {
                        // A4 portrait uses a 30 by 40 cm page with 10- and 8-point fonts.
                        document = new PdfDocument(PdfDocumentFormat.InCentimeters(30.0, 40.0));
                        mphead = new Font("Book Antiqua", 10, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 8, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 8, FontStyle.Bold);
                        headerstyle = "height: width: 21cm;height: 29.7cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        printFormat = "<font face=Book Antiqua size=10>";
                        headerspace = 10;
                        printHeaderSize = 4;
                    }

                }
                else
                {
                    // Any size other than A3 or A4 falls here: a 20 by 30 cm page for landscape or
                    // 30 by 20 cm for portrait, with larger fonts than the other sizes.
                    if (portraitlandscape == true)
                    {
                        document = new PdfDocument(PdfDocumentFormat.InCentimeters(20.0, 30.0));
                        mphead = new Font("Book Antiqua", 11, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 9, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 9, FontStyle.Bold);
                        headerstyle = "height: width: 21cm;height: 29.7cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        printFormat = "<font face=Book Antiqua size=18px>";
                        headerspace = 10;
                        printHeaderSize = 4;
                    }
                    else
                    {
                        // The portrait branch of the last size uses 18- and 16-point fonts, a
                        // 15-unit header step and page-div CSS of its own.
                        document = new PdfDocument(PdfDocumentFormat.InCentimeters(30.0, 20.0));
                        mphead = new Font("Book Antiqua", 18, FontStyle.Bold);
                        mphead2 = new Font("Book Antiqua", 16, FontStyle.Regular);
                        mphead1 = new Font("Book Antiqua", 16, FontStyle.Bold);
                        headerstyle = "height: width: 30cm;height: 20cm; border: 0px solid black; margin-left: 5px;margin:0px;page-break-after: always;";
                        printFormat = "<font face=Book Antiqua size=18px>";
                        headerspace = 15;
                        printHeaderSize = 4;
                    }

                }
                // Rows per page comes first from the saved with_out_header_no_row_pages value,
                // then from the text box, then defaults to 45 for portrait or 25 for landscape.
                // The text box value is saved to that column at the end, so once a value is
                // stored, a newly typed number takes effect from the following print, not this
                // one.
                int rownosettings = 0;
                // GetFunction returns a single value as text; a blank or '0' result means there is
                // no saved setting.
                string nofrownow = da.GetFunction("select with_out_header_no_row_pages from tbl_print_master_settings where page_Name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                if (nofrownow != "" && nofrownow != "0" && nofrownow != null)
                {
                    rownosettings = Convert.ToInt32(nofrownow);
                }
                else if (txtnofrow.Text != "" && txtnofrow.Text != "0" && txtnofrow.Text != null)
                {
                    // A non-numeric text box value throws here and ends the print through the
                    // outer catch.
                    rownosettings = Convert.ToInt32(txtnofrow.Text);
                }
                else
                {
                    // Compares ddlorientation.Text, which is the selected value, with 'Portrait'.
                    // The landscape flag above used the item text instead.
                    if (ddlorientation.Text == "Portrait")
                        rownosettings = 45;
                    else
                        rownosettings = 25;
                }

                // Each style column holds 'FontName,Size', for example 'Arial,12'. The code
                // expects Tables[0] to be present and uses the first row.
                DataSet headfootSettings = da.select_method("select Head_Style,Body_Style,Foot_Style from tbl_print_master_settings where Page_Name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'", hat_print, "Text");
                if (headfootSettings.Tables[0].Rows.Count > 0)
                {
                    // Head_Style 'Arial,12' gives a 12-point bold header font, a matching HTML
                    // font tag, a header step of 12, a college-name size of 24 and Arial as the
                    // college-name face.
                    if (headfootSettings.Tables[0].Rows[0]["Head_Style"].ToString().Trim() != "" && headfootSettings.Tables[0].Rows[0]["Head_Style"].ToString().Trim() != null)
                    {
                        string[] headstyle = headfootSettings.Tables[0].Rows[0]["Head_Style"].ToString().Trim().Split(',');
                        // Applied only when the split gives exactly two parts; 'Arial' or
                        // 'Arial,12,b' leave the defaults. A non-numeric size throws into the
                        // outer catch.
                        if (headstyle.GetUpperBound(0) == 1)
                        {
                            mphead = new Font(headstyle[0], Convert.ToInt32(headstyle[1]), FontStyle.Bold);
                            printFormat = "<font face='" + headstyle[0] + "' size='" + Convert.ToInt32(headstyle[1]) + "'>";
                            headerspace = Convert.ToInt32(headstyle[1]);
                            printHeaderSize = headerspace * 2;
                            headertype = headstyle[0];
                        }
                    }
                    // Body_Style replaces only the regular font used for the PDF table cells.
                    if (headfootSettings.Tables[0].Rows[0]["Body_Style"].ToString().Trim() != "" && headfootSettings.Tables[0].Rows[0]["Body_Style"].ToString().Trim() != null)
                    {
                        string[] bodystyle = headfootSettings.Tables[0].Rows[0]["Body_Style"].ToString().Trim().Split(',');
                        if (bodystyle.GetUpperBound(0) == 1)
                        {
                            mphead2 = new Font(bodystyle[0], Convert.ToInt32(bodystyle[1]), FontStyle.Regular);
                        }
                    }
                    // Foot_Style replaces the bold font used for footer text.
                    if (headfootSettings.Tables[0].Rows[0]["Foot_Style"].ToString().Trim() != "" && headfootSettings.Tables[0].Rows[0]["Foot_Style"].ToString().Trim() != null)
                    {
                        string[] footsetting = headfootSettings.Tables[0].Rows[0]["Foot_Style"].ToString().Trim().Split(',');
                        if (footsetting.GetUpperBound(0) == 1)
                        {
                            mphead1 = new Font(footsetting[0], Convert.ToInt32(footsetting[1]), FontStyle.Bold);
                        }
                    }
                }
                // A partial block of fewer than 50 rows still needs its own pass.
                if (rowcountmodulas > 0)
                {
                    rowcount = rowcount + 1;
                }
                // An empty grid gives zero passes, so no page is built. The HTML wrapper is still
                // shown and the settings are still saved.
                if (rowcount > 0)
                {
                    // acturalrowscount is the running end row after this pass's rows are added,
                    // and rowtotalcount is the start row of the pass. printtblcolscount is the row
                    // count of the PDF table, header rows included.
                    int acturalrowscount = 0;
                    int rowtotalcount = 0;
                    int spreadvisiblerows = 0;
                    int printtblcolscount = 0;
                    // Counts visible rows. The PDF table is sized from this count, while the pass
                    // limits compare against the full row count.
                    for (int k = 0; k < fpspreadsample.Rows.Count; k++)
                    {
                        if (fpspreadsample.Rows[k].Visible == true)
                        {
                            spreadvisiblerows++;

                        }
                    }
                    // ISO code setting. A value other than blank or '0' moves the right logo left
                    // and adds space above the college name.
                    string headeriso = da.GetFunction("select isocode from tbl_print_master_settings where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");

                    // snoset numbers the HTML rows and keeps counting across passes. rowsprinted
                    // is subtracted from the visible rows when the table is sized.
                    int snoset = 0;
                    int rowsprinted = 0;
                    // rowcount is not fixed. It grows by one when the last planned pass still
                    // leaves rows over, and j is pushed past it to stop the loop early.
                    for (int j = 0; j < rowcount; j++)
                    {
                        // Caps the loop. When j reaches 151, the counter is pushed to twice
                        // rowcount and rowcount is set to zero, so that pass finishes and no later
                        // pass starts.
                        if (j > 150)
                        {
                            j = rowcount + rowcount;
                            rowcount = 0;
                        }
                        if (headerupadate == true)
                        {

                            // With a header, a saved with_header_no_row_pages value replaces the
                            // rows per page. The new value stays in force for later passes,
                            // including ones drawn without a header.
                            string nofrownow1 = da.GetFunction("select with_header_no_row_pages from tbl_print_master_settings where page_Name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                            if (nofrownow1 != "" && nofrownow1 != "0" && nofrownow1 != null)
                            {
                                rownosettings = Convert.ToInt32(nofrownow1);
                            }
                            // Example with 45 rows per page: pass 0 gives end row 45 and start row
                            // 0; pass 1 gives end row 90 and start row 45.
                            acturalrowscount = acturalrowscount + rownosettings;
                            rowtotalcount = acturalrowscount - rownosettings;
                        }
                        else
                        {
                            // Without a header, the saved with_out_header_no_row_pages value
                            // applies; this is the same column that was read before the loop.
                            string nofrownow2 = da.GetFunction("select with_out_header_no_row_pages from tbl_print_master_settings where page_Name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                            if (nofrownow2 != "" && nofrownow2 != "0" && nofrownow2 != null)
                            {
                                rownosettings = Convert.ToInt32(nofrownow2);
                            }
                            acturalrowscount = acturalrowscount + rownosettings;
                            rowtotalcount = acturalrowscount - rownosettings;
                        }
                        // A pass whose start row lies beyond the grid ends the loop through the
                        // else branch instead of producing an empty page.
                        if (rowtotalcount < fpspreadsample.Rows.Count)
                        {
                            tablewidth = 0;
                            fpssamplerowcount = 0;
                            // With 'Last Page' footers, the last planned pass gets the footer.
                            if (radiofooter.SelectedItem.ToString() == "Last Page" && j == rowcount - 1)
                            {
                                isfooter = true;
                            }
                            // Ends the loop after this pass when its end row lands one short of
                            // the row count and its start row is already past the visible rows.
                            if (acturalrowscount == fpspreadsample.Rows.Count - 1)
                            {
                                if (rowtotalcount >= spreadvisiblerows)
                                {
                                    j = rowcount + rowcount;
                                }
                            }
                            // Vertical cursor on the PDF page. Each header item adds its step
                            // before drawing, and the table is placed below the final value.
                            int get_pdf_position_height = 0;
                            // One PDF page per pass; SaveToDocument writes it into the document at
                            // the end of the pass.
                            PdfPage page = document.NewPage();
                            if (headerupadate == true)
                            {
                                // Common header: the lines come from Col_Hdr_Settings for the
                                // session module and college, instead of from the college check
                                // list.
                                if (chkSetCommPrint.Checked == true)
                                {
                                    txlspd.Clear();
                                    // The header div carries the page-break CSS chosen by the size
                                    // chain, so each pass's header begins a new sheet.
                                    html.Append("<div style='" + headerstyle + "'>");
                                    html.Append("<table cellspacing='0' cellpadding='3' style='font-family::Book Antiqua;font-size:14px;font-weight:normal;' border='0'>");
                                    Font myHdrFont = new Font("Book Antiqua", 14, FontStyle.Regular);
                                    string Mod_Name = Convert.ToString(Session["Module"]);
                                    string coll_code = Convert.ToString(Session["collegecode"]);
                                    int hdrnamesize = 0;
                                    string ISBOLD = "0";
                                    string hdrname = "";
                                    bool logoIconPrint = false;
                                    string isLeftLogo = "false";
                                    string isRightLogo = "false";
                                    int htmlPrintTableHeight = 0;
                                    // Each Col_Hdr_Settings row is one header line with its own
                                    // font size, bold flag and logo flags.
                                    string HeadQury = "select * from Col_Hdr_Settings where Mod_Name='" + Mod_Name + "' and college_code='" + coll_code + "'";

                                    // Errors in the common header, such as a zero font size or an
                                    // unreadable logo, are absorbed by the empty catch. The page
                                    // then goes on without the rest of that header.
                                    try
                                    {
                                        txlspd = tda.select_method_wo_parameter(HeadQury, "Text");
                                        // Nothing is drawn for the common header when the module
                                        // and college have no rows.
                                        if (txlspd.Tables.Count > 0 && txlspd.Tables[0].Rows.Count > 0)
                                        {
                                            html.Append("<table cellspacing='0' cellpadding='3' style='font-family::Book Antiqua;font-size:14px;font-weight:normal;' border='0'>");
                                            // A one-column table with one row per header line. It
                                            // is created with the 14-point font and each row's
                                            // font is then set separately.
                                            PdfTable txtable = document.NewTable(myHdrFont, txlspd.Tables[0].Rows.Count, 1, 3);
                                            for (int mt = 0; mt < txlspd.Tables[0].Rows.Count; mt++)
                                            {
                                                // A missing or non-numeric size leaves 0. A 0-point
                                                // Font throws ArgumentException, which the empty
                                                // catch below absorbs.
                                                Int32.TryParse(Convert.ToString(txlspd.Tables[0].Rows[mt]["Hdr_Font_Size"]), out hdrnamesize);
                                                ISBOLD = Convert.ToString(txlspd.Tables[0].Rows[mt]["Is_Bold"]);
                                                hdrname = Convert.ToString(txlspd.Tables[0].Rows[mt]["Hdr_Name"]);
                                                // 'true' in any letter case, or '1', marks a bold
                                                // line. Both branches write the same bold HTML row
                                                // and differ only in the PDF font.
                                                if ((ISBOLD.Trim().ToLower() == "true") || (ISBOLD.Trim() == "1"))
                                                {
                                                    Font HDRFNT = new Font("Book Antiqua", hdrnamesize, FontStyle.Bold);
                                                    myHdrFont = HDRFNT;
                                                    html.Append("<tr style='font-family:Book Antiqua;font-size:" + hdrnamesize + "px;font-weight:bold;'><td style='align: left; width:110px;'>" + hdrname + "</td>");
                                                }
                                                else
                                                {
                                                    Font HDRFNT = new Font("Book Antiqua", hdrnamesize, FontStyle.Regular);
                                                    myHdrFont = HDRFNT;
                                                    html.Append("<tr style='font-family:Book Antiqua;font-size:" + hdrnamesize + "px;font-weight:bold;'><td style='align: left; width:110px;'>" + hdrname + "</td>");
                                                }
                                                // Logo flags are taken from the first row only;
                                                // logoIconPrint stops later rows from overriding
                                                // them.
                                                if (logoIconPrint == false)
                                                {
                                                    isLeftLogo = Convert.ToString(txlspd.Tables[0].Rows[mt]["Is_LeftLogo"]);
                                                    isRightLogo = Convert.ToString(txlspd.Tables[0].Rows[mt]["Is_RightLogo"]);
                                                    logoIconPrint = true;
                                                }


                                                txtable.Cell(mt, 0).SetContent(hdrname);
                                                txtable.Cell(mt, 0).SetContentAlignment(ContentAlignment.MiddleCenter);
                                                txtable.Cell(mt, 0).SetFont(myHdrFont);
                                                // The PDF area for this table grows by 50 units per
                                                // header line.
                                                htmlPrintTableHeight = htmlPrintTableHeight + 50;
                                                html.Append("</tr>");
                                            }
                                            // The table starts one header step below the top of
                                            // the page.
                                            get_pdf_position_height = get_pdf_position_height + headerspace;
                                            PdfTablePage pdftablepage2 = txtable.CreateTablePage(new PdfArea(document, 0, get_pdf_position_height, document.PageWidth, htmlPrintTableHeight));
                                            page.Add(pdftablepage2);
                                            // The cursor moves past the table's actual height, so
                                            // later items are placed below it.
                                            get_pdf_position_height = get_pdf_position_height + System.Convert.ToInt32(pdftablepage2.Area.Height);
                                            string IsLeftLogoStr = "";
                                            // The left logo is drawn only when the flag is 'true'
                                            // and ~/college/Left_Logo(code).jpeg exists. The
                                            // time-stamp query string gives the HTML image a new
                                            // URL on every request, so the browser fetches it
                                            // again.
                                            if ((isLeftLogo.Trim().ToLower() == "true") && (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg"))))
                                            {
                                                PdfImage leftlogoImg = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg"));
                                                IsLeftLogoStr = "<img src='../college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg?" + DateTime.Now.Ticks.ToString() + "' style='height:80px; width:80px;'/>";
                                                html.Append(IsLeftLogoStr);
                                                // The left logo sits at x 25, y 25, with a larger
                                                // last argument on A3 than on other sizes.
                                                if (pagesetupsize == "A3")
                                                {
                                                    page.Add(leftlogoImg, 25, 25, 500);
                                                }
                                                else
                                                {
                                                    page.Add(leftlogoImg, 25, 25, 400);
                                                }
                                            }
                                            string IsRightLogologoStr = string.Empty;
                                            // The right logo needs the same flag and file test. It
                                            // is placed at x 1100 on A3 landscape, 1600 on A3
                                            // portrait, and at 630 or 720 on other sizes depending
                                            // on whether an ISO code is set.
                                            if ((isRightLogo.Trim().ToLower() == "true") && (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg"))))
                                            {
                                                PdfImage Rightlogoimg1 = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg"));
                                                IsRightLogologoStr = "<img src='../college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg?" + DateTime.Now.Ticks.ToString() + "' style='height:80px; width:80px;'/>";
                                                html.Append(IsRightLogologoStr);
                                                if (pagesetupsize == "A3")
                                                {
                                                    if (portraitlandscape == true)
                                                    {
                                                        page.Add(Rightlogoimg1, 1100, 25, 500);
                                                    }
                                                    else
                                                    {
                                                        page.Add(Rightlogoimg1, 1600, 25, 500);
                                                    }
                                                }
                                                else
                                                {
                                                    if ((headeriso.Trim() != "") && (headeriso.Trim() != "0") && (headeriso != null))
                                                    {
                                                        page.Add(Rightlogoimg1, 630, 25, 400);
                                                    }
                                                    else
                                                    {
                                                        page.Add(Rightlogoimg1, 720, 25, 400);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                else
                                {
                                    // College check-list header. When chkcollegeheader is ticked,
                                    // the uploaded header image in the else branch is used
                                    // instead.
                                    html.Append("<table>");
                                    if (chkcollegeheader.Checked == false)
                                    {
                                        // Items are handled in check-list order, so the order of
                                        // the list is the order of the lines on the page.
                                        for (int t = 0; t < chkcollege.Items.Count; t++)
                                        {
                                            if (chkcollege.Items[t].Selected)
                                            {
                                                html.Append("<tr>");
                                                string collegeinformation = "";
                                                // The item value chooses the header line. An unknown
                                                // value adds only the opening row tag and is still
                                                // recorded in printheadersetting.
                                                string coll_details = chkcollege.Items[t].Value;
                                                if (coll_details == "Left Logo")
                                                {
                                                    // Logos reserve the top 60 units: the cursor is
                                                    // raised to at least 60, so the following text
                                                    // starts below them. The logo itself is written into
                                                    // the HTML.
                                                    if (get_pdf_position_height < 60)
                                                        get_pdf_position_height = 60;
                                                    // The .jpeg file is tried first, then .jpg. The CSS
                                                    // margins differ between A3/A4 and other sizes to
                                                    // place the image beside the text.
                                                    if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Left_Logo(" + System.Convert.ToString(Session["collegecode"]) + ").jpeg")))
                                                    {
                                                        if ((pagesetupsize == "A4") || (pagesetupsize == "A3"))
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg' alt=''  style='height: 100px; width: 80px; margin-top: -132px;margin-left: -894px;margin-right: -121px;'/></td></tr>");
                                                        }
                                                        else
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg' alt=''  style='height: 100px; width: 80px; margin-top: -185px;margin-left: 395px;margin-right: -121px;'/></td></tr>");
                                                        }
                                                    }
                                                    else if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Left_Logo(" + System.Convert.ToString(Session["collegecode"]) + ").jpg")))
                                                    {
                                                        if ((pagesetupsize == "A4") || (pagesetupsize == "A3"))
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpg' alt=''  style='height: 100px; width: 80px; margin-top: -122px;margin-left: -882px;margin-right: -121px;'/></td></tr>");
                                                        }
                                                        else
                                                        {
                                                            html.Append("<td><img src='../college/Left_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpg' alt=''/></td></tr>");
                                                        }
                                                    }
                                                    // A logo counts as at least six header lines in the
                                                    // line tally.
                                                    if (fpssamplerowcount < 6)
                                                    {
                                                        fpssamplerowcount = 6;
                                                    }
                                                }
                                                else if (coll_details == "Right Logo")
                                                {
                                                    if (get_pdf_position_height < 60)
                                                        get_pdf_position_height = 60;
                                                    // The right logo follows the same .jpeg-then-.jpg
                                                    // order, with wider left margins for the A3 layouts.
                                                    if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Right_Logo(" + System.Convert.ToString(Session["collegecode"]) + ").jpeg")))
                                                    {
                                                        if ((pagesetupsize == "A3") || (pagesetupsize == "A3"))
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg' alt=''  style='height: 80px; width: 80px; margin-top: -112px;margin-right: 278px;margin-left: 870px;' /></td></tr>");
                                                        }
                                                        else
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpeg' alt=''  style='height: 100px; width: 80px; margin-top: -184px;' /></td></tr>");
                                                        }
                                                    }
                                                    else if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/Right_Logo(" + System.Convert.ToString(Session["collegecode"]) + ").jpg")))
                                                    {
                                                        if ((pagesetupsize == "A3"))
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpg' alt=''  style='height: 80px; width: 80px; margin-top: -112px;margin-right: 278px;margin-left: 870px;' /></td></tr>");

                                                        }
                                                        else
                                                        {
                                                            html.Append("<td rowspan='4' width='100'><img src='../college/Right_Logo(" + Convert.ToString(Session["collegecode"]) + ").jpg' alt=''  style='height: 100px; width: 80px; margin-top: -184px;' /></td></tr>");
                                                        }
                                                    }
                                                    if (fpssamplerowcount < 6)
                                                    {
                                                        fpssamplerowcount = 6;
                                                    }
                                                }
                                                else if (coll_details == "College Name")
                                                {
                                                    // The college name steps down an extra 10 units when
                                                    // an ISO code is set.
                                                    if ((headeriso.Trim() != "") && (headeriso.Trim() != "0") && (headeriso != null))
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace + 10;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // The college name comes from the collname column of
                                                    // the college row loaded into ds.
                                                    collegeinformation = ds.Tables[0].Rows[0]["collname"].ToString();
                                                    // Uses the face and size from Head_Style when set,
                                                    // where printHeaderSize is twice the header size.
                                                    // Otherwise it uses the default face at 4 points.
                                                    Font normalhead = new Font(headertype, printHeaderSize, FontStyle.Bold);
                                                    // The text area is row_add_height wide and 50 high
                                                    // with centred text, so the line spans the header
                                                    // width chosen for the page size.
                                                    PdfTextArea pdfHeader = new PdfTextArea(normalhead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet'   align='center' colspan='6'>" + printFormat + "<span class='headerDisp'>" + collegeinformation + "</span> </font></th></tr>");
                                                    collegeheaderheight = true;
                                                    page.Add(pdfHeader);
                                                    // Each header line adds one to the tally that is
                                                    // later scaled by 3/2.
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "University")
                                                {
                                                    // The first item after the college name steps down
                                                    // twice the header space. The flag is then cleared,
                                                    // so later items use the single step.
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // collegeinformation starts blank for each item, so
                                                    // a university of one character or less prints an
                                                    // empty centred line.
                                                    string header_information = ds.Tables[0].Rows[0]["university"].ToString();
                                                    if (header_information.Trim() != "" && header_information != null && header_information.Length > 1)
                                                    {
                                                        collegeinformation = header_information;
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font> </th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "Affliated By")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // A comma list with more than one part has its blank
                                                    // parts dropped: 'A, ,B' becomes 'A,B'. A single
                                                    // value is used as it is.
                                                    string header_information2 = ds.Tables[0].Rows[0]["affliatedby"].ToString();
                                                    string[] headerInfo2 = header_information2.Split(',');
                                                    string headerInfo2Str = "";
                                                    if (headerInfo2.GetUpperBound(0) > 0)
                                                    {
                                                        for (int strHead2 = 0; strHead2 <= headerInfo2.GetUpperBound(0); strHead2++)
                                                        {
                                                            string strHeadInfo2 = headerInfo2[strHead2].ToString();
                                                            if (strHeadInfo2.Trim() != "")
                                                            {
                                                                if (headerInfo2Str == "")
                                                                {
                                                                    headerInfo2Str = strHeadInfo2;
                                                                }
                                                                else
                                                                {
                                                                    headerInfo2Str = headerInfo2Str + "," + strHeadInfo2;
                                                                }
                                                            }
                                                        }
                                                        header_information2 = headerInfo2Str;
                                                    }
                                                    // The affiliation text is used only if it is longer
                                                    // than one character.
                                                    if (header_information2.Trim() != "" && header_information2 != null && header_information2.Length > 1)
                                                    {
                                                        collegeinformation = header_information2;
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font> </th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "Address")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // Address lines longer than one character are joined
                                                    // with commas: 'Main Road', '' and 'Town' give 'Main
                                                    // Road,Town'.
                                                    string header_information3 = ds.Tables[0].Rows[0]["Address1"].ToString();
                                                    string header_information4 = ds.Tables[0].Rows[0]["Address2"].ToString();
                                                    string header_information5 = ds.Tables[0].Rows[0]["Address3"].ToString();
                                                    if (header_information3.Trim() != "" && header_information3 != null && header_information3.Length > 1)
                                                    {
                                                        collegeinformation = header_information3;
                                                    }
                                                    if (header_information4.Trim() != "" && header_information4 != null && header_information4.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + "," + header_information4;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = header_information4;
                                                        }
                                                    }
                                                    if (header_information5.Trim() != "" && header_information5 != null && header_information5.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + "," + header_information5;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = header_information5;
                                                        }
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span> </font></th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "City")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // The City item prints Address3 only.
                                                    string header_information5 = ds.Tables[0].Rows[0]["Address3"].ToString();
                                                    if (header_information5.Trim() != "" && header_information5 != null && header_information5.Length > 1)
                                                    {
                                                        collegeinformation = header_information5;
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font> </th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "District & State & Pincode")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // Joins district and state with a comma and adds the
                                                    // pincode after '-': 'North', 'East' and '123456'
                                                    // give 'North,East-123456'. Any part of one
                                                    // character or less is skipped.
                                                    string header_information6 = ds.Tables[0].Rows[0]["district"].ToString();
                                                    string header_information7 = ds.Tables[0].Rows[0]["State"].ToString();
                                                    string header_information8 = ds.Tables[0].Rows[0]["Pincode"].ToString();
                                                    if (header_information6.Trim() != "" && header_information6 != null && header_information6.Length > 1)
                                                    {
                                                        collegeinformation = header_information6;
                                                    }
                                                    if (header_information7.Trim() != "" && header_information7 != null && header_information7.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + "," + header_information7;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = header_information7;
                                                        }
                                                    }
                                                    if (header_information8.Trim() != "" && header_information8 != null && header_information8.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + "-" + header_information8;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = header_information8;
                                                        }
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font></th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "Phone No & Fax")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // Produces 'Phone :p , Fax : f', or just 'Fax :f'
                                                    // when no phone number is stored.
                                                    string header_information9 = ds.Tables[0].Rows[0]["Phoneno"].ToString();
                                                    string header_information10 = ds.Tables[0].Rows[0]["Faxno"].ToString();
                                                    if (header_information9.Trim() != "" && header_information9 != null && header_information9.Length > 1)
                                                    {
                                                        collegeinformation = "Phone :" + header_information9;
                                                    }
                                                    if (header_information10.Trim() != "" && header_information10 != null && header_information10.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + " , Fax : " + header_information10;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = "Fax :" + header_information10;
                                                        }
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font> </th></tr>");
                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                else if (coll_details == "Email & Web Site")
                                                {
                                                    if (collegeheaderheight == true)
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace * 2;
                                                        collegeheaderheight = false;
                                                    }
                                                    else
                                                    {
                                                        get_pdf_position_height = get_pdf_position_height + headerspace;
                                                    }
                                                    // Same pattern as phone and fax: 'Email :e , Web
                                                    // Site : w', or 'Web Site :w' alone.
                                                    string header_information11 = ds.Tables[0].Rows[0]["Email"].ToString();
                                                    string header_information12 = ds.Tables[0].Rows[0]["Website"].ToString();
                                                    if (header_information11.Trim() != "" && header_information11 != null && header_information11.Length > 1)
                                                    {
                                                        collegeinformation = "Email :" + header_information11;
                                                    }
                                                    if (header_information12.Trim() != "" && header_information12 != null && header_information12.Length > 1)
                                                    {
                                                        if (collegeinformation.Trim() != "" && collegeinformation != null)
                                                        {
                                                            collegeinformation = collegeinformation + " , Web Site : " + header_information12;
                                                        }
                                                        else
                                                        {
                                                            collegeinformation = "Web Site :" + header_information12;
                                                        }
                                                    }
                                                    PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, collegeinformation);
                                                    html.Append(" <th class='marginSet' align='center' colspan='6'>" + printFormat + "<span  class='headerDisp'>" + collegeinformation + "</span></font> </th></tr>");

                                                    page.Add(pdfHeader);
                                                    fpssamplerowcount = fpssamplerowcount + 1;
                                                }
                                                // The chosen items are recorded on the first pass
                                                // only, '#'-joined in list order. The result becomes
                                                // college_details when the settings are saved, and
                                                // it stays blank when the common header or the
                                                // header image is used.
                                                if (j == 0)
                                                {
                                                    if (printheadersetting == "")
                                                    {
                                                        printheadersetting = coll_details;
                                                    }
                                                    else
                                                    {
                                                        printheadersetting = printheadersetting + '#' + coll_details;
                                                    }
                                                }
                                            }
                                        }
                                        // Scales the line tally by 3/2 using integer arithmetic
                                        // before the double is formed: 7 lines give 21 / 2 = 10,
                                        // so the rounding that follows has nothing left to round.
                                        if (fpssamplerowcount > 0)
                                        {
                                            double fakehight = fpssamplerowcount * 3 / 2;
                                            fpssamplerowcount = Convert.ToInt32(Math.Round(fakehight, 2, MidpointRounding.AwayFromZero));
                                        }
                                    }
                                    else
                                    {
                                        // Header image mode. The image is cached as printheader
                                        // plus the college code plus '.jpeg', and it is rebuilt
                                        // from the Printmaster notification upload only when that
                                        // file is missing.
                                        if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/printheader" + Session["collegecode"].ToString() + ".jpeg")))
                                        {
                                            DataSet dsPrintHeader = da.select_method_wo_parameter("select fileupload from tbl_notification where viewrs='Printmaster' and College_Code='" + Session["collegecode"].ToString() + "'", "Text");

                                            // Needs a row whose fileupload value is not blank. The
                                            // cast below expects binary data in that column.
                                            if (dsPrintHeader.Tables[0].Rows.Count > 0 && dsPrintHeader.Tables[0].Rows[0]["fileupload"] != null && dsPrintHeader.Tables[0].Rows[0]["fileupload"].ToString().Trim() != "")
                                            {
                                                byte[] file = (byte[])dsPrintHeader.Tables[0].Rows[0]["fileupload"];
                                                MemoryStream stream = new MemoryStream();
                                                stream.Write(file, 0, file.Length);

                                                if (file.Length > 0)
                                                {
                                                    System.Drawing.Image img1 = System.Drawing.Image.FromStream(stream, true, true);
                                                    // The upload is resized to 2630 by 270 pixels
                                                    // regardless of its proportions, then saved as JPEG.
                                                    System.Drawing.Image image1 = img1.GetThumbnailImage(2630, 270, null, IntPtr.Zero);
                                                    if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"../college/printheader" + Session["collegecode"].ToString() + ".jpeg")))
                                                        image1.Save(System.Web.HttpContext.Current.Server.MapPath(@"../college/printheader" + Session["collegecode"].ToString() + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                    image1.Dispose();
                                                    img1.Dispose();
                                                }
                                                stream.Dispose();
                                                stream.Close();
                                            }
                                        }

                                        // The header image is drawn at (5, 5). The cursor then
                                        // moves down 9 header steps on A3 landscape, 14 on A3
                                        // portrait and 6 on other sizes to clear it.
                                        if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"../college/printheader" + Session["collegecode"].ToString() + ".jpeg")))
                                        {
                                            PdfImage headimg1 = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"../college/printheader" + Session["collegecode"].ToString() + ".jpeg"));
                                            if (pagesetupsize == "A3")
                                            {
                                                if (portraitlandscape == true)
                                                {
                                                    html.Append("<tr><td rowspan='4' width='100'><img src='../college/printheader" + Convert.ToString(Session["collegecode"]) + ".jpeg' alt=''  style='height: 100px; width:2000px; margin-top: 1px;' /></td></tr>");
                                                    page.Add(headimg1, 5, 5, 161);
                                                    get_pdf_position_height = get_pdf_position_height + headerspace * 9;
                                                }
                                                else
                                                {
                                                    html.Append("<tr><td rowspan='4' width='100'><img src='../college/printheader" + Convert.ToString(Session["collegecode"]) + ".jpeg' alt=''  style='height: 100px; width: 2000px; margin-top: 1px;' /></td></tr>");
                                                    page.Add(headimg1, 5, 5, 112);
                                                    get_pdf_position_height = get_pdf_position_height + headerspace * 14;
                                                }
                                            }
                                            else
                                            {
                                                if (portraitlandscape == true)
                                                {
                                                    html.Append("<tr><td rowspan='4' width='100'><img src='../college/printheader" + Convert.ToString(Session["collegecode"]) + ".jpeg' alt=''  style='height: 100px; width: 2000px; margin-top: 1px;' /></td></tr>");
                                                    page.Add(headimg1, 5, 5, 227);
                                                }
                                                else
                                                {
                                                    html.Append("<tr><td rowspan='4' width='100'><img src='../college/printheader" + Convert.ToString(Session["collegecode"]) + ".jpeg' alt=''  style='height: 100px; width: 1500px; margin-top: 1px;' /></td></tr>");
                                                    page.Add(headimg1, 5, 5, 225);
                                                }
                                                get_pdf_position_height = get_pdf_position_height + headerspace * 6;

                                            }
                                        }
                                    }
                                }

                                // departmentdetails takes the first usable class description found
                                // in Session["Degree"].
                                string departmentdetails = "";
                                string header_information113 = "";

                                // Session["Degree"] must be set; a null value throws here and the
                                // print ends in the outer catch.
                                header_information113 = Session["Degree"].ToString();
                                html.Append("<table>");
                                if ((header_information113.Trim() != "") && (header_information113 != null))
                                {
                                    // The value is split into parts on '@'. The first part also
                                    // becomes report, which names the .xls file.
                                    string[] headerInfo6 = header_information113.Split('@');
                                    report = headerInfo6[0];
                                    for (int i = 0; i <= headerInfo6.GetUpperBound(0); i++)
                                    {
                                        if (i != 0)
                                        {
                                            html.Append("<tr>");
                                        }
                                        // Only the first part that yields a department list is
                                        // parsed; once departmentdetails is filled, later parts
                                        // are skipped here.
                                        if (departmentdetails == "")
                                        {
                                            // Example: 'Batch:2020-BE-CSE-Sem-3-Sec-A' is split on
                                            // ':' and then on '-' into seven pieces. Dropping
                                            // 'Sem' and 'Sec' leaves '2020,BE,CSE,3,A': batch,
                                            // course, department, semester, section. Parts with
                                            // fewer than four dash pieces are ignored.
                                            string[] headerStrInfo = headerInfo6[i].Split(':');
                                            if (headerStrInfo.GetUpperBound(0) >= 1)
                                            {
                                                string[] headerStrInfo1 = headerStrInfo[1].Split('-');
                                                if (headerStrInfo1.GetUpperBound(0) >= 3)
                                                {
                                                    for (int k = 0; k <= headerStrInfo1.GetUpperBound(0); k++)
                                                    {

                                                        // 'sem' and 'sec' are compared without regard to
                                                        // case or surrounding spaces, but the pieces that
                                                        // are kept retain their original spacing.
                                                        if ((headerStrInfo1[k].ToString().ToLower().Trim() != "sem") && (headerStrInfo1[k].ToString().ToLower().Trim() != "sec"))
                                                        {
                                                            if (departmentdetails == "")
                                                            {
                                                                departmentdetails = headerStrInfo1[k].ToString();
                                                            }
                                                            else
                                                            {
                                                                departmentdetails = departmentdetails + ',' + headerStrInfo1[k].ToString();
                                                            }
                                                        }


                                                    }
                                                    fsalldet = departmentdetails;
                                                }
                                            }


                                        }
                                        // The first part is split on '$'. Each piece is drawn as a
                                        // centred line two header steps lower and adds two to the
                                        // line tally.
                                        if (i == 0)
                                        {
                                            string[] headerInfo1 = headerInfo6[i].ToString().Split('$');
                                            for (int a = 0; a <= headerInfo1.GetUpperBound(0); a++)
                                            {
                                                fpssamplerowcount = fpssamplerowcount + 2;
                                                get_pdf_position_height = get_pdf_position_height + (headerspace * 2);
                                                PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleCenter, headerInfo1[a].ToString());
                                                page.Add(pdfHeader);
                                                html.Append("<td class='marginSet' align='center'>" + printFormat + headerInfo1[a].ToString() + "</font></td>");

                                            }
                                        }
                                        else
                                        {
                                            // Later parts are drawn left-aligned at x 20, each one
                                            // a header step plus 10 units lower.
                                            fpssamplerowcount = fpssamplerowcount + 2;
                                            get_pdf_position_height = get_pdf_position_height + (headerspace + 10);
                                            PdfTextArea pdfHeader = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 20, get_pdf_position_height, row_add_height, 50), ContentAlignment.MiddleLeft, headerInfo6[i].ToString());
                                            html.Append("<td>" + printFormat + headerInfo6[i].ToString() + "</font></td>");

                                            page.Add(pdfHeader);
                                        }
                                    }
                                    html.Append("</tr>");
                                    html.Append("</table>");
                                }
                            }

                            // Rows for the PDF table: this pass's row limit, or the remaining
                            // visible rows if fewer, plus the header rows. Example: 30 visible
                            // rows with none counted as printed, 45 per page and 2 header rows
                            // give 30 + 2 = 32.
                            if ((spreadvisiblerows - rowsprinted) >= rownosettings)
                            {
                                printtblcolscount = rownosettings + column_header_row_count_orgi;
                            }
                            else
                            {
                                printtblcolscount = (spreadvisiblerows - rowsprinted) + column_header_row_count_orgi;
                            }
                            if (treeview_spreadfields.Nodes.Count == 0)
                            {
                                if (fpspreadsample.HeaderRow.Visible == false)
                                {
                                    for (int m = 1; m < fpspreadsample.Columns.Count; m++)
                                    {
                                        if (fpspreadsample.Columns[m].Visible == true && fpspreadsample.HeaderRow.Cells[m].Text == "")
                                        {
                                            cash_dynamic_value = cash_dynamic_value + "@" + "&" + m;
                                        }
                                    }
                                }
                            }
                            // One element per chosen column, for example ['Marks^Internal&5',
                            // 'Name&2'].
                            string[] splitheader = cash_dynamic_value.Split('@');
                            int row_count_orgi = 1;
                            // Number of header rows in the grid, taken from session; a missing
                            // value gives 0.
                            row_count_orgi = Convert.ToInt16(Session["column_header_row_count"]);

                            Boolean blheadersame = false;
                            int temprowcount = 0;
                            try
                            {

                                // Probes each column entry. An exception stops the loop early and
                                // leaves temprowcount below the entry count.
                                for (int colcc = 0; colcc < splitheader.GetUpperBound(0) + 1; colcc++)
                                {
                                    string[] splittexts = splitheader[colcc].Split('&');
                                    // The text after the last '&' is the grid column index. A
                                    // non-numeric value throws into the empty catch.
                                    int headrowspancount = System.Convert.ToInt32(splittexts[splittexts.GetUpperBound(0)]);
                                    int finalrowcount = 0;
                                    if (fpspreadsample.Rows.Count > 0)
                                    {
                                        // Chooses the probe row: the row before this pass's end
                                        // row when the end lies inside the grid, otherwise the
                                        // last row. With 120 rows and end row 45, row 43 is read;
                                        // with end row 135, row 119.
                                        if (acturalrowscount < fpspreadsample.Rows.Count)
                                        {
                                            finalrowcount = acturalrowscount - 1;
                                        }
                                        else
                                        {
                                            finalrowcount = fpspreadsample.Rows.Count;
                                        }
                                        int strhead5 = splittexts.GetUpperBound(0);
                                        if (strhead5 >= 0)
                                        {
                                            int rowscountsetiing = 1;
                                            if (rowscountsetiing >= 1)
                                            {
                                                temprowcount++;
                                                // Both strings are read from the same cell, so they
                                                // match. The first entry that gets this far adds one
                                                // row to the PDF table and sets blheadersame; later
                                                // entries are only counted.
                                                string currentcell = fpspreadsample.Rows[finalrowcount - 1].Cells[Convert.ToInt32(splittexts[strhead5])].Text.ToString();
                                                string previouscell = fpspreadsample.Rows[finalrowcount - 1].Cells[Convert.ToInt32(splittexts[strhead5])].Text.ToString();
                                                if (currentcell == previouscell && blheadersame == false)
                                                {
                                                    printtblcolscount++;
                                                    blheadersame = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }

                            // blheadersame ends up true only if every entry was probed without an
                            // exception; it then adds a column to the PDF table.
                            blheadersame = false;
                            if (temprowcount > 0 && temprowcount == splitheader.GetUpperBound(0) + 1)
                            {
                                blheadersame = true;
                            }
                            ArrayList strheaderupdatevalues = new ArrayList();
                            ArrayList shlprowcolref = new ArrayList();
                            ArrayList mvlist = new ArrayList();
                            // An unticked chktblfalse gives a bordered HTML table; a ticked one
                            // gives a borderless table with 1-pixel spacing. The PDF borders
                            // follow the same checkbox below.
                            if (chktblfalse.Checked == false)
                            {
                                html.Append(" <table   border='1' cellpadding='0' cellspacing='0' style='border-style: solid;width: 98%; height: auto; margin: 0px; padding: 0px;'>");
                            }
                            else
                            {
                                html.Append(" <table border='0' cellpadding='0' cellspacing='1' style='border-style: solid;width: 98%; height: auto; margin: 0px; padding: 0px;'>");
                            }
                            PdfTable printtbl;
                            // The column count is the number of entries, plus one for the S.No
                            // column and one more when blheadersame holds. Five entries with S.No
                            // and blheadersame give 4 + 3 = 7 columns.
                            if (chksno.Checked == false)
                            {
                                if (blheadersame == false)
                                {
                                    printtbl = document.NewTable(mphead2, printtblcolscount, System.Convert.ToInt32(splitheader.GetUpperBound(0)) + 1, row_count_orgi);
                                }
                                else
                                {
                                    printtbl = document.NewTable(mphead2, printtblcolscount, System.Convert.ToInt32(splitheader.GetUpperBound(0)) + 2, row_count_orgi);
                                }
                            }
                            else
                            {
                                if (blheadersame == false)
                                {
                                    printtbl = document.NewTable(mphead2, printtblcolscount, System.Convert.ToInt32(splitheader.GetUpperBound(0)) + 2, row_count_orgi);
                                }
                                else
                                {
                                    printtbl = document.NewTable(mphead2, printtblcolscount, System.Convert.ToInt32(splitheader.GetUpperBound(0)) + 3, row_count_orgi);
                                }
                            }
                            if (chktblfalse.Checked == false)
                            {
                                // BorderType.None for the default table, and RowsOnly when
                                // chktblfalse is ticked.
                                printtbl.SetBorders(System.Drawing.Color.Black, 1, BorderType.None);
                            }
                            else
                            {
                                printtbl.SetBorders(System.Drawing.Color.Black, 1, BorderType.RowsOnly);
                            }
                            // The header font is applied to row 0 across the entry columns.
                            printtbl.CellRange(0, 0, 0, splitheader.GetUpperBound(0)).SetFont(mphead);
                            // The library's own header row is turned off; the header rows are
                            // written as ordinary cells in rows 0 to 2.
                            printtbl.VisibleHeaders = false;
                            string strhrow1 = "";
                            string strhrow2 = "";
                            int chkr1 = 0, chkr2 = 0;
                            int row1_col = 0;
                            int temprowc = 0;
                            // With colour on, the header rows get black text on an AliceBlue
                            // background.
                            if (chkcolour.Checked == true)
                            {
                                for (int del_cols = 0; del_cols < row_count_orgi; del_cols++)
                                {
                                    printtbl.Rows[del_cols].SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                }
                            }
                            // Tracks runs of grouped columns. htabledb1 maps the column index that
                            // starts a run of entries with the same parent to the length of the
                            // run; the HTML later uses that length as a colspan.
                            Boolean groupcounting = false;
                            int printchkrow = 0;
                            Hashtable manage = new Hashtable();
                            Hashtable mv = new Hashtable();
                            int nosforsinglecell = 0;
                            string sincellstring = "";
                            int sincellintpart = 0;
                            Hashtable htabledb1 = new Hashtable();
                            string tempncolname = string.Empty;
                            // Writes the header cells for each entry. printchkrow is the PDF
                            // column, shifted by one when the S.No column occupies column 0.
                            for (int h = 0; h <= splitheader.GetUpperBound(0); h++)
                            {
                                printchkrow = h;
                                // S.No fills column 0 and spans all header rows when there is more
                                // than one.
                                if (chksno.Checked == true)
                                {
                                    printtbl.Cell(0, 0).SetContent("S.No");
                                    printtbl.Cell(0, 0).SetContentAlignment(ContentAlignment.MiddleCenter);
                                    if (row_count_orgi > 1)
                                    {
                                        foreach (PdfCell pageCell in printtbl.CellRange(0, 0, 0, 0).Cells)
                                        {
                                            pageCell.RowSpan = row_count_orgi;
                                        }
                                    }
                                    if (chkcolour.Checked == true)
                                        printtbl.Rows[0].SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                    printchkrow = h + 1;
                                }
                                int string_length_head = 0;
                                int temp_string_length_head = 0;
                                string header_stringvalue_col = splitheader[h].ToString();
                                // Example: 'Marks^Internal&5', 'Marks^External&6', 'Name&2'. The
                                // first two share the parent 'Marks', so the run starts at column
                                // 5 with length 2; 'Name&2' closes it and stores htabledb1['5'] =
                                // 2. A run still open after the last entry is not stored.
                                if (header_stringvalue_col.Contains('^'))
                                {
                                    groupcounting = true;
                                    string parentname = header_stringvalue_col.Split('^')[0];
                                    nosforsinglecell = Convert.ToInt32(header_stringvalue_col.Split('&')[1]);
                                    if (sincellstring == "")
                                    {
                                        sincellstring = Convert.ToString(nosforsinglecell);
                                    }
                                    if (tempncolname != "")
                                    {
                                        if (tempncolname == parentname)
                                            sincellintpart++;
                                        else
                                        {
                                            // A change of parent closes the current run and starts
                                            // a new one at this entry's column. Add throws
                                            // ArgumentException if the start column is already a
                                            // key, and the print then ends in the outer catch.
                                            htabledb1.Add(sincellstring, sincellintpart);
                                            tempncolname = parentname;
                                            sincellintpart = 1;
                                            sincellstring = Convert.ToString(header_stringvalue_col.Split('&')[1]);
                                        }
                                    }
                                    else
                                    {
                                        tempncolname = parentname;
                                        sincellintpart++;
                                    }
                                }
                                else
                                {
                                    // A plain entry after a run closes that run, so each group is
                                    // stored once.
                                    if (groupcounting == true)
                                    {
                                        htabledb1.Add(sincellstring, sincellintpart);
                                        tempncolname = "";
                                        sincellintpart = 0;
                                        groupcounting = false;
                                        sincellstring = "";
                                    }
                                }
                                // '^' splits the parent label from the rest: 'Marks^Internal#T1&5'
                                // gives the parent 'Marks' and 'Internal#T1&5'.
                                string[] stroutfulcols = header_stringvalue_col.Split('^');
                                string tempstrtwo = "";
                                string[] strtwoset;
                                if (stroutfulcols.GetUpperBound(0) > 0)
                                {
                                    header_stringvalue_col = stroutfulcols[0].ToString();
                                    tempstrtwo = stroutfulcols[1].ToString();
                                    strtwoset = tempstrtwo.Split('&');
                                    // mv is keyed by the text after '^', with the column index as
                                    // value. manage is keyed by the plain label. Both feed the
                                    // column filter applied to the grid rows.
                                    if (!mv.ContainsKey(tempstrtwo))
                                    {
                                        mv.Add(tempstrtwo, strtwoset[1]);
                                    }
                                }
                                else
                                {
                                    strtwoset = header_stringvalue_col.Split('&');
                                    if (!manage.ContainsKey(strtwoset[0]))
                                    {
                                        manage.Add(strtwoset[0], strtwoset[1]);
                                    }
                                }
                                // Single-level column: its label fills row 0 and spans all header
                                // rows.
                                if (tempstrtwo == "")
                                {
                                    printtbl.Cell(0, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                    if (row_count_orgi > 1)
                                    {
                                        foreach (PdfCell pageCell in printtbl.CellRange(0, printchkrow, 0, printchkrow).Cells)
                                        {
                                            pageCell.RowSpan = row_count_orgi;
                                        }
                                    }
                                    printtbl.Cell(0, printchkrow).SetContent(strtwoset[0]);
                                    printtbl.Cell(0, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                    if (chkcolour.Checked == true)
                                    {
                                        printtbl.Cell(0, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                    }
                                }
                                else if (tempstrtwo != "")
                                {
                                    // Three-level column: row 0 holds the parent, row 1 the child
                                    // taken from before '#', and row 2 the leaf label.
                                    string[] nextconheading = tempstrtwo.Split('#');
                                    if (nextconheading.GetUpperBound(0) > 0)
                                    {
                                        string clno = nextconheading[0];
                                        strtwoset = nextconheading[1].Split('&');
                                        // A new parent starts a new cell in row 0; a repeated
                                        // parent widens the existing one. Example:
                                        // 'Marks^Internal#T1&5' followed by 'Marks^Internal#T2&6'
                                        // gives 'Marks' over two columns, 'Internal' over two
                                        // columns, and 'T1' and 'T2' below.
                                        if (strhrow1 != header_stringvalue_col)
                                        {
                                            strhrow1 = header_stringvalue_col;
                                            printtbl.Cell(0, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                            printtbl.Cell(0, printchkrow).SetContent(header_stringvalue_col);
                                            strheaderupdatevalues.Add(header_stringvalue_col);
                                            if (chkcolour.Checked == true)
                                            {
                                                printtbl.Cell(0, h).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                            }
                                            chkr1 = 1;
                                            temprowc = printchkrow;
                                            row1_col = printchkrow;
                                            // A new child starts a cell in row 1; the same child
                                            // repeated widens it through chkr2.
                                            if (clno != strhrow2)
                                            {
                                                strhrow2 = clno;
                                                printtbl.Cell(1, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                                printtbl.Cell(1, printchkrow).SetContent(clno);
                                                shlprowcolref.Add(strhrow2);
                                                if (chkcolour.Checked == true)
                                                {
                                                    printtbl.Cell(1, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                                }
                                                temprowc = printchkrow;
                                                chkr2 = 1;
                                            }
                                            else
                                            {
                                                chkr2 = chkr2 + 1;
                                                foreach (PdfCell pageCell in printtbl.CellRange(1, temprowc, 1, temprowc).Cells)
                                                {
                                                    pageCell.ColSpan = chkr2;
                                                }
                                                printtbl.Cell(0, printchkrow - chkr1 + 1).SetContentAlignment(ContentAlignment.MiddleCenter);
                                            }
                                        }
                                        else
                                        {
                                            // Same parent as the previous entry: the row-0 cell at
                                            // row1_col grows by one column.
                                            chkr1 = chkr1 + 1;
                                            foreach (PdfCell pageCell in printtbl.CellRange(0, row1_col, 0, row1_col).Cells)
                                            {
                                                pageCell.ColSpan = chkr1;
                                            }
                                            printtbl.Cell(0, row1_col).SetContentAlignment(ContentAlignment.MiddleCenter);
                                            if (clno != strhrow2)
                                            {
                                                strhrow2 = clno;
                                                printtbl.Cell(1, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                                printtbl.Cell(1, printchkrow).SetContent(clno);
                                                shlprowcolref.Add(strhrow2);
                                                if (chkcolour.Checked == true)
                                                {
                                                    printtbl.Cell(1, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                                }
                                                temprowc = h;
                                                chkr2 = 1;
                                            }
                                            else
                                            {
                                                chkr2 = chkr2 + 1;
                                                foreach (PdfCell pageCell in printtbl.CellRange(1, temprowc, 1, temprowc).Cells)
                                                {
                                                    pageCell.ColSpan = chkr2;
                                                }
                                                printtbl.Cell(0, temprowc).SetContentAlignment(ContentAlignment.MiddleCenter);
                                            }
                                        }
                                        // The leaf label goes in row 2; mvlist keeps these labels
                                        // in order.
                                        printtbl.Cell(2, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                        printtbl.Cell(2, printchkrow).SetContent(strtwoset[0]);
                                        mvlist.Add(strtwoset[0]);
                                        if (chkcolour.Checked == true)
                                        {
                                            printtbl.Cell(2, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                        }
                                    }
                                    else
                                    {
                                        // Two-level column: the parent goes in row 0, merged
                                        // across repeats, and the child label in row 1.
                                        // 'Marks^Internal&5' followed by 'Marks^External&6' gives
                                        // 'Marks' over two columns, with 'Internal' and 'External'
                                        // below.
                                        if (strhrow1 != header_stringvalue_col)
                                        {
                                            strhrow1 = header_stringvalue_col;
                                            printtbl.Cell(0, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                            printtbl.Cell(0, printchkrow).SetContent(header_stringvalue_col);
                                            if (chkcolour.Checked == true)
                                            {
                                                printtbl.Cell(0, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                            }
                                            chkr1 = 1;
                                            row1_col = printchkrow;
                                        }
                                        else
                                        {
                                            chkr1 = chkr1 + 1;
                                            foreach (PdfCell pageCell in printtbl.CellRange(0, row1_col, 0, row1_col).Cells)
                                            {
                                                pageCell.ColSpan = chkr1;
                                            }
                                            printtbl.Cell(0, row1_col).SetContentAlignment(ContentAlignment.MiddleCenter);
                                        }
                                        printtbl.Cell(1, printchkrow).SetContentAlignment(ContentAlignment.MiddleCenter);
                                        printtbl.Cell(1, printchkrow).SetContent(strtwoset[0]);
                                        if (chkcolour.Checked == true)
                                        {
                                            printtbl.Cell(1, printchkrow).SetColors(System.Drawing.Color.Black, System.Drawing.Color.AliceBlue);
                                        }
                                    }
                                }
                                string strloop1 = strtwoset[0].ToString();
                                string[] strloop1split = strloop1.Split(' ');
                                for (int strhv = 0; strhv <= strloop1split.GetUpperBound(0); strhv++)
                                {
                                    temp_string_length_head = Convert.ToInt32(strloop1split[strhv].Length);
                                    if (string_length_head < temp_string_length_head)
                                    {
                                        string_length_head = temp_string_length_head;
                                    }
                                }
                                // Reads the header cell at the entry's column index. An index
                                // beyond the header row's cells throws, and the print ends in the
                                // outer catch.
                                int strrowspan = Convert.ToInt32(fpspreadsample.HeaderRow.Cells[Convert.ToInt32(strtwoset[1])].ColumnSpan);
                                int fprowspan = Convert.ToInt32(strtwoset[1]);
                                if (acturalrowscount == rowtotalcount)
                                {
                                    rowtotalcount = rowtotalcount++;
                                }
                            }
                            // Row counter for colour banding. It starts at 2, so the first row is
                            // white and the next silver.
                            int tcolappend = 2;
                            string rowheaderwid2 = string.Empty;
                            string headalign = string.Empty;
                            string valalign = string.Empty;
                            string changedheader2 = string.Empty;
                            // Alignment caches keyed by 'row$column' (htsubsplt, htindspspt) and
                            // by column (htcolsplt). They are recreated for each pass, so keys
                            // cannot collide between passes.
                            Hashtable htcolsplt = new Hashtable();
                            Hashtable htsubsplt = new Hashtable();
                            Hashtable htindspspt = new Hashtable();
                            // Writes every grid row on every pass, not only the rows of this pass;
                            // the pass limits shape only the PDF table.
                            for (int rowindex = 0; rowindex < fpspreadsample.Rows.Count; rowindex++)
                            {
                                if (chkcolour.Checked == true)
                                {
                                    html.Append("<tr  style='" + ((tcolappend % 2 == 0) ? "background-color:white" : "background-color:silver") + "'>");
                                }
                                else
                                {
                                    html.Append("<tr>");
                                }
                                if (chksno.Checked == true)
                                {
                                    // snoset keeps counting across passes, so a second pass
                                    // numbers its rows after those of the first.
                                    snoset++;
                                    html.Append("<td>");
                                    html.Append(snoset);
                                    html.Append("</td>");
                                }
                                String headertext = string.Empty;
                                // The row span of the first grid cell decides how headertext is
                                // found. TableCell spans default to 0, so a grid without spans
                                // uses the first row's text.
                                int spanrmemberset = fpspreadsample.Rows[0].Cells[0].RowSpan;
                                for (int c = 0; c < fpspreadsample.Rows[rowindex].Cells.Count; c++)
                                {
                                    // With a span, headertext is the current cell's text; without
                                    // one, it is the first row's text for this column. If the
                                    // first-row cell is hidden, headertext keeps the value from
                                    // the previous column.
                                    if (spanrmemberset > 0)
                                    {
                                        if ((fpspreadsample.Rows[0].Cells[c].Visible == true))
                                        {
                                            headertext = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                        }
                                    }
                                    else
                                    {
                                        if ((fpspreadsample.Rows[0].Cells[c].Visible == true))
                                        {
                                            headertext = fpspreadsample.Rows[0].Cells[c].Text;
                                        }
                                    }
                                    // Quotes are doubled because the name is placed inside the SQL
                                    // literals below.
                                    string columnkey = headertext.Replace("'", "''");
                                    string edittext = string.Empty;
                                    // Five lookups in tbl_print for this column name, page and
                                    // user: edit text, stored name, width percent, header
                                    // alignment and value alignment. They run for every cell of
                                    // every row, so 100 rows of 10 cells cost 5,000 queries per
                                    // pass.
                                    if (spanrmemberset == 1)
                                    {
                                        edittext = tda.GetFunction("select edittext from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        changedheader2 = tda.GetFunction("select columnname from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        rowheaderwid2 = tda.GetFunction("select size from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        headalign = tda.GetFunction("select headalign from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        valalign = tda.GetFunction("select valuealign from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                    }
                                    else
                                    {
                                        edittext = tda.GetFunction("select edittext from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        changedheader2 = tda.GetFunction("select columnname from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        rowheaderwid2 = tda.GetFunction("select size from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        headalign = tda.GetFunction("select headalign from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        // Alignments are cached per cell, along with the first
                                        // value alignment per column, for the span-aware branches
                                        // below.
                                        htsubsplt.Add(rowindex + "$" + c, headalign);
                                        valalign = tda.GetFunction("select valuealign from tbl_print where columnname='" + columnkey + "' and page_name='" + Session["Pagename"].ToString() + "' and username='" + usercode + "'");
                                        htindspspt.Add(rowindex + "$" + c, valalign);
                                        if (!htcolsplt.ContainsKey(c))
                                        {
                                            htcolsplt.Add(c, valalign);
                                        }
                                    }

                                    // Only cells whose column index belongs to a chosen field are
                                    // written. Example: with fields on columns 2, 5 and 6, column
                                    // 3 is left out.
                                    if (manage.ContainsValue(Convert.ToString(c)) || mv.ContainsValue(Convert.ToString(c)))
                                    {

                                        // A cell with a row span becomes a header cell spanning
                                        // that many rows, or row_count_orgi rows when colour is
                                        // on.
                                        int rowcountformember = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].RowSpan);
                                        if (rowcountformember > 0)
                                        {
                                            if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                            {
                                                string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                if (chkcolour.Checked == true)
                                                {
                                                    html.Append("<th style=background-color:#0CA6CA rowspan=" + row_count_orgi + ">");
                                                }
                                                else if (htsubsplt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                {
                                                    string aligrow = htsubsplt[rowindex + "$" + c].ToString();
                                                    html.Append("<th  rowspan=" + rowcountformember + " width='" + rowheaderwid2 + "%' align='" + aligrow + "'>");
                                                }
                                                else if (htindspspt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                {
                                                    string Hedallpart = htindspspt[rowindex + "$" + c].ToString();
                                                    html.Append("<th  rowspan=" + rowcountformember + " width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                }
                                                else
                                                {
                                                    html.Append("<th  rowspan=" + rowcountformember + " width='" + rowheaderwid2 + "%'>");
                                                }

                                                // The edit text replaces the cell text when
                                                // tbl_print has a row for this column name and the
                                                // edit text is not blank.
                                                if (changedheader2.Contains(headertext))
                                                {
                                                    if (edittext != "")
                                                        html.Append(edittext);
                                                    else
                                                        html.Append(cellvalue);
                                                }
                                                else
                                                {
                                                    html.Append(cellvalue);
                                                }
                                                html.Append("</th>");
                                            }
                                        }
                                        int coulmncountformember = 0;
                                        // When the first cell's row span is greater than the
                                        // column index, the colspan comes from the group-run
                                        // table. A column that does not start a run reads as 0.
                                        if (spanrmemberset > c)
                                        {
                                            coulmncountformember = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);
                                            int colspanrow = 0;
                                            colspanrow = Convert.ToInt32(htabledb1[Convert.ToString(c)]);
                                            if (coulmncountformember > 0)
                                            {
                                                if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                {
                                                    string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                    if (chkcolour.Checked == true)
                                                    {
                                                        html.Append("<th style=background-color:#0CA6CA colspan=" + chkr1 + " align='" + headalign + "'>");
                                                    }
                                                    else if (htsubsplt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                    {
                                                        string aligrow = htsubsplt[rowindex + "$" + c].ToString();
                                                        html.Append("<th  colspan=" + colspanrow + " width='" + rowheaderwid2 + "%' align='" + aligrow + "'>");
                                                    }
                                                    else if (htindspspt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                    {
                                                        string Hedallpart = htindspspt[rowindex + "$" + c].ToString();
                                                        html.Append("<th  colspan=" + colspanrow + " width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                    }
                                                    else
                                                    {
                                                        html.Append("<th  colspan=" + colspanrow + " width='" + rowheaderwid2 + "%'>");
                                                    }

                                                    if (changedheader2.Contains(headertext))
                                                    {
                                                        if (edittext != "")
                                                            html.Append(edittext);
                                                        else
                                                            html.Append(cellvalue);
                                                    }
                                                    else
                                                    {
                                                        html.Append(cellvalue);
                                                    }
                                                    html.Append("</th>");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the colspan is the cell's own ColumnSpan.
                                            coulmncountformember = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);
                                            Convert.ToInt32(htabledb1[Convert.ToString(c)]);
                                            if (coulmncountformember > 0)
                                            {
                                                if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                {
                                                    string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                    if (chkcolour.Checked == true)
                                                    {
                                                        html.Append("<th style=background-color:#0CA6CA colspan=" + chkr1 + " align='" + headalign + "'>");
                                                    }
                                                    else if (htsubsplt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                    {
                                                        string aligrow = htsubsplt[rowindex + "$" + c].ToString();
                                                        html.Append("<th  colspan=" + coulmncountformember + " width='" + rowheaderwid2 + "%' align='" + aligrow + "'>");
                                                    }
                                                    else if (htindspspt.ContainsKey(Convert.ToString(rowindex + "$" + c)))
                                                    {
                                                        string Hedallpart = htindspspt[rowindex + "$" + c].ToString();
                                                        html.Append("<th  colspan=" + coulmncountformember + " width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                    }
                                                    else
                                                    {
                                                        html.Append("<th  colspan=" + coulmncountformember + " width='" + rowheaderwid2 + "%'>");
                                                    }


                                                    if (changedheader2.Contains(headertext))
                                                    {
                                                        if (edittext != "")
                                                            html.Append(edittext);
                                                        else
                                                            html.Append(cellvalue);
                                                    }
                                                    else
                                                    {
                                                        html.Append(cellvalue);
                                                    }
                                                    html.Append("</th>");
                                                }
                                            }
                                        }
                                        // Cells whose spans are both the default 0 land here,
                                        // which covers ordinary grids.
                                        if (rowcountformember == 0 && coulmncountformember == 0)
                                        {
                                            // With a row span over 1, headertext is matched
                                            // against manage keys (plain labels) and mv keys to
                                            // pick a branch. Each branch writes visible cells with
                                            // the column's cached value alignment.
                                            if (spanrmemberset > 1)
                                            {
                                                if (manage.ContainsKey(headertext))
                                                {
                                                    if (changedheader2.Contains(headertext))
                                                    {
                                                        if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                        {
                                                            string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                            if (htcolsplt.ContainsKey(c))
                                                            {
                                                                string Hedallpart = htcolsplt[c].ToString();
                                                                html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                            }
                                                            else
                                                                html.Append("<th width='" + rowheaderwid2 + "%'>");

                                                            if (edittext != "")
                                                                html.Append(edittext);
                                                            else
                                                                html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                        {
                                                            string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                            int rowcountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].RowSpan);
                                                            int coulmncountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);
                                                            if (htcolsplt.ContainsKey(Convert.ToString(c)))
                                                            {
                                                                string Hedallpart = htcolsplt[c].ToString();
                                                                html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                            }
                                                            else
                                                                html.Append("<th width='" + rowheaderwid2 + "%'>");
                                                            html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                    }
                                                }
                                                else if (mv.Contains(headertext))
                                                {
                                                    if (changedheader2.Contains(headertext))
                                                    {
                                                        if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                        {
                                                            string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                            if (htcolsplt.ContainsKey(c))
                                                            {
                                                                string Hedallpart = htcolsplt[c].ToString();
                                                                html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                            }
                                                            else
                                                                html.Append("<th width='" + rowheaderwid2 + "%'>");

                                                            if (edittext != "")
                                                                html.Append(edittext);
                                                            else
                                                                html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                        {
                                                            string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                            if (htcolsplt.ContainsKey(c))
                                                            {
                                                                string Hedallpart = htcolsplt[c].ToString();
                                                                html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                            }
                                                            else
                                                                html.Append("<th width='" + rowheaderwid2 + "%'>");
                                                            html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                    }
                                                }
                                                else if (!headertext.Contains("&nbsp;"))
                                                {
                                                    if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                    {
                                                        string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                        int rowcountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].RowSpan);
                                                        int coulmncountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);

                                                        if (htcolsplt.ContainsKey(c))
                                                        {
                                                            string Hedallpart = htcolsplt[c].ToString();
                                                            html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                        }
                                                        else
                                                            html.Append("<th width='" + rowheaderwid2 + "%'>");
                                                        html.Append(cellvalue);
                                                        html.Append("</th>");
                                                    }
                                                }
                                                else
                                                {
                                                    if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                    {
                                                        string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                        int rowcountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].RowSpan);
                                                        int coulmncountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);
                                                        if (htcolsplt.ContainsKey(c))
                                                        {

                                                            string Hedallpart = htcolsplt[c].ToString();
                                                            html.Append("<th width='" + rowheaderwid2 + "%' align='" + Hedallpart + "'>");
                                                        }
                                                        else
                                                            html.Append("<th width='" + rowheaderwid2 + "%'>");
                                                        if (changedheader2.Contains(headertext))
                                                        {
                                                            html.Append(edittext);
                                                        }
                                                        else
                                                        {
                                                            html.Append(cellvalue);
                                                        }
                                                        html.Append("</th>");
                                                    }
                                                }
                                            }
                                            else if (manage.ContainsKey(headertext))
                                            {
                                                if (changedheader2.Contains(headertext))
                                                {
                                                    if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                    {
                                                        string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                        html.Append("<th width='" + rowheaderwid2 + "%' align='" + valalign + "'>");
                                                        if (edittext != "")
                                                            html.Append(edittext);
                                                        else
                                                            html.Append(cellvalue);
                                                        html.Append("</th>");
                                                    }
                                                }
                                                else
                                                {
                                                    if (fpspreadsample.Rows[rowindex].Cells[c].Visible == true)
                                                    {
                                                        string cellvalue = fpspreadsample.Rows[rowindex].Cells[c].Text;
                                                        int rowcountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].RowSpan);
                                                        int coulmncountformemberinnercool = Convert.ToInt32(fpspreadsample.Rows[rowindex].Cells[c].ColumnSpan);
                                                        // The cell's own row span, or else its column span,
                                                        // is copied into the HTML.
                                                        if (rowcountformemberinnercool > 0)
                                                        {
                                                            html.Append("<th rowspan=" + rowcountformemberinnercool + " width='" + rowheaderwid2 + "%' align='" + valalign + "'>");
                                                            html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                        else if (coulmncountformemberinnercool > 0)
                                                        {
                                                            html.Append("<th  colspan=" + coulmncountformemberinnercool + " width='" + rowheaderwid2 + "%' align='" + valalign + "'>");
                                                            html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                        else
                                                        {
                                                            html.Append("<th width='" + rowheaderwid2 + "%' align='" + valalign + "'>");
                                                            html.Append(cellvalue);
                                                            html.Append("</th>");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Closes the row; tcolappend moves on so the next row takes the
                                // other band colour.
                                html.Append("</tr>");
                                tcolappend++;
                            }
                            // Set unconditionally, so the HTML footer below runs on every pass
                            // whatever the footer choice.
                            isfooter = true;
                            if (isfooter == true)
                            {
                                // Footer setting: groups are separated by '^' and cells by '!'.
                                // 'Prepared By!HOD^Principal' gives two right-aligned tables, one
                                // with 'Prepared By' and 'HOD' and one with 'Principal'.
                                string footersetting = da.GetFunction("Select footer from tbl_print_master_settings where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                                if (footersetting.Trim() != "" && footersetting != "0" && footersetting != null)
                                {
                                    string[] headerInfo6f = footersetting.Split('^');
                                    if (headerInfo6f.GetUpperBound(0) >= 0)
                                    {
                                        for (int strHead6f = 0; strHead6f <= headerInfo6f.GetUpperBound(0); strHead6f++)
                                        {
                                            string[] headerInfo7f = headerInfo6f[strHead6f].Split('!');
                                            html.Append("<table class='bottomright' align='right' style='margin-top: 120px;margin-right: 241px;'><tr><td align='right'>" + string.Join("</td><td align='right'>", headerInfo7f) + "</td></tr></table>");
                                        }
                                    }
                                }
                            }

                            // Marks grid rows 10, 20, 30 and so on with page-break-after. This
                            // changes the GridView's own rows, not the HTML string built here.
                            foreach (GridViewRow rows in fpspreadsample.Rows)
                            {
                                if ((rows.RowIndex % 10) == 0 && rows.RowIndex != 0)
                                {
                                    rows.Attributes["style"] = "page-break-after:always;";
                                }
                            }

                            // Adds a pass when rows remain after the last planned one. Example:
                            // rowcount 3, j 2 and end row 75 with 120 rows make rowcount 4, and
                            // 'Last Page' footers wait for that later pass.
                            if (acturalrowscount < fpspreadsample.Rows.Count)
                            {
                                if (j == rowcount - 1)
                                {
                                    rowcount++;
                                    if (radiofooter.SelectedItem.ToString() == "Last Page")
                                    {
                                        isfooter = false;
                                    }
                                }
                            }
                            else
                            {
                                // All rows are covered, so 'Last Page' footers apply to this pass.
                                if (radiofooter.SelectedItem.ToString() == "Last Page")
                                {
                                    isfooter = true;
                                }
                            }

                            // PDF placement block: header-setting lines, ISO code lines, the table
                            // and the footer signatures, each positioned by the cursor.
                            if (isfooterset == true)
                            {
                                if (headerupadate == true)
                                {
                                    get_pdf_position_height = get_pdf_position_height + 10;
                                    // The header setting uses the same '^' and '!' format as the
                                    // footer.
                                    string leftHeadSettigns = da.GetFunction("Select header from tbl_print_master_settings where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                                    if (leftHeadSettigns != "" && leftHeadSettigns != "0")
                                    {
                                        string[] headerInfo6 = leftHeadSettigns.Split('^');
                                        for (int strHead6 = 0; strHead6 <= headerInfo6.GetUpperBound(0); strHead6++)
                                        {
                                            get_pdf_position_height = get_pdf_position_height + headerspace;
                                            int leftposition = 10;
                                            string[] headerInfo7 = headerInfo6[strHead6].Split('!');
                                            // Splits 1000 units evenly using integer division:
                                            // three cells give 1000 / 4 = 250, placed at x 10, 260
                                            // and 510.
                                            double szspace1 = 1000 / System.Convert.ToInt32(headerInfo7.GetUpperBound(0) + 2);
                                            szspace1 = Math.Round(szspace1, 0);
                                            // A group with a single cell is centred across 800
                                            // units instead.
                                            if (headerInfo7.GetUpperBound(0) == 0)
                                            {
                                                string headervalue = headerInfo7[0].ToString();
                                                PdfTextArea pdfHeader1 = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, 800, 50), ContentAlignment.MiddleCenter, headervalue);
                                                page.Add(pdfHeader1);
                                                html.Append("</div>");
                                                html.Append("<div>");
                                                html.Append(headervalue);
                                                html.Append("</div>");
                                            }
                                            else
                                            {
                                                for (int strHead7 = 0; strHead7 <= headerInfo7.GetUpperBound(0); strHead7++)
                                                {
                                                    if (strHead7 > 0)
                                                    {
                                                        leftposition = leftposition + Convert.ToInt32(szspace1);
                                                    }
                                                    string headervalue = headerInfo7[strHead7].ToString();
                                                    PdfTextArea pdfHeader1 = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, leftposition, get_pdf_position_height, szspace1, 50), ContentAlignment.MiddleCenter, headervalue);
                                                    page.Add(pdfHeader1);
                                                    html.Append("</div>");
                                                    html.Append("<div>");
                                                    html.Append(headervalue);
                                                    html.Append("</div>");
                                                }
                                            }
                                        }
                                        get_pdf_position_height = get_pdf_position_height + headerspace + 10;
                                    }
                                    int isocode = 0;
                                    // ISO code lines are right-aligned near x extraheight2, one
                                    // header step apart. Only groups with a single cell are drawn.
                                    string rightHeadSettigns = da.GetFunction("Select isocode from tbl_print_master_settings where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                                    if (rightHeadSettigns != "" && rightHeadSettigns != "0")
                                    {
                                        string[] headerInfo8 = rightHeadSettigns.Split('^');
                                        for (int strHead8 = 0; strHead8 <= headerInfo8.GetUpperBound(0); strHead8++)
                                        {
                                            string[] headerInfo9 = headerInfo8[strHead8].Split('!');
                                            if (headerInfo9.GetUpperBound(0) == 0)
                                            {
                                                if (strHead8 > 0)
                                                {
                                                    isocode = isocode + headerspace;
                                                }
                                                string headervalue = headerInfo9[0].ToString();
                                                if ((headeriso.Trim() != "") && (headeriso.Trim() != "0") && (headeriso != null))
                                                {
                                                    PdfTextArea pdfHeader2 = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, (extraheight2 + 60), isocode, 150, 50), ContentAlignment.MiddleRight, headervalue);
                                                    page.Add(pdfHeader2);
                                                }
                                                else
                                                {
                                                    PdfTextArea pdfHeader2 = new PdfTextArea(mphead, System.Drawing.Color.Black, new PdfArea(document, extraheight2, isocode, 150, 50), ContentAlignment.MiddleRight, headervalue);
                                                    page.Add(pdfHeader2);
                                                    html.Append("</div>");
                                                    html.Append(" <div style='float:right;margin-top: -220px;'>" + headervalue + "</div>");
                                                }
                                            }
                                        }
                                    }
                                    // The table starts below whichever ends lower, the header
                                    // lines or the ISO lines, plus three header steps.
                                    if (isocode > get_pdf_position_height)
                                    {
                                        get_pdf_position_height = isocode;
                                    }

                                    get_pdf_position_height = get_pdf_position_height + (headerspace * 3);
                                    // The table area is 1670 wide on A3 portrait, 1150 on A3
                                    // landscape and 825 otherwise. With fit-to-paper, or a table
                                    // wider than that, it fills the area from x 10; otherwise it
                                    // is centred.
                                    if (pagesetupsize == "A3")
                                    {
                                        if (portraitlandscape == false)
                                        {
                                            if (tablewidth > 1670 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, get_pdf_position_height, 1670, 251561165));
                                            }
                                            else
                                            {
                                                // Centre offset, computed with integer division
                                                // before rounding: tablewidth 1000 gives (1670 -
                                                // 1000) / 2 = 335.
                                                double leftspace = Math.Round(Convert.ToDouble((1670 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, get_pdf_position_height, tablewidth, 1100));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                        else
                                        {
                                            if (tablewidth > 1150 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, get_pdf_position_height, 1150, 1500));
                                            }
                                            else
                                            {
                                                double leftspace = Math.Round(Convert.ToDouble((1150 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, get_pdf_position_height, tablewidth, 1500));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                    }
                                    else
                                    {
                                        if (tablewidth > 825 || chkfitpaper.Checked == true)
                                        {
                                            pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, get_pdf_position_height, 825, 1000));
                                        }
                                        else
                                        {
                                            double leftspace = Math.Round(Convert.ToDouble((825 - tablewidth) / 2), 0);
                                            tablewidth = 10;
                                            pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, get_pdf_position_height, tablewidth, 1000));
                                        }
                                        page.Add(pdftablepage);
                                    }
                                }
                                else
                                {
                                    // Without a header the table starts at a fixed y: 60 on A3,
                                    // and 75 on other sizes, except that the landscape fill branch
                                    // uses 25.
                                    if (pagesetupsize == "A3")
                                    {
                                        if (portraitlandscape == false)
                                        {
                                            if (tablewidth > 1670 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, 60, 1670, 1100));
                                            }
                                            else
                                            {
                                                double leftspace = Math.Round(Convert.ToDouble((1670 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, 60, tablewidth, 1100));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                        else
                                        {
                                            if (tablewidth > 1150 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, 60, 1150, 1500));
                                            }
                                            else
                                            {
                                                double leftspace = Math.Round(Convert.ToDouble((1150 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, 60, tablewidth, 1500));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                    }
                                    else
                                    {
                                        if (portraitlandscape == false)
                                        {
                                            if (tablewidth > 825 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, 75, 825, 1000));
                                            }
                                            else
                                            {
                                                double leftspace = Math.Round(Convert.ToDouble((825 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, 75, tablewidth, 1000));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                        else
                                        {
                                            if (tablewidth > 825 || chkfitpaper.Checked == true)
                                            {
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, 10, 25, 825, 1000));
                                            }
                                            else
                                            {
                                                double leftspace = Math.Round(Convert.ToDouble((825 - tablewidth) / 2), 0);
                                                pdftablepage = printtbl.CreateTablePage(new PdfArea(document, leftspace, 75, tablewidth, 1000));
                                            }
                                            page.Add(pdftablepage);
                                        }
                                    }
                                }
                                // The height of the placed table sets where the footer begins.
                                double newspacecharheight = pdftablepage.Area.Height;
                                newspacecharheight = Math.Round(newspacecharheight, 0);

                                if (isfooter == true)
                                {
                                    string staffcode1 = "";
                                    string finbatchyear = "";
                                    string degreecode = "";
                                    string semval = "";
                                    string strSec = "";
                                    // Default y for signatures, 30 units below the cursor; the
                                    // footer groups overwrite it.
                                    int space = get_pdf_position_height + 30;
                                    int position = 0;
                                    double size = 0;
                                    int intsize = 50;
                                    int stmpsc = 0;
                                    MemoryStream stream1 = new MemoryStream();
                                    string footersetting = da.GetFunction("Select footer from tbl_print_master_settings where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'");
                                    if (footersetting.Trim() != "" && footersetting != "0" && footersetting != null)
                                    {
                                        string[] headerInfo6f = footersetting.Split('^');
                                        // position, the last argument passed for each signature
                                        // image, is 1200 on A3, 450 for portrait and 1000 for
                                        // landscape on other sizes; both outer branches set the
                                        // same values. A check list with fewer than 11 items
                                        // throws at this index.
                                        if (chkcollege.Items[10].Selected == true)
                                        {
                                            if (headerInfo6f.GetUpperBound(0) > 0)
                                            {
                                                if (pagesetupsize == "A3")
                                                {
                                                    if (portraitlandscape == false)
                                                    {
                                                        position = 1200;
                                                    }
                                                    else
                                                    {
                                                        position = 1200;
                                                    }
                                                }
                                                else
                                                {
                                                    if (portraitlandscape == false)
                                                    {
                                                        position = 450;
                                                    }
                                                    else
                                                    {
                                                        position = 1000;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (pagesetupsize == "A3")
                                                {
                                                    if (portraitlandscape == false)
                                                    {
                                                        position = 1200;
                                                    }
                                                    else
                                                    {
                                                        position = 1200;
                                                    }
                                                }
                                                else
                                                {
                                                    if (portraitlandscape == false)
                                                    {
                                                        position = 450;
                                                    }
                                                    else
                                                    {
                                                        position = 1000;
                                                    }
                                                }
                                            }
                                        }
                                        // The cursor is reset to the table height plus three
                                        // header steps, measured from the top of the page.
                                        int space1 = headerspace * 3;
                                        get_pdf_position_height = Convert.ToInt32(newspacecharheight) + space1;
                                        // One iteration per '^' group of the footer setting.
                                        for (int strHead6 = 0; strHead6 <= headerInfo6f.GetUpperBound(0); strHead6++)
                                        {
                                            string[] headerInfo7f = headerInfo6f[strHead6].Split('!');
                                            if (pagesetupsize == "A3")
                                            {
                                                get_pdf_position_height = get_pdf_position_height + space1;
                                                intsize = 50;
                                                if (portraitlandscape == true)
                                                {
                                                    if (headerInfo7f.GetUpperBound(0) > 1)
                                                    {
                                                        // Cell width for groups of three or more cells: 1200
                                                        // divided by the cell count on A3 landscape, 1600 on
                                                        // A3 portrait and 850 elsewhere, so four cells on A3
                                                        // landscape give 300. Smaller groups use 900, 1300
                                                        // or 600.
                                                        size = 1200 / System.Convert.ToInt32(headerInfo7f.GetUpperBound(0) + 1);
                                                    }
                                                    else
                                                    {
                                                        size = 900;
                                                    }
                                                }
                                                else
                                                {
                                                    if (headerInfo7f.GetUpperBound(0) > 1)
                                                    {
                                                        size = 1600 / System.Convert.ToInt32(headerInfo7f.GetUpperBound(0) + 1);
                                                    }
                                                    else
                                                    {
                                                        size = 1300;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (portraitlandscape == true)
                                                {
                                                    intsize = 50;
                                                }
                                                else
                                                {
                                                    intsize = 25;
                                                }
                                                if (headerInfo7f.GetUpperBound(0) > 1)
                                                {
                                                    size = 850 / System.Convert.ToInt32(headerInfo7f.GetUpperBound(0) + 1);
                                                }
                                                else
                                                {
                                                    size = 600;
                                                }
                                                get_pdf_position_height = get_pdf_position_height + space1;
                                            }
                                            // The first group gets six more steps to leave room
                                            // for signatures. Example on A4 with a header step of
                                            // 10: space1 is 30, the table height 500 puts the
                                            // cursor at 530, then 560, then 740.
                                            if (strHead6 == 0)
                                            {
                                                get_pdf_position_height = get_pdf_position_height + (space1 * 6);
                                            }
                                            size = Math.Round(size, 0);
                                            intsize = System.Convert.ToInt32(size);
                                            // Single-cell group. Off A3, space1 doubles and keeps
                                            // the doubled value for later groups, then the cursor
                                            // moves down two of the new steps: 30 becomes 60 and
                                            // the cursor gains 120.
                                            if (headerInfo7f.GetUpperBound(0) == 0)
                                            {
                                                if (pagesetupsize != "A3")
                                                {
                                                    space1 = space1 + space1;
                                                }
                                                get_pdf_position_height = Convert.ToInt32(get_pdf_position_height) + space1 + space1;
                                                string footertext = headerInfo7f[0].ToString();
                                                if (pagesetupsize != "A3")
                                                {
                                                    if (portraitlandscape == true)
                                                    {
                                                        // stmpsc is the x of the signature image: 400 or 370
                                                        // off A3, 550 or 800 on A3. space, its y, is the
                                                        // current cursor.
                                                        space = get_pdf_position_height;
                                                        stmpsc = 400;
                                                    }
                                                    else
                                                    {
                                                        space = get_pdf_position_height;
                                                        stmpsc = 370;
                                                    }
                                                }
                                                else
                                                {
                                                    space = get_pdf_position_height;
                                                    if (portraitlandscape == true)
                                                    {
                                                        stmpsc = 550;
                                                    }
                                                    else
                                                    {
                                                        stmpsc = 800;
                                                    }
                                                }
                                                Boolean isfooterSign = false;
                                                // With check-list item 10 ticked, words in the
                                                // footer text choose a signature: 'hod' or 'head',
                                                // 'principal', 'correspond' or 'corresponded',
                                                // 'dean', 'coe' and 'class'. Each signature is
                                                // cached as ~/college/<code>.jpeg and drawn at
                                                // stmpsc, space.
                                                if (chkcollege.Items[10].Selected == true)
                                                {
                                                    try
                                                    {
                                                        string[] seperatefooter = footertext.Split(' ');
                                                        for (int wordindex = 0; wordindex <= seperatefooter.GetUpperBound(0); wordindex++)
                                                        {
                                                            string footerval1 = seperatefooter[wordindex].ToString();
                                                            try
                                                            {
                                                                if (footerval1.ToLower().Trim() == "hod" || footerval1.ToLower().Trim() == "head")
                                                                {
                                                                    // degreecode is resolved once from fsalldet, and
                                                                    // later signature words in the same pass reuse it.
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                degreecode = fsarratostrig[1].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                // Looks up the degree code by course name (position
                                                                                // 1) and department name (position 2). The course
                                                                                // name assigned just before is replaced by this
                                                                                // result.
                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                // The section filter is used only by the
                                                                                // class-advisor query.
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        // Head of department for the resolved degree.
                                                                        staffcode1 = da.GetFunction("select staff_code from staffmaster s,Department de,Degree d where de.Head_Of_Dept=s.staff_code and d.Dept_Code=de.Dept_Code and d.Degree_Code=" + degreecode);
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            // The image is built from staffphoto.staffsign only
                                                                            // when the cached file is missing.
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null ", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0 && !File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        // Signatures are stored as 400 by 400 JPEG
                                                                                        // thumbnails.
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                isfooterSign = true;
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // Principal and correspondent share the college's
                                                                // principal_sign, cached as 'principal' plus the
                                                                // college code.
                                                                if (footerval1.ToLower().Trim() == "principal" || footerval1.ToLower().Trim() == "correspond" || footerval1.ToLower().Trim() == "corresponded")
                                                                {
                                                                    staffcode1 = "principal" + Session["collegecode"];
                                                                    if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                    {
                                                                        if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            tmdsprint.Dispose();
                                                                            tmdsprint.Reset();
                                                                            tmdsprint = da.select_method("select principal_sign from collinfo where college_code='" + Session["collegecode"] + "' and principal_sign is not null", hat_print, "Text");
                                                                            if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["principal_sign"];
                                                                                stream1.Write(file, 0, file.Length);
                                                                                if (file.Length > 0)
                                                                                {
                                                                                    System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                    System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                    image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                }
                                                                                stream1.Dispose();
                                                                                stream1.Close();
                                                                            }
                                                                        }
                                                                        if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            isfooterSign = true;
                                                                            PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                            page.Add(signimage, stmpsc, space, position);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // Dean of the department, found through
                                                                // Department.dean_name.
                                                                if (footerval1.ToLower().Trim() == "dean")
                                                                {
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                degreecode = fsarratostrig[1].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        staffcode1 = da.GetFunction("select staff_code from staffmaster s,Department de,Degree d where de.dean_name=s.staff_code and d.Dept_Code=de.Dept_Code and d.Degree_Code=" + degreecode);
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null ", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0 && !File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                isfooterSign = true;
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // Signature from collinfo.coe_signature, cached as
                                                                // 'coe' plus the college code.
                                                                if (footerval1.ToLower().Trim() == "coe")
                                                                {
                                                                    staffcode1 = "coe" + Session["collegecode"];
                                                                    if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                    {
                                                                        if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            tmdsprint.Dispose();
                                                                            tmdsprint.Reset();
                                                                            tmdsprint = da.select_method("select coe_signature from collinfo  where college_code='" + Session["collegecode"] + "' and coe_signature is not null", hat_print, "Text");
                                                                            if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["coe_signature"];
                                                                                stream1.Write(file, 0, file.Length);
                                                                                if (file.Length > 0)
                                                                                {
                                                                                    System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                    System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                    image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                }
                                                                                stream1.Dispose();
                                                                                stream1.Close();
                                                                            }
                                                                        }
                                                                        if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            isfooterSign = true;
                                                                            PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                            page.Add(signimage, stmpsc, space, position);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // Class advisor for the batch, the semester and,
                                                                // when present, the section, taken from the
                                                                // Semester_Schedule row with LastRec=1.
                                                                if (footerval1.ToLower().Trim() == "class")
                                                                {
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        staffcode1 = da.GetFunction("select class_advisor from Semester_Schedule where degree_code=" + degreecode + " and batch_year=" + finbatchyear + " and semester=" + semval + " " + strSec + " and LastRec=1");
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                isfooterSign = true;
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                        // After a signature, the text goes five header steps
                                                        // below it on A4 portrait and one step below on
                                                        // other layouts.
                                                        if (isfooterSign == true)
                                                        {
                                                            if (pagesetupsize == "A4" && portraitlandscape == false)
                                                            {
                                                                get_pdf_position_height = space + (headerspace * 5);
                                                            }
                                                            else
                                                            {
                                                                get_pdf_position_height = space + headerspace;
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                // Footer text is centred across 800 units off A3,
                                                // 1150 on A3 landscape and 1600 on A3 portrait.
                                                if (pagesetupsize != "A3")
                                                {
                                                    PdfTextArea pdfHeader2 = new PdfTextArea(mphead1, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, 800, 50), ContentAlignment.MiddleCenter, footertext);
                                                    page.Add(pdfHeader2);
                                                    html.Append("</div>");
                                                    html.Append("<div>");
                                                    html.Append(footertext);
                                                    html.Append("</div>");
                                                }
                                                else
                                                {
                                                    if (portraitlandscape == true)
                                                    {
                                                        PdfTextArea pdfHeader2 = new PdfTextArea(mphead1, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, 1150, 50), ContentAlignment.MiddleCenter, footertext);
                                                        page.Add(pdfHeader2);
                                                        html.Append("</div>");
                                                        html.Append("<div>");
                                                        html.Append(footertext);
                                                        html.Append("</div>");
                                                    }
                                                    else
                                                    {
                                                        PdfTextArea pdfHeader2 = new PdfTextArea(mphead1, System.Drawing.Color.Black, new PdfArea(document, 0, get_pdf_position_height, 1600, 50), ContentAlignment.MiddleCenter, footertext);
                                                        page.Add(pdfHeader2);
                                                        html.Append("</div>");
                                                        html.Append("<div>");
                                                        html.Append(footertext);
                                                        html.Append("</div>");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Multi-cell group: cells are laid out left to
                                                // right, and each cell's text and signature share
                                                // the same x.
                                                for (int strHead7 = 0; strHead7 <= headerInfo7f.GetUpperBound(0); strHead7++)
                                                {
                                                    if (strHead7 > 0)
                                                    {
                                                        // x grows by the cell width: three cells off A3, at
                                                        // 283 each, give x 25, 308 and 591.
                                                        intsize = intsize + System.Convert.ToInt32(size);
                                                        stmpsc = intsize;
                                                    }
                                                    else
                                                    {
                                                        // When signatures may be drawn, they go 10 units
                                                        // below the cursor, and the text moves down 55 (A3),
                                                        // 45 (other sizes, landscape) or 60 (other sizes,
                                                        // portrait) to sit under them.
                                                        intsize = 25;
                                                        stmpsc = intsize;
                                                        if (pagesetupsize == "A3")
                                                        {
                                                            if (chkcollege.Items[10].Selected == true)
                                                            {
                                                                space = get_pdf_position_height + 10;
                                                                get_pdf_position_height = get_pdf_position_height + 55;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (chkcollege.Items[10].Selected == true)
                                                            {
                                                                if (portraitlandscape == true)
                                                                {
                                                                    space = get_pdf_position_height + 10;
                                                                    get_pdf_position_height = get_pdf_position_height + 45;
                                                                }
                                                                else
                                                                {
                                                                    space = get_pdf_position_height + 10;
                                                                    get_pdf_position_height = get_pdf_position_height + 60;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    string headervalue = headerInfo7f[strHead7].ToString();
                                                    string[] seperatefooter = headervalue.Split(' ');
                                                    try
                                                    {
                                                        // Same signature words and lookups as for
                                                        // single-cell groups, but drawn at this cell's x.
                                                        if (chkcollege.Items[10].Selected == true)
                                                        {
                                                            for (int wordindex = 0; wordindex <= seperatefooter.GetUpperBound(0); wordindex++)
                                                            {
                                                                string footerval1 = seperatefooter[wordindex].ToString();
                                                                if (footerval1.ToLower().Trim() == "hod" || footerval1.ToLower().Trim() == "head")
                                                                {
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                degreecode = fsarratostrig[1].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        staffcode1 = da.GetFunction("select staff_code from staffmaster s,Department de,Degree d where de.Head_Of_Dept=s.staff_code and d.Dept_Code=de.Dept_Code and d.Degree_Code=" + degreecode);
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null ", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0 && !File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                if (footerval1.ToLower().Trim() == "principal" || footerval1.ToLower().Trim() == "correspond" || footerval1.ToLower().Trim() == "corresponded")
                                                                {
                                                                    staffcode1 = "principal" + Session["collegecode"];
                                                                    if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                    {
                                                                        if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            tmdsprint.Dispose();
                                                                            tmdsprint.Reset();
                                                                            tmdsprint = da.select_method("select principal_sign from collinfo where college_code='" + Session["collegecode"] + "' and principal_sign is not null", hat_print, "Text");
                                                                            if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["principal_sign"];
                                                                                stream1.Write(file, 0, file.Length);
                                                                                if (file.Length > 0)
                                                                                {
                                                                                    System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                    System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                    image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                }
                                                                                stream1.Dispose();
                                                                                stream1.Close();
                                                                            }
                                                                        }
                                                                        if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                            page.Add(signimage, stmpsc, space, position);
                                                                        }
                                                                    }
                                                                }
                                                                if (footerval1.ToLower().Trim() == "dean")
                                                                {
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                degreecode = fsarratostrig[1].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        staffcode1 = da.GetFunction("select staff_code from staffmaster s,Department de,Degree d where de.dean_name=s.staff_code and d.Dept_Code=de.Dept_Code and d.Degree_Code=" + degreecode);
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null ", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0 && !File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                if (footerval1.ToLower().Trim() == "coe")
                                                                {
                                                                    staffcode1 = "coe" + Session["collegecode"];
                                                                    if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                    {
                                                                        if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            tmdsprint.Dispose();
                                                                            tmdsprint.Reset();
                                                                            tmdsprint = da.select_method("select coe_signature from collinfo  where college_code='" + Session["collegecode"] + "' and coe_signature is not null", hat_print, "Text");
                                                                            if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["coe_signature"];
                                                                                stream1.Write(file, 0, file.Length);
                                                                                if (file.Length > 0)
                                                                                {
                                                                                    System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                    System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                    image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                }
                                                                                stream1.Dispose();
                                                                                stream1.Close();
                                                                            }
                                                                        }
                                                                        if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                        {
                                                                            PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                            page.Add(signimage, stmpsc, space, position);
                                                                        }
                                                                    }
                                                                }
                                                                if (footerval1.ToLower().Trim() == "class")
                                                                {
                                                                    if (degreecode.Trim() == "" || degreecode == null || degreecode == "0")
                                                                    {
                                                                        if (fsalldet != null && fsalldet.Trim() != "")
                                                                        {
                                                                            string[] fsarratostrig = fsalldet.Split(',');
                                                                            if (fsarratostrig.GetUpperBound(0) >= 3)
                                                                            {
                                                                                finbatchyear = fsarratostrig[0].ToString();
                                                                                semval = fsarratostrig[3].ToString();

                                                                                degreecode = da.GetFunction("select d.Degree_Code from Degree d,Department de,course  c where d.Dept_Code=de.Dept_Code and d.Course_Id=c.Course_Id and d.college_code=de.college_code and c.college_code=de.college_code and c.Course_Name='" + fsarratostrig[1].ToString() + "' and de.Dept_Name='" + fsarratostrig[2].ToString() + "'");
                                                                            }
                                                                            if (fsarratostrig.GetUpperBound(0) >= 4)
                                                                            {
                                                                                strSec = " and Sections='" + fsarratostrig[4].ToString() + "'";
                                                                            }
                                                                            else
                                                                            {
                                                                                strSec = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (degreecode.Trim() != "" && degreecode != null && degreecode != "0")
                                                                    {
                                                                        staffcode1 = da.GetFunction("select class_advisor from Semester_Schedule where degree_code=" + degreecode + " and batch_year=" + finbatchyear + " and semester=" + semval + " " + strSec + " and LastRec=1");
                                                                        if (staffcode1.Trim() != "" && staffcode1 != null && staffcode1 != "0")
                                                                        {
                                                                            if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                tmdsprint.Dispose();
                                                                                tmdsprint.Reset();
                                                                                tmdsprint = da.select_method("select staffsign from staffphoto where staff_code='" + staffcode1 + "' and staffsign is not null", hat_print, "Text");
                                                                                if (tmdsprint.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    byte[] file = (byte[])tmdsprint.Tables[0].Rows[0]["staffsign"];
                                                                                    stream1.Write(file, 0, file.Length);
                                                                                    if (file.Length > 0)
                                                                                    {
                                                                                        System.Drawing.Image img2 = System.Drawing.Image.FromStream(stream1, true, true);
                                                                                        System.Drawing.Image image2 = img2.GetThumbnailImage(400, 400, null, IntPtr.Zero);
                                                                                        image2.Save(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                                                                                    }
                                                                                    stream1.Dispose();
                                                                                    stream1.Close();
                                                                                }
                                                                            }
                                                                            if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg")))
                                                                            {
                                                                                PdfImage signimage = document.NewImage(System.Web.HttpContext.Current.Server.MapPath(@"~/college/" + staffcode1 + ".jpeg"));
                                                                                page.Add(signimage, stmpsc, space, position);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    PdfTextArea pdfHeader2;
                                                    // Only the first cell of a group is written to the
                                                    // HTML. The PDF text areas are 300 units wide and
                                                    // left-aligned at the cell's x.
                                                    if (strHead7 == 0)
                                                    {
                                                        pdfHeader2 = new PdfTextArea(mphead1, System.Drawing.Color.Black, new PdfArea(document, intsize, get_pdf_position_height, 300, 50), ContentAlignment.MiddleLeft, headervalue);

                                                        html.Append("<table>");
                                                        html.Append("<tr>");
                                                        html.Append("<td>");
                                                        html.Append(headervalue);
                                                        html.Append("</td>");
                                                        html.Append("</tr>");
                                                        html.Append("<table>");
                                                    }
                                                    else
                                                    {
                                                        pdfHeader2 = new PdfTextArea(mphead1, System.Drawing.Color.Black, new PdfArea(document, intsize, get_pdf_position_height, 300, 50), ContentAlignment.MiddleLeft, headervalue);

                                                    }
                                                    page.Add(pdfHeader2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without the placement block, the counter is pushed past
                                // rowcount, so this pass is the last one; the HTML above already
                                // holds every grid row.
                                j = rowcount + rowcount;
                            }

                            // With 'First Page', the header is drawn once and later passes skip
                            // it.
                            if (radioheader.SelectedItem.ToString() == "First Page")
                            {
                                headerupadate = false;
                            }
                            // Writes the finished page into the document.
                            page.SaveToDocument();
                        }
                        else
                        {
                            // The start row lies beyond the grid, so the loop stops.
                            j = rowcount;
                        }
                    }

                }
                // Application root path, used to build the .xls file name.
                string path1 = System.Web.HttpContext.Current.Server.MapPath("~");

                StringBuilder div = new StringBuilder();
                // Uses the selected Value here, whereas the orientation earlier came from the item
                // Text.
                if (ddlorientation.SelectedItem.Value == "Landscape")
                {
                    div.Append("<div class='landscape' style=page-break-after:always;>");
                    // The trailing '<tr></tr></table></div>' closes the last table opened in html.
                    div.Append("<div class='landscape' height:auto; style=page-break-after:always;>" + html.ToString() + "<tr></tr></table></div><br/>");
                    div.Append("</div>");
                }
                else
                {
                    div.Append("<div style='padding-left: 5px; height:auto; width: auto;'>");
                    div.Append("<div  style=' width: auto; height:auto;padding-top:5px; border:1px solid;text-align:right;'>" + html.ToString() + "<tr></tr></table></div><br/>");
                    div.Append("</div>");
                }
                div.Append("</div>");

                // Appended to the content div, which was emptied at the start of the request.
                contentDiv.InnerHtml += div.ToString();

                // The .xls export sends the HTML as an attachment instead of showing it on the
                // page.
                if (settingExcel == true)
                {
                    System.Web.HttpContext.Current.Server.MapPath("~");
                    string printdate = DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_tt");
                    // The name is the first part of Session["Degree"], then '_' and the current
                    // time in dd_MM_yyyy_HH_mm_ss_tt form.
                    string reportname = report.ToString().Trim() + '_' + printdate.Trim();
                    path1 = path1.Replace("\\", "/");
                    string reportpath = path1 + "/Report/";
                    string reportfile = reportname + ".xls";
                    Response.AppendHeader("content-disposition", "attachment;filename=" + reportpath + reportfile);
                    Response.Charset = "";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.ContentType = "application/vnd.ms-excel";
                    this.EnableViewState = false;
                    Response.Write(contentDiv.InnerHtml);
                    // Response.End raises ThreadAbortException, so the lines after it do not run
                    // on this path: the outer catch releases the lock and no settings are saved.
                    Response.End();

                }

                contentDiv.Visible = true;

                // Asks the browser to run PrintDiv once the page has loaded.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "InvokeButton", "PrintDiv();", true);
                string sqlupdate_print = "";

                // Inserts or updates this page and user's settings. isColor is stored as the
                // bool's text, 'True' or 'False', and quotes in Names are doubled.
                sqlupdate_print = "if exists(Select * from tbl_print_master_settings where  page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "')" + " update tbl_print_master_settings set page_settings='" + pagepaddingval + "',college_details='" + printheadersetting + "',print_fields='" + Names.Replace("'", "''") + "',isColor='" + chkcolour.Checked + "' where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'" + " else insert into tbl_print_master_settings (Page_Name,college_details,page_settings,print_fields,usercode,isColor) values ('" + Session["Pagename"] + "','" + printheadersetting + "','" + pagepaddingval + "','" + Names.Replace("'", "''") + "', '" + Convert.ToString(Session["user_code"]) + "','" + chkcolour.Checked + "')";
                da.insert_method(sqlupdate_print, hat_print, "Text");
                string headersetings = radioheader.SelectedItem.Value.ToString();
                string footersetings = radiofooter.SelectedItem.ToString();
                // header_level stores the header radio value; footer_level stores the footer item
                // text.
                string printuypdate = "update tbl_print_master_settings set header_level='" + headersetings + "',footer_level='" + footersetings + "' where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "' ";
                da.update_method_wo_parameter(printuypdate, "Text");

                // Stores the typed rows per page, which the next print reads before the text box.
                if (txtnofrow.Text != "0" && txtnofrow.Text != "" && txtnofrow.Text != null)
                {
                    string setnou = "update tbl_print_master_settings set with_out_header_no_row_pages='" + txtnofrow.Text.Replace("'", "''") + "' where page_name='" + Session["Pagename"].ToString() + "' and usercode='" + Convert.ToString(Session["user_code"]) + "'";
                    da.update_method_wo_parameter(setnou, "Text");
                }

                // Releases the lock on the success path.
                string prt_updt = "update TextValTable set TextVal='0' where TextCriteria='prtlk'";
                da.update_method_wo_parameter(prt_updt, "text");
            }
            else
            {
                // No fields were chosen; the lock taken above is released here.
                errmsg.Visible = true;
                errmsg.Text = "Please Select  Fields for Print";
                da.update_method_wo_parameter("update TextValTable set TextVal='0' where TextCriteria='prtlk'", "text");
            }
        }
        catch (Exception ex)
        {
            // Any failure shows its message. The lock is released inside its own try, so a second
            // error is absorbed by the empty catch.
            errmsg.Visible = true;
            errmsg.Text = ex.Message;
            try
            {
                da.update_method_wo_parameter("update TextValTable set TextVal='0' where TextCriteria='prtlk'", "text");
            }
            catch
            {
            }
        }
    }
}
