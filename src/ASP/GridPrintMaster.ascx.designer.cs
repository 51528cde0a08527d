namespace ASP {
    using System;
    using System.Globalization;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;
    
    
    /// <summary>
    /// The print master's view: builds its controls and wires their events.
    /// </summary>
    public class usercontrols_gridprintmaster_ascx : Usercontrols_NewPrintMaster {
        
        private const string LayoutFont = "Book Antiqua";
        
        private const string PanelBreak = "\r\n            ";
        
        private const string DivBreak = "\r\n                ";
        
        private const string FieldBreak = "\r\n                    ";
        
        private const string FieldGap = "\r\n                    &nbsp;&nbsp;\r\n                    ";
        
        private static bool resourceLoaded;
        
        private static object stringResource;
        
        public usercontrols_gridprintmaster_ascx() {
            AppRelativeVirtualPath = "~/Usercontrols/GridPrintMaster.ascx";
            if (!resourceLoaded) {
                stringResource = ReadStringResource();
                resourceLoaded = true;
            }
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
        }
        
        private void BuildControlTree() {
            IParserAccessor parser = this;
            Image1 = Prepare(new Image(), "Image1");
            Image1.Visible = false;
            Image1.Width = Unit.Pixel(16);
            parser.AddParsedSubObject(Image1);
            Image2 = Prepare(new Image(), "Image2");
            Image2.Visible = false;
            parser.AddParsedSubObject(Image2);
            updprint = new UpdatePanel();
            updprint.ContentTemplate = new CompiledTemplateBuilder(BuildPrintContent);
            updprint.ID = "updprint";
            foreach (string controlId in new[] { "btnprint", "btnclose", "ddladd", "btnok", "btnrow", "btnset", "btnimagesave", "btnreset" }) {
                updprint.Triggers.Add(new PostBackTrigger { ControlID = controlId });
            }
            parser.AddParsedSubObject(updprint);
            SetRenderMethodDelegate(RenderControlTree);
        }
        
        private void RenderControlTree(HtmlTextWriter writer, Control container) {
            writer.Write("\r\n<script type=\"text/javascript\">\r\n\r\nfunction errorCheckChanged(chkBox){  \r\n    var gridView = document.getElementById('");
            writer.Write(GridView1.ClientID);
            WriteUTF8ResourceString(writer, 888, 4011, true);
            for (int index = 0; index < 3; index++) {
                container.Controls[index].RenderControl(writer);
                writer.Write("\r\n");
            }
        }
        
        private void BuildPrintContent(Control container) {
            IParserAccessor parser = container;
            AddText(parser, "\r\n        \r\n        ");
            printheader = new Image();
            printheader.TemplateControl = this;
            Prepare(printheader, "printheader");
            printheader.Attributes["Style"] = "top: 1px; left: 1px; position: absolute;\r\n            height: 1px; width: 1px;";
            Append(parser, printheader, "\r\n        ");
            Append(parser, BuildListPanel(), "\r\n        ");
            contentDiv = new HtmlGenericControl("div");
            contentDiv.ID = "contentDiv";
            contentDiv.Visible = false;
            contentDiv.Style["display"] = "none";
            Append(parser, contentDiv, "\r\n    ");
        }
        
        private Panel BuildListPanel() {
            pnlforlistbox = new Panel();
            pnlforlistbox.TemplateControl = this;
            Prepare(pnlforlistbox, "pnlforlistbox");
            pnlforlistbox.Attributes["Style"] = "top: 300px; left: 151px; position: absolute;";
            pnlforlistbox.Width = Unit.Pixel(650);
            pnlforlistbox.Height = Unit.Pixel(850);
            pnlforlistbox.BackColor = System.Drawing.Color.AliceBlue;
            pnlforlistbox.BorderStyle = BorderStyle.Solid;
            pnlforlistbox.BorderWidth = Unit.Pixel(2);
            
            lblprint = Prepare(new Label(), "lblprint");
            lblprint.Text = "Print Master Settings";
            lblprint.Font.Bold = true;
            lblprint.Font.Size = FontUnit.Large;
            lblprint.Font.Names = new[] { "Book Antiqua" };
            lblprint.Attributes["Style"] = "top: 6px; left: 240px; position: absolute;";
            
            Chk_sel = CreatePostBackCheckBox("Chk_sel", "Select All", "top: 30px; left: 10px;\r\n                position: absolute;", Chk_sel_CheckedChanged);
            Chk_sell = CreatePostBackCheckBox("Chk_sell", "Select All", "top: 30px; left: 400px;\r\n                position: absolute;", Chk_sell_CheckedChanged);
            chkcollegeheader = CreatePostBackCheckBox("chkcollegeheader", "College Header Image", "top: 30px;\r\n                left: 483px; position: absolute;", chkcollegeheader_CheckedChanged);
            
            IParserAccessor parser = pnlforlistbox;
            AddText(parser, PanelBreak);
            Append(parser, lblprint, "\r\n            <br />\r\n            ");
            Append(parser, Chk_sel, PanelBreak);
            Append(parser, Chk_sell, PanelBreak);
            Append(parser, chkcollegeheader, "\r\n            <br />\r\n            ");
            Append(parser, BuildFieldPanel(), "\r\n           \r\n            ");
            Append(parser, BuildCollegePanel(), PanelBreak);
            Append(parser, BuildMainDiv(), PanelBreak);
            
            lblpagesize = CreateLabel("lblpagesize", "Page Size", "top: 680px; left: 10px; position: absolute;");
            lblpagesize.Font.Size = FontUnit.Medium;
            Append(parser, lblpagesize, PanelBreak);
            ddlpagesize = CreateDropDown("ddlpagesize", "top: 680px; left: 120px; position: absolute;", "A4", "A3");
            Append(parser, ddlpagesize, PanelBreak);
            lblorientation = CreateLabel("lblorientation", "Orientation", "top: 680px; left: 220px;\r\n                position: absolute;");
            lblorientation.Font.Size = FontUnit.Medium;
            Append(parser, lblorientation, PanelBreak);
            ddlorientation = CreateDropDown("ddlorientation", "top: 680px; left: 310px; position: absolute;", "Portrait", "Landscape");
            Append(parser, ddlorientation, PanelBreak);
            chkcolour = CreateOptionCheckBox("chkcolour", "Colour", "top: 680px; left: 410px; position: absolute;");
            Append(parser, chkcolour, PanelBreak);
            Label1 = CreateLabel("Label1", "Pading", "top: 680px; left: 509px; position: absolute;");
            Label1.Font.Size = FontUnit.Medium;
            Append(parser, Label1, PanelBreak);
            txtpading = CreateTextBox("txtpading", "top: 680px; left: 564px; position: absolute;");
            txtpading.Font.Size = FontUnit.Medium;
            txtpading.Width = Unit.Pixel(70);
            Append(parser, txtpading, PanelBreak);
            FilteredTextBoxExtender2 = CreateFilter("FilteredTextBoxExtender2", FilterTypes.Custom | FilterTypes.Numbers, "txtpading");
            FilteredTextBoxExtender2.ValidChars = ".";
            Append(parser, FilteredTextBoxExtender2, PanelBreak);
            chkfitpaper = CreateOptionCheckBox("chkfitpaper", "Fit The Paper", "top: 720px; left: 509px;\r\n                position: absolute;");
            Append(parser, chkfitpaper, PanelBreak);
            chksno = CreateOptionCheckBox("chksno", "S.No", "top: 720px; left: 410px; position: absolute;");
            Append(parser, chksno, PanelBreak);
            Fpimage = Prepare(new FileUpload(), "Fpimage");
            Fpimage.Attributes["Style"] = "top: 760px; left: 10px; position: absolute;";
            Append(parser, Fpimage, PanelBreak);
            chktblfalse = CreateOptionCheckBox("chktblfalse", "Table Visible False", "top: 760px; left: 360px;\r\n                position: absolute;");
            Append(parser, chktblfalse, PanelBreak);
            btnimagesave = CreateButton("btnimagesave", "Save", "top: 760px;\r\n                left: 250px; position: absolute;", btnimagesave_Click);
            Append(parser, btnimagesave, PanelBreak);
            errmsg = Prepare(new Label(), "errmsg");
            errmsg.Font.Bold = true;
            errmsg.Font.Size = FontUnit.Medium;
            errmsg.ForeColor = System.Drawing.Color.Red;
            errmsg.Attributes["Style"] = "top: 795px; left: 10px; position: absolute;";
            Append(parser, errmsg, PanelBreak);
            btnprint = CreateButton("btnprint", "Print", "top: 790px;\r\n                left: 250px; position: absolute;", btnprint_Click);
            Append(parser, btnprint, PanelBreak);
            btnreset = CreateButton("btnreset", "Reset", "top: 790px;\r\n                left: 318px; position: absolute;", btnreset_Click);
            Append(parser, btnreset, PanelBreak);
            btnclose = CreateButton("btnclose", "Close", "top: 790px;\r\n                left: 400px; position: absolute;", btnclose_Click);
            Append(parser, btnclose, PanelBreak);
            chkSetCommPrint = Prepare(new CheckBox(), "chkSetCommPrint");
            chkSetCommPrint.Text = "Set Common Print";
            chkSetCommPrint.Checked = false;
            chkSetCommPrint.Font.Bold = true;
            chkSetCommPrint.Attributes["Style"] = "top: 790px; left: 470px; position: absolute;";
            Append(parser, chkSetCommPrint, PanelBreak);
            btnsavesize = CreateButton("btnsavesize", "Column Size", "top: 820px;\r\n                left: 250px; position: absolute;", btnsavesize_Click);
            Append(parser, btnsavesize, PanelBreak);
            Append(parser, BuildSizePopup(), "\r\n            <br />\r\n        ");
            return pnlforlistbox;
        }
        
        private HtmlGenericControl BuildSizePopup() {
            div_HeaderLed = new HtmlGenericControl("div");
            div_HeaderLed.ID = "div_HeaderLed";
            div_HeaderLed.Visible = false;
            div_HeaderLed.Attributes["Style"] = "top: 60px; left: 40px; width: 570px; position: absolute;\r\n                background-color: White; border: 2px solid black; padding: 10px; z-index: 1000;";
            imagebtnpopLedgerclose = Prepare(new ImageButton(), "imagebtnpopLedgerclose");
            imagebtnpopLedgerclose.ImageUrl = "~/images/close.png";
            imagebtnpopLedgerclose.AlternateText = "Close";
            imagebtnpopLedgerclose.Width = Unit.Pixel(30);
            imagebtnpopLedgerclose.Height = Unit.Pixel(30);
            imagebtnpopLedgerclose.Attributes["Style"] = "top: 2px; right: 2px; position: absolute;";
            imagebtnpopLedgerclose.Click += imagebtnpopLedgerclose_Click;
            
            grid_Fields = Prepare(new GridView(), "grid_Fields");
            grid_Fields.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(58, 192, 242);
            grid_Fields.HeaderStyle.ForeColor = System.Drawing.Color.White;
            grid_Fields.AutoGenerateColumns = false;
            grid_Fields.Columns.Add(CreateTemplateColumn("Fields", BuildFieldNameCell));
            grid_Fields.Columns.Add(CreateTemplateColumn("Edit Text", container => BuildSizeTextBox(container, "txt_Edit", 150)));
            grid_Fields.Columns.Add(CreateTemplateColumn("Size", container => BuildSizeTextBox(container, "txt_Size", 50)));
            grid_Fields.Columns.Add(CreateTemplateColumn("Header Align", container => BuildAlignList(container, "ddlHeader")));
            grid_Fields.Columns.Add(CreateTemplateColumn("Value Align", container => BuildAlignList(container, "ddlValue")));
            grid_Fields.DataBound += gdSetting_OnDataBound;
            
            txt_ReportName = CreateTextBox("txt_ReportName", "width: 250px;");
            btnsave = CreateButton("btnsave", "Save", "", btnsave_Click);
            
            IParserAccessor parser = div_HeaderLed;
            AddText(parser, DivBreak);
            Append(parser, imagebtnpopLedgerclose, DivBreak);
            Append(parser, grid_Fields, DivBreak + "<br />Report Name&nbsp;");
            Append(parser, txt_ReportName, "&nbsp;");
            Append(parser, btnsave, PanelBreak);
            return div_HeaderLed;
        }
        
        private void BuildFieldNameCell(Control container) {
            Label fieldLabel = new Label();
            fieldLabel.TemplateControl = this;
            Prepare(fieldLabel, "lbl_fields");
            fieldLabel.DataBinding += (sender, e) => fieldLabel.Text = Convert.ToString(Eval("Fields"), CultureInfo.CurrentCulture);
            Append(container, fieldLabel, FieldBreak);
        }
        
        private void BuildSizeTextBox(Control container, string id, int width) {
            TextBox textBox = new TextBox();
            textBox.TemplateControl = this;
            Prepare(textBox, id);
            textBox.Width = Unit.Pixel(width);
            Append(container, textBox, FieldBreak);
        }
        
        private void BuildAlignList(Control container, string id) {
            DropDownList alignList = new DropDownList();
            alignList.TemplateControl = this;
            Prepare(alignList, id);
            Append(container, alignList, FieldBreak);
        }
        
        private static TemplateField CreateTemplateColumn(string headerText, BuildTemplateMethod buildCell) {
            TemplateField column = new TemplateField();
            column.ItemTemplate = new CompiledBindableTemplateBuilder(buildCell, null);
            column.HeaderText = headerText;
            return column;
        }
        
        private Panel BuildFieldPanel() {
            first_tree_panel = Prepare(new Panel(), "first_tree_panel");
            first_tree_panel.BorderStyle = BorderStyle.Solid;
            first_tree_panel.Direction = ContentDirection.LeftToRight;
            first_tree_panel.ScrollBars = ScrollBars.Auto;
            first_tree_panel.BackColor = System.Drawing.Color.White;
            first_tree_panel.Height = Unit.Pixel(300);
            first_tree_panel.Width = Unit.Pixel(350);
            first_tree_panel.Attributes["Style"] = "top: 50px;\r\n                left: 2px; position: absolute;";
            first_tree_panel.BorderWidth = Unit.Pixel(1);
            IParserAccessor parser = first_tree_panel;
            AddText(parser, "\r\n                \r\n              ");
            treeview_spreadfields = Prepare(new TreeView(), "treeview_spreadfields");
            ApplyLayoutFont(treeview_spreadfields);
            treeview_spreadfields.ForeColor = System.Drawing.Color.Black;
            Append(parser, treeview_spreadfields, "\r\n              ");
            Append(parser, BuildFieldGrid(), "\r\n                <br />\r\n            ");
            return first_tree_panel;
        }
        
        private GridView BuildFieldGrid() {
            GridView1 = Prepare(new GridView(), "GridView1");
            GridView1.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(58, 192, 242);
            GridView1.HeaderStyle.ForeColor = System.Drawing.Color.White;
            GridView1.AutoGenerateColumns = false;
            GridView1.Width = Unit.Pixel(200);
            GridView1.AllowSorting = true;
            
            TemplateField selectColumn = new TemplateField();
            selectColumn.ItemTemplate = new CompiledBindableTemplateBuilder(BuildSelectionCell, null);
            GridView1.Columns.Add(selectColumn);
            BoundField nameColumn = new BoundField();
            nameColumn.DataField = "Colname";
            nameColumn.HeaderText = "Name";
            nameColumn.ItemStyle.Width = Unit.Pixel(450);
            GridView1.Columns.Add(nameColumn);
            GridView1.Columns.Add(CreateTextColumn("Size", BuildSizeCell));
            GridView1.Columns.Add(CreateTextColumn("order", BuildOrderCell));
            GridView1.Columns.Add(CreateHiddenColumn("HeaderId", "Headerid"));
            GridView1.Columns.Add(CreateHiddenColumn("SubHeaderId", "SubHeaderId"));
            GridView1.Columns.Add(CreateHiddenColumn("ChildHeader", "ChildHeader"));
            GridView1.Columns.Add(CreateHiddenColumn("SubChildHeader", "SubChildHeader"));
            GridView1.DataBound += GridView1_DataBound;
            return GridView1;
        }
        
        private void BuildSelectionCell(Control container) {
            IParserAccessor parser = container;
            AddText(parser, "\r\n                ");
            CheckBox rowCheckBox = new CheckBox();
            rowCheckBox.TemplateControl = this;
            Prepare(rowCheckBox, "chkRow");
            rowCheckBox.Attributes["onclick"] = "errorCheckChanged(this)";
            rowCheckBox.DataBinding += (sender, e) => rowCheckBox.Checked = Eval("ischecked").ToString().Equals("1");
            Append(parser, rowCheckBox, "    \r\n                 ");
        }
        
        private void BuildSizeCell(Control container) {
            BuildCellTextBox(container, "txtSize", "size");
        }
        
        private void BuildOrderCell(Control container) {
            BuildCellTextBox(container, "txtorder", "order");
        }
        
        private void BuildCellTextBox(Control container, string id, string dataField) {
            IParserAccessor parser = container;
            AddText(parser, "\r\n                     ");
            TextBox textBox = new TextBox();
            textBox.TemplateControl = this;
            Prepare(textBox, id);
            textBox.ReadOnly = false;
            textBox.Width = Unit.Pixel(50);
            textBox.DataBinding += (sender, e) => textBox.Text = Convert.ToString(Eval(dataField), CultureInfo.CurrentCulture);
            Append(parser, textBox, "\r\n                     ");
        }
        
        private static TemplateField CreateTextColumn(string headerText, BuildTemplateMethod buildCell) {
            TemplateField column = new TemplateField();
            column.ItemTemplate = new CompiledBindableTemplateBuilder(buildCell, null);
            column.HeaderText = headerText;
            column.ItemStyle.Width = Unit.Pixel(100);
            return column;
        }
        
        private static BoundField CreateHiddenColumn(string dataField, string headerText) {
            BoundField column = new BoundField();
            column.DataField = dataField;
            column.HeaderText = headerText;
            column.HeaderStyle.CssClass = "hidden";
            column.ItemStyle.CssClass = "hidden";
            return column;
        }
        
        private Panel BuildCollegePanel() {
            clgchecklist_pnl = Prepare(new Panel(), "clgchecklist_pnl");
            clgchecklist_pnl.BorderStyle = BorderStyle.Solid;
            clgchecklist_pnl.Direction = ContentDirection.LeftToRight;
            clgchecklist_pnl.ScrollBars = ScrollBars.Auto;
            clgchecklist_pnl.BackColor = System.Drawing.Color.White;
            clgchecklist_pnl.Attributes["Style"] = "top: 50px; left: 400px; position: absolute;\r\n                height: 300px; width: 230px; text-align: left";
            clgchecklist_pnl.BorderWidth = Unit.Pixel(1);
            
            clgChklist_lbl = Prepare(new Label(), "clgChklist_lbl");
            clgChklist_lbl.Text = "College Header Fields";
            clgChklist_lbl.Font.Bold = true;
            clgChklist_lbl.Font.Size = FontUnit.Medium;
            clgChklist_lbl.Attributes["Style"] = "top: 4px; left: 50px; position: absolute; text-align: left";
            
            chkcollege = Prepare(new CheckBoxList(), "chkcollege");
            ApplyLayoutFont(chkcollege);
            chkcollege.Width = Unit.Pixel(208);
            chkcollege.Attributes["Style"] = "top: 22px; left: 20px; position: absolute; text-align: left";
            AddItems(chkcollege.Items, "College Name", "University", "Affliated By", "Address", "City", "District & State & Pincode", "Phone No & Fax", "Email & Web Site", "Right Logo", "Left Logo", "Signature");
            
            IParserAccessor parser = clgchecklist_pnl;
            AddText(parser, "\r\n                <table>\r\n                    <tr>\r\n                        <td>\r\n                            ");
            Append(parser, clgChklist_lbl, "\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
            Append(parser, chkcollege, "\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            ");
            return clgchecklist_pnl;
        }
        
        private HtmlGenericControl BuildMainDiv() {
            maindiv = new HtmlGenericControl("div");
            maindiv.ID = "maindiv";
            maindiv.Visible = true;
            IParserAccessor parser = maindiv;
            
            radioheader = Prepare(new RadioButtonList(), "radioheader");
            radioheader.RepeatDirection = RepeatDirection.Horizontal;
            radioheader.Attributes["Style"] = "top: -3px; left: 0px; height: 25px; width: 266px; position: absolute;";
            AddItems(radioheader.Items, "All Pages", "First Page", "No Header");
            
            radiofooter = Prepare(new RadioButtonList(), "radiofooter");
            radiofooter.Attributes["Style"] = "top: -3px; left: 0px;\r\n                        height: -3px; width: 268px; position: absolute;";
            radiofooter.RepeatDirection = RepeatDirection.Horizontal;
            AddItems(radiofooter.Items, "All Pages", "Last Page", "No Footer");
            
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(0, 263, true));
            parser.AddParsedSubObject(radioheader);
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(263, 300, true));
            parser.AddParsedSubObject(radiofooter);
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(563, 325, true));
            
            lblrow = CreateLabel("lblrow", "No of Row : ", "top: 0px; left: 0px; height: 19px; width: 82px; position: absolute;");
            Append(parser, lblrow, FieldGap);
            txtrow = CreateTextBox("txtrow", "top: 0px; left: 90px; height: 15px; width: 42px; position: absolute;");
            Append(parser, txtrow, FieldGap);
            ftf1 = CreateFilter("ftf1", FilterTypes.Numbers, "txtrow");
            Append(parser, ftf1, FieldBreak);
            lblcolumn = CreateLabel("lblcolumn", "No of Columns : ", "top: 0px; left: 150px; height: 19px; width: 110px;\r\n                        position: absolute;");
            Append(parser, lblcolumn, FieldGap);
            txtcolumn = CreateTextBox("txtcolumn", "top: 0px; left: 270px; height: 15px; width: 42px; position: absolute;");
            txtcolumn.Width = Unit.Pixel(50);
            Append(parser, txtcolumn, FieldGap);
            ftf2 = CreateFilter("ftf2", FilterTypes.Numbers, "txtcolumn");
            Append(parser, ftf2, FieldBreak);
            lbladdtional = CreateLabel("lbladdtional", "Additional : ", "top: 0px; left: 320px; height: 19px; width: 82px;\r\n                        position: absolute;");
            Append(parser, lbladdtional, FieldGap);
            ddladd = CreateDropDown("ddladd", "top: 0px;\r\n                        left: 420px; height: 19px; width: 82px; position: absolute;", "Select", "Header", "Footer", "ISO Code");
            ddladd.AutoPostBack = true;
            ddladd.SelectedIndexChanged += ddladd_SelectedIndexChanged;
            Append(parser, ddladd, FieldBreak);
            Append(parser, BuildFooterSpread(), FieldBreak);
            btnok = Prepare(new Button(), "btnok");
            btnok.Text = "Ok";
            btnok.Font.Bold = true;
            btnok.Width = Unit.Pixel(50);
            btnok.Enabled = false;
            btnok.Click += btnok_Click;
            Append(parser, btnok, "\r\n                </fieldset>\r\n                ");
            
            lblsection = CreateLabel("lblsection", "Section", "top: 650px; left: 10px; height: 19px; position: absolute;");
            Append(parser, lblsection, DivBreak);
            ddlsection = CreateDropDown("ddlsection", "top: 650px;\r\n                    left: 120px; height: 19px; width: 82px; position: absolute;", "Header", "Body", "Footer");
            ddlsection.AutoPostBack = true;
            ddlsection.SelectedIndexChanged += ddlsection_SelectedIndexChanged;
            Append(parser, ddlsection, DivBreak);
            lblfont = CreateLabel("lblfont", "Font", "top: 650px; left: 220px; height: 19px; position: absolute;");
            Append(parser, lblfont, DivBreak);
            ddlfont = CreateDropDown("ddlfont", "top: 650px; left: 260px; height: 19px; width: 100px;\r\n                    position: absolute;", "Book Antoqua", "Times New Roman", "Arial", "Arial Narrow", "Arial Narrow", "Arial Black", "Cambria", "Franklin Gothic Book", "Garamond", "Harrington", "Lucida Bright");
            ddlfont.AutoPostBack = true;
            Append(parser, ddlfont, DivBreak);
            lblsize = CreateLabel("lblsize", "Size", "top: 650px; left: 370px; height: 19px; position: absolute;");
            Append(parser, lblsize, DivBreak);
            ddlsize = CreateDropDown("ddlsize", "top: 650px; left: 420px; height: 19px; width: 50px;\r\n                    position: absolute;", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20");
            ddlsize.AutoPostBack = true;
            Append(parser, ddlsize, DivBreak);
            btnset = CreateButton("btnset", "Set", "top: 650px; left: 510px; position: absolute;", btnset_Click);
            btnset.Font.Names = new[] { LayoutFont };
            Append(parser, btnset, DivBreak);
            lblnofrow = CreateLabel("lblnofrow", "No of Rows Per Page", "top: 720px; left: 10px; position: absolute;");
            lblnofrow.Font.Size = FontUnit.Medium;
            Append(parser, lblnofrow, DivBreak);
            ddlheader = CreateDropDown("ddlheader", "top: 720px; left: 170px; position: absolute;", "With Header", "With out Header");
            Append(parser, ddlheader, DivBreak);
            txtnofrow = CreateTextBox("txtnofrow", "top: 720px; left: 300px; height: 15px; width: 42px; position: absolute;");
            txtnofrow.Width = Unit.Pixel(50);
            Append(parser, txtnofrow, DivBreak);
            FilteredTextBoxExtender1 = CreateFilter("FilteredTextBoxExtender1", FilterTypes.Numbers, "txtnofrow");
            Append(parser, FilteredTextBoxExtender1, DivBreak);
            btnrow = CreateButton("btnrow", "Set", "top: 720px;\r\n                    left: 360px; position: absolute;", btnrow_Click);
            Append(parser, btnrow, "\r\n            ");
            return maindiv;
        }
        
        private FarPoint.Web.Spread.FpSpread BuildFooterSpread() {
            FpFooter = Prepare(new FarPoint.Web.Spread.FpSpread(), "FpFooter");
            FpFooter.BorderColor = System.Drawing.Color.Black;
            FpFooter.BorderStyle = BorderStyle.Solid;
            FpFooter.BorderWidth = Unit.Pixel(1);
            FpFooter.Height = Unit.Pixel(100);
            FpFooter.Width = Unit.Pixel(600);
            FpFooter.Enabled = false;
            FpFooter.VerticalScrollBarPolicy = FarPoint.Web.Spread.ScrollBarPolicy.Never;
            FpFooter.HorizontalScrollBarPolicy = FarPoint.Web.Spread.ScrollBarPolicy.Never;
            FpFooter.CommandBar.BackColor = System.Drawing.Color.White;
            FpFooter.CommandBar.ButtonFaceColor = System.Drawing.SystemColors.Control;
            FpFooter.CommandBar.ButtonHighlightColor = System.Drawing.SystemColors.ControlLightLight;
            FpFooter.CommandBar.ButtonShadowColor = System.Drawing.SystemColors.ControlDark;
            FpFooter.CommandBar.Visible = true;
            FpFooter.Sheets.Add(new FarPoint.Web.Spread.SheetView { SheetName = "Sheet1" });
            return FpFooter;
        }
        
        private T Prepare<T>(T control, string id) where T : Control {
            control.ApplyStyleSheetSkin(Page);
            control.ID = id;
            return control;
        }
        
        private static void ApplyLayoutFont(WebControl control) {
            control.Font.Bold = true;
            control.Font.Names = new[] { LayoutFont };
        }
        
        private Label CreateLabel(string id, string text, string style) {
            Label label = Prepare(new Label(), id);
            label.Text = text;
            ApplyLayoutFont(label);
            label.Attributes["Style"] = style;
            return label;
        }
        
        private TextBox CreateTextBox(string id, string style) {
            TextBox textBox = Prepare(new TextBox(), id);
            ApplyLayoutFont(textBox);
            textBox.Attributes["Style"] = style;
            return textBox;
        }
        
        private DropDownList CreateDropDown(string id, string style, params string[] items) {
            DropDownList dropDown = Prepare(new DropDownList(), id);
            ApplyLayoutFont(dropDown);
            dropDown.Attributes["Style"] = style;
            AddItems(dropDown.Items, items);
            return dropDown;
        }
        
        private CheckBox CreateOptionCheckBox(string id, string text, string style) {
            CheckBox checkBox = Prepare(new CheckBox(), id);
            checkBox.Text = text;
            ApplyLayoutFont(checkBox);
            checkBox.Font.Size = FontUnit.Medium;
            checkBox.Attributes["Style"] = style;
            return checkBox;
        }
        
        private CheckBox CreatePostBackCheckBox(string id, string text, string style, EventHandler checkedChanged) {
            CheckBox checkBox = Prepare(new CheckBox(), id);
            checkBox.Text = text;
            checkBox.Attributes["Style"] = style;
            checkBox.Font.Bold = true;
            checkBox.AutoPostBack = true;
            checkBox.CheckedChanged += checkedChanged;
            return checkBox;
        }
        
        private Button CreateButton(string id, string text, string style, EventHandler click) {
            Button button = Prepare(new Button(), id);
            button.Text = text;
            button.Font.Bold = true;
            button.Attributes["Style"] = style;
            button.Click += click;
            return button;
        }
        
        private FilteredTextBoxExtender CreateFilter(string id, FilterTypes filterType, string targetControlId) {
            FilteredTextBoxExtender extender = Prepare(new FilteredTextBoxExtender(), id);
            extender.FilterType = filterType;
            extender.TargetControlID = targetControlId;
            return extender;
        }
        
        private static void AddItems(ListItemCollection items, params string[] texts) {
            foreach (string text in texts) {
                items.Add(text);
            }
        }
        
        private static void AddText(IParserAccessor parser, string text) {
            parser.AddParsedSubObject(new LiteralControl(text));
        }
        
        private static void Append(IParserAccessor parser, Control control, string text) {
            parser.AddParsedSubObject(control);
            AddText(parser, text);
        }
    }
}
