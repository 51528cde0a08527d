/*
 * Builds a print-settings panel for a GridView and keeps each page's and user's choices in one
 * tbl_print_master_settings row. loadspreaddetails must run first. It reads the grid's header rows
 * into a tree of column headings with checkboxes, then fills the tree, the college-detail list,
 * the header and footer levels, fonts and page options from that row. It also stores "Pagename",
 * "user_code", "Degree" and "grid" in session, and the later postback handlers read those keys.
 * Other handlers write single columns back through SavePrintSetting, or store a delimited header,
 * footer or ISO code string. Others upload a header image, or delete the saved rows and reload the
 * panel.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Web.Profile;
using System.Linq;

public partial class Usercontrols_NewPrintMaster : System.Web.UI.UserControl
{
    /// <summary>
    /// The current top-level and second-level tree nodes while loadspreaddetails builds the tree.
    /// They are reset to null at the start of each build.
    /// </summary>
    TreeNode node = null;
    TreeNode childnode = null;
    /// <summary>
    /// The grid whose header rows become the tree. loadspreaddetails replaces this empty instance
    /// with the grid passed in.
    /// </summary>
    public GridView fpspreadsample = new GridView();

    bool setsetting = false;
    bool settingExcel = false;
    # region "connection"
    /// <summary>
    /// Data-access helper used for every query and update in this control.
    /// </summary>
    DAccess2 da = new DAccess2();
    string collegecode;
    /// <summary>
    /// Holds the settings lookup in btnok_Click, whose row count decides between an update and an
    /// insert.
    /// </summary>
    DataSet ds = new DataSet();
    #endregion

    /// <summary>
    /// Header row count copied from session on first load and again in loadspreaddetails.
    /// Convert.ToInt16 turns a null session value into 0.
    /// </summary>
    int column_header_row_count_orgi;
    string usercode;
    /// <summary>
    /// Static, so one table is shared by every instance and request. It is passed as the parameter
    /// table to queries whose values are already inlined, and nothing here adds to it.
    /// </summary>
    static Hashtable hat_print = new Hashtable();

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
    /// O'Neil becomes O''Neil. Convert.ToString turns null into an empty string.
    /// </summary>
    private static string SqlText(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Without a college code in session the user is sent to the start page. Response.Redirect ends
    /// the response, so the session reads below do not run.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["collegecode"] == null)
        {
            Response.Redirect("~/Default.aspx");
        }
        errmsg.Visible = false;
        // "usercode" is a different session key from "user_code", which loadspreaddetails sets.
        // This field is matched against the username column of tbl_print.
        usercode = Session["usercode"].ToString();
        collegecode = Session["collegecode"].ToString();
        // Control defaults are set only on the first request, so later postbacks keep the user's
        // edits.
        if (!IsPostBack)
        {
            // The guard skips a missing or empty value, which Convert.ToInt16 would reject.
            if (Session["column_header_row_count"] != null && Session["column_header_row_count"].ToString() != "")
                column_header_row_count_orgi = Convert.ToInt16(Session["column_header_row_count"]);
            FpFooter.Enabled = false;

            chkSetCommPrint.Checked = false;
            btnok.Enabled = false;
            // Every click on the tree runs the page's OnCheckBoxCheckChanged script in the
            // browser.
            treeview_spreadfields.Attributes.Add("onclick", "OnCheckBoxCheckChanged(event)");
            FpFooter.Height = 100;
            FpFooter.Width = 600;
            setstyle();
        }
    }
    /// <summary>
    /// Filters on group_code when the session group code is set and is not "0" or "-1", otherwise
    /// on user_code. For example, group "5" gives " group_code='5'". maindiv is shown whatever
    /// value the query returns. Any exception, such as a missing session key, is swallowed, and
    /// maindiv keeps its current visibility.
    /// </summary>
    public void setstyle()
    {
        try
        {
            string groupCodeSettings = "";
            if (Session["group_code"].ToString().Trim() != "" && Session["group_code"].ToString().Trim() != "0" && Session["group_code"].ToString().Trim() != "-1")
            {
                groupCodeSettings = " group_code='" + SqlText(Session["group_code"].ToString().Trim()) + "'";
            }
            else
            {
                groupCodeSettings = " usercode='" + SqlText(Session["user_code"].ToString().Trim()) + "'";
            }

            string Sett = da.GetFunction("select value  from Master_Settings where settings ='Print Edit Option' and " + groupCodeSettings + " ");
            maindiv.Visible = (true);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Lays out the editing grid for the chosen type. All three branches build the same grid:
    /// txtcolumn template columns named Column0, Column1 and so on, bound to txtrow empty rows. For
    /// example, 3 and 2 give a 3 by 2 grid. Convert.ToInt32 throws on non-numeric text.
    /// </summary>
    protected void ddladd_SelectedIndexChanged(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        // As in btnok_Click, both counts must be given before the grid is laid out.
        if (txtcolumn.Text.Trim() == "" || txtrow.Text.Trim() == "")
        {
            errmsg.Visible = true;
            errmsg.Text = "Please Enter Value";
            return;
        }
        // The grid and OK button are enabled before the type is checked, so an unmatched selection
        // enables them without rebuilding the grid.
        FpFooter.Enabled = true;
        btnok.Enabled = true;
        if (ddladd.SelectedItem.ToString() == "Header")
        {
            FpFooter.Columns.Clear();
            // The table has no columns. Its empty rows only make DataBind produce that many grid
            // rows for the templates to fill.
            DataTable dtDynamicColumn = new DataTable();
            int count = Convert.ToInt32(txtcolumn.Text.Trim());
            int rowCount = Convert.ToInt32(txtrow.Text.Trim());
            for (int i = 0; i < count; i++)
            {
                TemplateField tfield = new TemplateField();
                tfield.HeaderText = "Column" + i.ToString();
                tfield.ItemTemplate = new GridViewTemplate("Column" + i.ToString(), i.ToString());
                FpFooter.Columns.Add(tfield);
            }

            for (int i = 0; i < rowCount; i++)
                dtDynamicColumn.Rows.Add();
            FpFooter.DataSource = dtDynamicColumn;
            FpFooter.DataBind();
        }
        else if (ddladd.SelectedItem.ToString() == "Footer")
        {
            FpFooter.Columns.Clear();
            DataTable dtDynamicColumn = new DataTable();
            int count = Convert.ToInt32(txtcolumn.Text.Trim());
            int rowCount = Convert.ToInt32(txtrow.Text.Trim());

            for (int i = 0; i < count; i++)
            {
                TemplateField tfield = new TemplateField();
                tfield.HeaderText = "Column" + i.ToString();
                tfield.ItemTemplate = new GridViewTemplate("Column" + i.ToString(), i.ToString());
                FpFooter.Columns.Add(tfield);
            }

            for (int i = 0; i < rowCount; i++)
                dtDynamicColumn.Rows.Add();
            FpFooter.DataSource = dtDynamicColumn;
            FpFooter.DataBind();

        }
        else if (ddladd.SelectedItem.ToString() == "ISO Code")
        {
            FpFooter.Columns.Clear();
            DataTable dtDynamicColumn = new DataTable();
            int count = Convert.ToInt32(txtcolumn.Text.Trim());
            int rowCount = Convert.ToInt32(txtrow.Text.Trim());

            for (int i = 0; i < count; i++)
            {
                TemplateField tfield = new TemplateField();
                tfield.HeaderText = "Column" + i.ToString();
                tfield.ItemTemplate = new GridViewTemplate("Column" + i.ToString(), i.ToString());
                FpFooter.Columns.Add(tfield);
            }

            for (int i = 0; i < rowCount; i++)
                dtDynamicColumn.Rows.Add();
            FpFooter.DataSource = dtDynamicColumn;
            FpFooter.DataBind();
        }
    }

    /// <summary>
    /// Joins the posted grid text boxes into one string and saves it to the header, Footer or
    /// ISOCODE column of this page and user's settings row.
    /// </summary>
    protected void btnok_Click(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        string headerFooter = "";
        // Both counts must be non-empty and not "0". Unlike ddladd_SelectedIndexChanged, the
        // emptiness test here is on the untrimmed text.
        if (txtcolumn.Text != "" && txtrow.Text != "" && txtcolumn.Text.Trim() != "0" && txtrow.Text.Trim() != "0")
        {
            // Every posted field whose key contains "txtDynamic" is read. The boxes are posted row
            // by row, so each header cell count of them makes one row of the grid.
            List<string> textBoxesValue = Request.Form.AllKeys.Where(k => k.Contains("txtDynamic")).ToList();
            // Each row starts with its first value, joined to the previous row by "^", and later
            // cells follow after "!". For example, with 2 header cells and posted values a, b, c,
            // d, i%2 gives 0,1,0,1 and the result is "a!b^c!d".
            for (int i = 0; i < textBoxesValue.Count; i++)
            {
                string textBoxValue = Request.Form[textBoxesValue[i]];
                int index = i % FpFooter.HeaderRow.Cells.Count;
                if (index == 0 && headerFooter != "")
                    headerFooter += "^";
                if (index == 0)
                    headerFooter += textBoxValue;
                else
                    headerFooter += "!" + textBoxValue;
            }

            // The existing row for the page and user is looked up first. Its row count picks an
            // update of one column or an insert of a new row.
            string addType = ddladd.SelectedItem.ToString();
            ds.Dispose();
            ds.Reset();
            string selectQ = "Select * from tbl_print_master_settings where  page_name='" + SqlText(Session["Pagename"].ToString()) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
            ds = da.select_method(selectQ, hat_print, "Text");
            // An insert sets only the page name, the chosen column and the user code, so other
            // settings start empty.
            if (addType == "Header")
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string headerUpdate = "update tbl_print_master_settings set header='" + SqlText(headerFooter) + "' where page_name='" + SqlText(Session["Pagename"].ToString()) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
                    da.update_method_wo_parameter(headerUpdate, "Text");
                }
                else
                {
                    string headerInsert = "insert into tbl_print_master_settings (Page_Name,header,usercode) values ('" + SqlText(Session["Pagename"]) + "','" + SqlText(headerFooter) + "','" + SqlText(Session["user_code"]) + "')";
                    da.insert_method(headerInsert, hat_print, "Text");
                }
            }
            else if (addType == "Footer")
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string footerUpdate = "update tbl_print_master_settings set Footer='" + SqlText(headerFooter) + "' where page_name='" + SqlText(Session["Pagename"].ToString()) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
                    da.update_method_wo_parameter(footerUpdate, "Text");
                }
                else
                {
                    string footerInsert = "insert into tbl_print_master_settings (Page_Name,Footer,usercode) values ('" + SqlText(Session["Pagename"]) + "','" + SqlText(headerFooter) + "', '" + SqlText(Session["user_code"]) + "')";
                    da.insert_method(footerInsert, hat_print, "Text");
                }

            }
            else if (addType == "ISO Code")
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string isoCodeUpdate = "update tbl_print_master_settings set ISOCODE='" + SqlText(headerFooter) + "' where page_name='" + SqlText(Session["Pagename"].ToString()) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
                    da.update_method_wo_parameter(isoCodeUpdate, "Text");
                }
                else
                {
                    string isoCodeInsert = "insert into tbl_print_master_settings (Page_Name,ISOCODE,usercode) values ('" + SqlText(Session["Pagename"]) + "','" + SqlText(headerFooter) + "' ,'" + SqlText(Session["user_code"]) + "')";
                    da.insert_method(isoCodeInsert, hat_print, "Text");
                }
            }
            // The grid and OK button stay locked until ddladd_SelectedIndexChanged lays the grid
            // out again.
            FpFooter.Enabled = false;
            btnok.Enabled = false;
        }
        else
        {
            errmsg.Visible = (true);
            errmsg.Text = "Please Enter Value";
        }
    }

    /// <summary>
    /// Sets TextVal to '0' in the TextValTable row whose criteria is 'prtlk', then hides the
    /// settings panel.
    /// </summary>
    protected void btnclose_Click(object sender, EventArgs e)
    {
        string updateq = "update TextValTable set TextVal='0' where TextCriteria='prtlk'";
        da.update_method_wo_parameter(updateq, "text");
        pnlforlistbox.Visible = false;
    }
    /// <summary>
    /// Entry point for a page: it builds the heading tree from FpSpread and loads every saved
    /// setting for pagename. When print is 0 the panel is shown for editing. Otherwise it stays
    /// hidden and btnprint_Click runs at the end. A null or empty userCode leaves
    /// Session["user_code"] as "", so all later lookups match usercode=''.
    /// </summary>
    public void loadspreaddetails(GridView FpSpread, string pagename, string degreedetails, byte print = 0, string userCode = null)
    {
        setstyle();
        chkcolour.Checked = (true);
        column_header_row_count_orgi = Convert.ToInt16(Session["column_header_row_count"]);
        errmsg.Visible = (false);
        pnlforlistbox.Visible = print == 0;
        string settingcolor = da.GetFunction("select isColor from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'");

        Session["Degree"] = degreedetails;
        Session["Pagename"] = pagename;
        FpFooter.Enabled = false;
        btnok.Enabled = false;
        treeview_spreadfields.Nodes.Clear();
        fpspreadsample = FpSpread;
        Chk_sel.Checked = false;

        Session["user_code"] = "";
        if (!string.IsNullOrEmpty(userCode))
        {
            Session["user_code"] = userCode;
        }

        int columncount, total_columncount_order;
        int maincolumnspan;
        int maincolumnrowspan, columnrowspan, maincolumnrowspan1;
        int subcolumncolumnrowspan;
        string maincolumnname, parentnodevaluse;
        string[] columnnamespilt;
        string columnname;
        int subcolumnspan;
        string subcolumnnamemain, subcolumnnamemain1;
        string subcolumnname2;
        int subcolumnspan2;
        TreeNode settingnode;
        bool settingflag;

        columncount = fpspreadsample.Columns.Count;
        // columncount ends as the cell count of the first grid row, and the Columns.Count value is
        // replaced. The grid needs at least one row, or Rows[0] throws.
        total_columncount_order = columncount = fpspreadsample.Rows[0].Cells.Count;

        // The first cell's RowSpan is taken as the number of header rows to scan, for example 3
        // means rows 0 to 2. An unset RowSpan is 0, and then no lower rows are read.
        maincolumnrowspan = fpspreadsample.Rows[0].Cells[0].RowSpan;

        maincolumnspan = 0;
        maincolumnrowspan1 = 0;
        columnrowspan = 0;
        maincolumnname = "";
        parentnodevaluse = "";
        node = null;
        childnode = null;
        settingflag = false;

        // Walks the top header row. Each visible, non-blank cell becomes a top-level node whose
        // value is its column index.
        for (int i = 0; i < columncount; i++)
        {
            if (fpspreadsample.Rows[0].Cells[i].Visible == true)
            {
                maincolumnspan = 0;
                // Cells that are empty or hold only "&nbsp;" do not become tree nodes.
                if (fpspreadsample.Rows[0].Cells[i].Text != "" && fpspreadsample.Rows[0].Cells[i].Text != "&nbsp;")
                {
                    // An unset ColumnSpan is 0, so the loop below runs no times and the node gets
                    // no children.
                    maincolumnspan = Convert.ToInt32(fpspreadsample.Rows[0].Cells[i].ColumnSpan);
                    maincolumnrowspan1 = Convert.ToInt32(fpspreadsample.Rows[0].Cells[i].RowSpan);
                    maincolumnname = fpspreadsample.Rows[0].Cells[i].Text.ToString();

                    // A heading such as "Mark&Grade" is shown as "Mark and Grade". A heading
                    // without "&" is kept as it is.
                    columnnamespilt = maincolumnname.Split('&');
                    if (columnnamespilt.GetUpperBound(0) > 0)
                    {
                        columnname = "";
                        for (int j = 0; j <= columnnamespilt.GetUpperBound(0); j++)
                        {

                            if (columnname == "")
                            {
                                columnname = columnnamespilt[j].ToString();
                            }
                            else
                            {
                                columnname = columnname + " and " + columnnamespilt[j].ToString();
                            }

                        }
                        maincolumnname = columnname;
                    }
                    parentnodevaluse = i.ToString();
                    node = new TreeNode(maincolumnname, parentnodevaluse);
                    // Lower rows are scanned only when the top cell spans fewer rows than the
                    // header. For example, "Marks" with ColumnSpan 3 and RowSpan 1 in a 2-row
                    // header has its three row-1 cells added as children.
                    for (int j = i; j <= i + maincolumnspan - 1; j++)
                    {
                        if (j < columncount && maincolumnrowspan > maincolumnrowspan1)
                        {
                            // Going down column j, the first visible non-blank cell becomes a
                            // child. The break stops the scan there, so each column gives at most
                            // one child.
                            for (int j1 = 1; j1 < maincolumnrowspan; j1++)
                            {
                                if (fpspreadsample.Rows[j1].Cells[j].Visible == true && fpspreadsample.Rows[j1].Cells[j].Text != "" && fpspreadsample.Rows[j1].Cells[j].Text != "&nbsp;")
                                {
                                    subcolumnnamemain = fpspreadsample.Rows[j1].Cells[j].Text.ToString();
                                    subcolumnnamemain1 = j.ToString();
                                    subcolumnspan = Convert.ToInt32(fpspreadsample.Rows[j1].Cells[j].ColumnSpan);
                                    subcolumncolumnrowspan = Convert.ToInt32(fpspreadsample.Rows[j1].Cells[j].RowSpan);

                                    childnode = new TreeNode(subcolumnnamemain, subcolumnnamemain1);
                                    childnode.ShowCheckBox = true;
                                    node.ChildNodes.Add(childnode);
                                    settingflag = false;

                                    // Inside the child's column span, each visible non-blank cell
                                    // in the rows below the child becomes a grandchild of that
                                    // child.
                                    for (int k1 = j; k1 <= j + subcolumnspan - 1; k1++)
                                    {
                                        if (subcolumnspan >= 1)
                                        {
                                            for (int j2 = j1 + 1; j2 < maincolumnrowspan; j2++)
                                            {
                                                if (fpspreadsample.Rows[j2].Cells[k1].Visible == true && fpspreadsample.Rows[j2].Cells[k1].Text != "" && fpspreadsample.Rows[j2].Cells[k1].Text != "&nbsp;")
                                                {


                                                    subcolumnname2 = fpspreadsample.Rows[j2].Cells[k1].Text.ToString();
                                                    subcolumnnamemain1 = k1.ToString();
                                                    subcolumnspan2 = Convert.ToInt32(fpspreadsample.Rows[j2].Cells[k1].ColumnSpan);
                                                    subcolumncolumnrowspan = Convert.ToInt32(fpspreadsample.Rows[j2].Cells[k1].RowSpan);

                                                    settingnode = new TreeNode(subcolumnname2, subcolumnnamemain1);
                                                    settingnode.ShowCheckBox = true;

                                                    childnode.ChildNodes.Add(settingnode);
                                                    // Jumps past the columns the grandchild spans, less
                                                    // the one the loop's own k1++ adds.
                                                    k1 = k1 + Math.Max(subcolumnspan2, 1) - 1;
                                                }
                                            }
                                            settingflag = true;
                                        }
                                    }
                                    // The rows below this sub-header and the columns it spans
                                    // hold its own sub-headers, not more of the parent's.
                                    j = j + Math.Max(subcolumnspan, 1) - 1;
                                    break;
                                }

                            }

                        }
                    }
                    node.ShowCheckBox = true;
                    treeview_spreadfields.Nodes.Add(node);

                }

                // Moves past the columns the top cell spans. For example, ColumnSpan 3 at i=2 sets
                // i to 4, and the loop's i++ resumes at column 5.
                if (maincolumnspan > 1)
                {
                    i = i + maincolumnspan - 1;
                }

            }
        }

        // print_fields holds '#'-separated entries. "Parent" checks a top node, "Parent^Child"
        // checks a child, and "Parent^Child@Grandchild" checks a grandchild.
        string printsql = da.GetFunction("select print_fields from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'");
        string[] nodevalue;
        nodevalue = printsql.Split('#');
        Chk_sel.Checked = false;
        if (nodevalue.Length > 0)
        {
            // chkuncheck counts the top nodes and chkselect counts each time a top node is
            // checked. Equal counts tick the select-all box, for example 3 nodes and 3 checks.
            int chkselect = 0; int chkuncheck = 0;
            for (int i = 0; i < treeview_spreadfields.Nodes.Count; i++)
            {
                // The child counters restart for each top node but build up across all saved
                // entries for it.
                chkuncheck++; int chengecountnodecount = 0; int chengesetcountcount = 0;
                for (int j = 0; j < nodevalue.Length; j++)
                {
                    string savedfield = Convert.ToString(nodevalue[j]);
                    if (savedfield == treeview_spreadfields.Nodes[i].Text)
                    {
                        treeview_spreadfields.Nodes[i].Checked = true;
                        chkselect++;
                    }
                    else if (savedfield.Contains("^"))
                    {
                        // Only entries whose part before "^" matches this top node's text are
                        // applied to its children.
                        if (savedfield.Split('^')[0] == treeview_spreadfields.Nodes[i].Text)
                        {
                            int subnodecoutint = 0;
                            Int32.TryParse(Convert.ToString(treeview_spreadfields.Nodes[i].ChildNodes.Count), out subnodecoutint);
                            for (int subnodecheck = 0; subnodecheck < treeview_spreadfields.Nodes[i].ChildNodes.Count; subnodecheck++)
                            {
                                // The "@" form compares Child from "Parent^Child" with the child's
                                // text, and the text after "@" with each grandchild's text.
                                if (savedfield.Contains("@"))
                                {
                                    string chengechildvalue = savedfield.Split('@')[0];
                                    if (chengechildvalue.Split('^')[1] == treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].Text)
                                    {
                                        int chengesetchildint = 0;
                                        Int32.TryParse(Convert.ToString(treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].ChildNodes.Count), out chengesetchildint);

                                        for (int chengechildcheck = 0; chengechildcheck < treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].ChildNodes.Count; chengechildcheck++)
                                        {
                                            if (savedfield.Split('@')[1] == treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].ChildNodes[chengechildcheck].Text)
                                            {
                                                treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].ChildNodes[chengechildcheck].Checked = true;
                                            }
                                        }
                                        // The child is checked once all of its own grandchildren are.
                                        chengesetcountcount = treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].ChildNodes.Cast<TreeNode>().Count(n => n.Checked);
                                        if (chengesetchildint == chengesetcountcount)
                                        {
                                            treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].Checked = true;
                                            chengecountnodecount++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without "@", the part after "^" is compared with the child's
                                    // text, and each match counts toward the parent.
                                    if (savedfield.Split('^')[1] == treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].Text)
                                    {
                                        treeview_spreadfields.Nodes[i].ChildNodes[subnodecheck].Checked = true;
                                        chengecountnodecount++;
                                    }
                                }
                            }
                            // The top node is checked once its matched children equal its child
                            // count. A node with no children becomes checked from any "Text^..."
                            // entry, since 0 equals 0.
                            if (subnodecoutint == chengecountnodecount)
                            {
                                treeview_spreadfields.Nodes[i].Checked = true;
                                chkselect++;
                            }
                        }
                    }
                }
            }
            if (chkuncheck == chkselect)
            {
                Chk_sel.Checked = true;
            }
        }


        string sql = "select college_details from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
        string clgname = da.GetFunction(sql);
        // college_details is '#'-separated. Each known name selects a fixed position in
        // chkcollege, so that list needs at least 11 items. Unknown names are ignored, and nothing
        // is deselected here.
        string[] chkboxlstclgnm = clgname.Split('#');
        foreach (string svc in chkboxlstclgnm)
        {
            string hi = svc.ToString();
            if (hi == "College Name")
            {
                chkcollege.Items[0].Selected = true;
            }
            else if (hi == "University")
            {
                chkcollege.Items[1].Selected = true;
            }
            else if (hi == "Affliated By")
            {
                chkcollege.Items[2].Selected = true;
            }
            else if (hi == "Address")
            {
                chkcollege.Items[3].Selected = true;
            }
            else if (hi == "City")
            {
                chkcollege.Items[4].Selected = true;
            }
            else if (hi == "District & State & Pincode")
            {
                chkcollege.Items[5].Selected = true;
            }
            else if (hi == "Phone No & Fax")
            {
                chkcollege.Items[6].Selected = true;
            }
            else if (hi == "Email & Web Site")
            {
                chkcollege.Items[7].Selected = true;
            }
            else if (hi == "Right Logo")
            {
                chkcollege.Items[8].Selected = true;
            }
            else if (hi == "Left Logo")
            {
                chkcollege.Items[9].Selected = true;
            }
            else if (hi == "Signature")
            {
                chkcollege.Items[10].Selected = true;
            }

        }

        //Header section start
        string headercheck = da.GetFunction("select header_level from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'");



        // An empty or "0" header_level defaults to All Pages. Any other unmatched value leaves the
        // radio list as it was.
        if (headercheck != "" && headercheck != "0")
        {
            if (headercheck == "All Pages")
            {
                radioheader.Items[0].Selected = true;
            }
            else if (headercheck == "First Page")
            {
                radioheader.Items[1].Selected = true;
            }
            else if (headercheck == "No Header")
            {
                radioheader.Items[2].Selected = true;
            }
        }
        else
        {
            radioheader.Items[0].Selected = true;
        }

        //Header section end 
        //Footer section start
        string footercheck = da.GetFunction("select footer_level from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'");
        // The footer level follows the same rules as the header level, with Last Page as the
        // second choice.
        if (footercheck != "" && footercheck != "0")
        {
            if (footercheck == "All Pages")
            {
                radiofooter.Items[0].Selected = true;
            }
            else if (footercheck == "Last Page")
            {
                radiofooter.Items[1].Selected = true;
            }
            else if (footercheck == "No Footer")
            {
                radiofooter.Items[2].Selected = true;
            }
        }
        else
        {
            radiofooter.Items[0].Selected = true;
        }
        //Footer section end


        ddlsection.SelectedIndex = 0;

        // Reads the head font, the row count without header and the page options from the one
        // settings row. When there is no row, these controls keep their current values.
        string sqlfontsize = "select with_out_header_no_row_pages,Head_Style,page_settings from tbl_print_master_settings where page_Name='" + SqlText(pagename) + "' and usercode='" + SqlText(Session["user_code"]) + "'";
        DataSet dsfonttype = new DataSet();
        dsfonttype = da.select_method_wo_parameter(sqlfontsize, "Text");
        if (dsfonttype.Tables[0].Rows.Count > 0)
        {
            string fstyle = dsfonttype.Tables[0].Rows[0]["Head_Style"].ToString();
            if (fstyle != null && fstyle.Trim() != "" && fstyle.Trim() != "0")
            {
                // Head_Style is "font,size", for example "Arial,12". Only a value with exactly two
                // parts is applied.
                string[] fontarray = fstyle.Trim().Split(',');
                if (fontarray.GetUpperBound(0) == 1)
                {
                    string fs = fontarray[0].ToString();
                    string fsize = fontarray[1].ToString();

                    ddlfont.Text = fs;
                    ddlsize.Text = fsize;
                }
            }


            sqlfontsize = dsfonttype.Tables[0].Rows[0]["with_out_header_no_row_pages"].ToString();
            if (sqlfontsize != "" && sqlfontsize != "0" && sqlfontsize != null)
            {
                txtnofrow.Text = sqlfontsize;
            }
            else
            {
                // With no saved count the rows per page default to 30 in Portrait and 25 in any
                // other orientation.
                if (ddlorientation.Text == "Portrait")
                {
                    txtnofrow.Text = "30";
                }
                else
                {
                    txtnofrow.Text = "25";
                }
            }



            // page_settings is "padding@fit", for example "10@1" gives padding 10 with
            // fit-to-paper ticked. "10@0" sets only the padding.
            string pagesettings = dsfonttype.Tables[0].Rows[0]["page_settings"].ToString();
            chkfitpaper.Checked = false;
            txtpading.Text = "";

            if (pagesettings.Trim() != "" && pagesettings != "0")
            {
                string[] pagestyle = pagesettings.Split('@');

                if (pagestyle.GetUpperBound(0) == 1)
                {
                    string pd = pagestyle[0].ToString();
                    if (pd.Trim() != "")
                    {
                        txtpading.Text = pd;
                    }
                    string fitp = pagestyle[1].ToString();
                    if (fitp.Trim() != "" && fitp.Trim() != "0")
                    {
                        chkfitpaper.Checked = true;
                    }
                }


            }
        }
        // The grid is kept in the session for later postbacks, and for the print below.
        Session["grid"] = fpspreadsample;
        // Both branches set the colour box from isColor, where "1" or "true" in any case counts as
        // colour. Only a non-zero print goes on to print.
        if (print != 0)
        {
            chkcolour.Checked = !String.IsNullOrEmpty(settingcolor) && (settingcolor.Trim() == "1" || settingcolor.Trim().ToLower() == "true");
            btnprint_Click(new object(), new EventArgs());
        }
        else
        {
            chkcolour.Checked = !String.IsNullOrEmpty(settingcolor) && (settingcolor.Trim() == "1" || settingcolor.Trim().ToLower() == "true");
        }
    }
    /// <summary>
    /// Opens the alignment section and lists each saved print_fields entry as one row of
    /// grid_Fields. An empty print_fields gives one row with an empty field, because splitting ""
    /// yields one empty string.
    /// </summary>
    protected void btnsavesize_Click(object sender, EventArgs e)
    {
        div_HeaderLed.Visible = true;
        DataTable dtuser = new DataTable();
        DataSet dsload = new DataSet();

        DataColumn dfield = new DataColumn();
        dfield.ColumnName = "Fields";
        dtuser.Columns.Add(dfield);

        string sql = da.GetFunction("select print_fields from tbl_print_master_settings where page_Name='" + SqlText(Session["Pagename"]) + "' and usercode='" + SqlText(Session["user_code"]) + "'");
        string[] selectednode = sql.Split('#');


        for (int i = 0; i < selectednode.Length; i++)
        {
            string values = Convert.ToString(selectednode[i]);
            DataRow dr = dtuser.NewRow();
            dr["Fields"] = values;
            dtuser.Rows.Add(dr);
        }


        // The tbl_print row is matched on username with this control's usercode field, not on the
        // session user_code.
        string sqlload = "select * from tbl_print where  page_Name='" + SqlText(Session["Pagename"]) + "' and username='" + SqlText(usercode) + "'";
        dsload = da.select_method_wo_parameter(sqlload, "Text");

        DataTable dtprint = dsload.Tables[0];

        grid_Fields.DataSource = dtuser;
        grid_Fields.DataBind();
        grid_Fields.Visible = true;
     
    }
    /// <summary>
    /// Adds the same four alignment choices to each row's ddlHeader and ddlValue lists. Any error,
    /// such as a row without these controls, is swallowed.
    /// </summary>
    protected void gdSetting_OnDataBound(object sender, EventArgs e)
    {
        try
        {
            for (int i = 0; i < grid_Fields.Rows.Count; i++)
            { 
                (grid_Fields.Rows[i].FindControl("ddlHeader") as DropDownList).Items.Add("Left"); 
                (grid_Fields.Rows[i].FindControl("ddlHeader") as DropDownList).Items.Add("Right"); 
                (grid_Fields.Rows[i].FindControl("ddlHeader") as DropDownList).Items.Add("Center"); 
                (grid_Fields.Rows[i].FindControl("ddlHeader") as DropDownList).Items.Add("Justify"); 
                (grid_Fields.Rows[i].FindControl("ddlValue") as DropDownList).Items.Add("Left"); 
                (grid_Fields.Rows[i].FindControl("ddlValue") as DropDownList).Items.Add("Right"); 
                (grid_Fields.Rows[i].FindControl("ddlValue") as DropDownList).Items.Add("Center"); 
                (grid_Fields.Rows[i].FindControl("ddlValue") as DropDownList).Items.Add("Justify");

            }
        }
        catch
        { }
    }

    /// <summary>
    /// Applies the select-all box to every node at every depth through CheckNode.
    /// </summary>
    protected void Chk_sel_CheckedChanged(object sender, EventArgs e)
    {
        foreach (TreeNode fieldnode in treeview_spreadfields.Nodes)
            CheckNode(fieldnode, Chk_sel.Checked);
    }
    /// <summary>
    /// Sets the node, then recurses, so a whole branch always ends in the same state.
    /// </summary>
    private static void CheckNode(TreeNode fieldnode, bool check)
    {
        fieldnode.Checked = check;
        foreach (TreeNode child in fieldnode.ChildNodes)
            CheckNode(child, check);
    }
    /// <summary>
    /// Selects or clears every college-detail item to match the select-all box.
    /// </summary>
    protected void Chk_sell_CheckedChanged(object sender, EventArgs e)
    {
        foreach (ListItem item in chkcollege.Items)
            item.Selected = Chk_sell.Checked;
    }
    protected void chkcollegeheader_CheckedChanged(object sender, EventArgs e)
    {
        // With the header image the print leaves out the college fields.
        chkcollege.Enabled = !chkcollegeheader.Checked;
        // The select-all box is locked along with the list it controls.
        Chk_sell.Enabled = !chkcollegeheader.Checked;
    }
    /// <summary>
    /// Loads the saved font and size for the chosen section using a parameterised query.
    /// </summary>
    protected void ddlsection_SelectedIndexChanged(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        DataSet dsstyle = da.select_method("select " + SectionStyleColumn() + " from tbl_print_master_settings where page_name=@page and usercode=@user", PageUserParameters(), "Text");
        // A missing row or a value that is not exactly "font,size", for example "Times,10", resets
        // both lists to their first item.
        string[] fontarray = dsstyle.Tables[0].Rows.Count > 0 ? Convert.ToString(dsstyle.Tables[0].Rows[0][0]).Split(',') : new string[0];
        if (fontarray.Length == 2)
        {
            ddlfont.Text = fontarray[0];
            ddlsize.Text = fontarray[1];
        }
        else
        {
            ddlfont.SelectedIndex = 0;
            ddlsize.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// Saves "font,size" from the two lists into the style column of the chosen section.
    /// </summary>
    protected void btnset_Click(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        SavePrintSetting(SectionStyleColumn(), ddlfont.SelectedItem.Text + "," + ddlsize.SelectedItem.Text);
    }
    /// <summary>
    /// Saves the rows-per-page count to the column chosen by the header mode. Non-numeric text
    /// makes Convert.ToInt32 throw.
    /// </summary>
    protected void btnrow_Click(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        if (txtnofrow.Text.Trim() == "")
        {
            errmsg.Visible = true;
            errmsg.Text = "Please Enter Value";
            return;
        }
        // "With Header" writes with_header_no_row_pages. Any other choice writes
        // with_out_header_no_row_pages, the column loadspreaddetails reads back.
        string column = ddlheader.SelectedItem.Text == "With Header" ? "with_header_no_row_pages" : "with_out_header_no_row_pages";
        SavePrintSetting(column, Convert.ToInt32(txtnofrow.Text.Trim()));
    }
    /// <summary>
    /// Stores the uploaded header image bytes in tbl_notification under viewrs 'Printmaster' for
    /// this college. An existing row is updated, otherwise a new one is inserted.
    /// </summary>
    protected void btnimagesave_Click(object sender, EventArgs e)
    {
        errmsg.Visible = false;
        if (!Fpimage.HasFile)
        {
            errmsg.Visible = true;
            errmsg.Text = "Please Select The Image";
            return;
        }
        Hashtable hat = new Hashtable();
        // The college code must parse as an integer, or Convert.ToInt32 throws before anything is
        // saved.
        hat.Add("college", Convert.ToInt32(collegecode));
        hat.Add("image", Fpimage.FileBytes);
        da.insert_method("if exists(select * from tbl_notification where viewrs='Printmaster' and College_Code=@college) update tbl_notification set fileupload=@image where viewrs='Printmaster' and College_Code=@college else insert into tbl_notification (viewrs,College_Code,fileupload) values ('Printmaster',@college,@image)", hat, "Text");
        // The print reads the image from the table only when its file copy is missing.
        System.IO.File.Delete(Server.MapPath("~/college/printheader" + collegecode + ".jpeg"));
        // The alert is registered as a client script block and shows after the postback returns.
        ScriptManager.RegisterClientScriptBlock(this, typeof(Page), this.UniqueID, "alert('Image Saved')", true);
    }
    /// <summary>
    /// Deletes this page's saved settings for the user, then clears the panel and rebuilds it from
    /// the grid kept in session.
    /// </summary>
    protected void btnreset_Click(object sender, EventArgs e)
    {
        Hashtable hat = PageUserParameters();
        hat.Add("username", usercode);
        // The settings row is matched on the session user_code.
        da.insert_method("delete from tbl_print_master_settings where page_name=@page and usercode=@user", hat, "Text");
        // tbl_print is matched on this control's usercode field, the same key btnsavesize_Click
        // reads with.
        da.insert_method("delete from tbl_print where page_name=@page and username=@username", hat, "Text");
        ResetInputs(pnlforlistbox);
        // Runs after ResetInputs has unticked the header-image box, so the college list and its
        // select-all box are enabled again.
        chkcollegeheader_CheckedChanged(sender, e);
        // Passing Session["user_code"] back keeps the current user. Without it loadspreaddetails
        // would set it to "". Print 0 keeps the panel open.
        loadspreaddetails((GridView)Session["grid"], Convert.ToString(Session["Pagename"]), Convert.ToString(Session["Degree"]), 0, Convert.ToString(Session["user_code"]));
    }
    /// <summary>
    /// Clears every text box, checkbox (including radio buttons, which derive from CheckBox) and
    /// list control at any depth below parent.
    /// </summary>
    private static void ResetInputs(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            if (child is TextBox)
                ((TextBox)child).Text = "";
            else if (child is CheckBox)
                ((CheckBox)child).Checked = false;
            else if (child is ListControl)
                ((ListControl)child).ClearSelection();
            // Recurses into every child, matched or not, so controls nested in panels or templates
            // are reached too.
            ResetInputs(child);
        }
    }
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Maps the section list to a style column. Any text other than Body or Footer gives
    /// Head_Style. The result is one of these three fixed names, which callers put into SQL text.
    /// </summary>
    private string SectionStyleColumn()
    {
        if (ddlsection.SelectedItem.Text == "Body")
            return "Body_Style";
        if (ddlsection.SelectedItem.Text == "Footer")
            return "Foot_Style";
        return "Head_Style";
    }
    /// <summary>
    /// Returns a new table on each call, so callers can add their own keys without affecting one
    /// another.
    /// </summary>
    private Hashtable PageUserParameters()
    {
        Hashtable hat = new Hashtable();
        hat.Add("page", Convert.ToString(Session["Pagename"]));
        hat.Add("user", Convert.ToString(Session["user_code"]));
        return hat;
    }
    /// <summary>
    /// Saves one column of this page and user's print settings, adding their row when it is missing.
    /// </summary>
    private void SavePrintSetting(string column, object value)
    {
        // column always comes from SectionStyleColumn or btnrow_Click's two fixed names, and the
        // value goes in as @value. For example, "With Header" with 40 sets
        // with_header_no_row_pages to 40.
        Hashtable hat = PageUserParameters();
        hat.Add("value", value);
        da.insert_method("if exists(select * from tbl_print_master_settings where page_name=@page and usercode=@user) update tbl_print_master_settings set " + column + "=@value where page_name=@page and usercode=@user else insert into tbl_print_master_settings (page_name,usercode," + column + ") values (@page,@user,@value)", hat, "Text");
    }
}
