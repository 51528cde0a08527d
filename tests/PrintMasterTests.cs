/*
 * Drives the report page's print master through the running site and checks both the returned page
 * and the rows left in the database. Each test starts with the saved print settings, column
 * relabels and notifications deleted and the print lock released. Most tests open the settings
 * panel, tick tree nodes or set fields, and click a button, then read the printed block, the error
 * label or a settings row. The tests share these tables and the lock, so the fixture runs them one
 * at a time.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The print master's tests, each started from the report page of the running site.</summary>
    [TestFixture]
    [NonParallelizable]
    public class PrintMasterTests
    {
        /// <summary>
        /// Must equal the report page's PageName, since the settings rows are read by page_name.
        /// </summary>
        private const string Page = "StudentReport";

        [SetUp]
        public void ClearSavedSettings()
        {
            // TextVal for 'prtlk' is the print lock: '0' free, '1' held, as the tests set it.
            // Resetting it keeps one test's held lock from blocking the next.
            Database.Execute("delete from tbl_print_master_settings; delete from tbl_print; delete from tbl_notification; update TextValTable set TextVal='0' where TextCriteria='prtlk'");
        }

        private static SiteClient OpenPrintSettings()
        {
            return SiteClient.OpenReport().Click("btnPrintSettings");
        }

        private static object Setting(string column)
        {
            // The column name is spliced into the SQL text; only the page name goes in as @p0. The
            // tests expect null when the page has no settings row.
            return Database.Scalar("select " + column + " from tbl_print_master_settings where page_name=@p0", Page);
        }

        private static string Lock()
        {
            return (string)Database.Scalar("select TextVal from TextValTable where TextCriteria='prtlk'");
        }

        [Test]
        public void PrintSettings_ShowsHeaderTreeAndRestoresSavedChoices()
        {
            // print_fields joins fields with '#'; in 'Marks^Internal@Test 1', '^' joins the parent
            // levels and '@' comes before the leaf. 'Arial,12' gives font and size, and '5@1'
            // gives padding 5 and the fit-paper tick checked below.
            Database.Execute("insert into tbl_print_master_settings (page_name, usercode, print_fields, college_details, header_level, footer_level, Head_Style, with_out_header_no_row_pages, page_settings, isColor) values (@p0, '', 'Roll No#Marks^Internal@Test 1#Marks^Internal@Test 2#Marks^External@Theory#Marks^External@Practical', 'College Name#Address', 'First Page', 'No Footer', 'Arial,12', 20, '5@1', 'True')", Page);
            SiteClient site = SiteClient.OpenReport();
            // The report page hides the panel on its first load.
            StringAssert.DoesNotContain("pnlforlistbox", site.Html);

            site.Click("btnPrintSettings");

            // Three header levels, sub-headers spanning one column each, and a blank header after "Marks".
            CollectionAssert.AreEqual(new[] { "Roll No", "Reg No", "Name", "Marks", "Marks/Internal", "Marks/Internal/Test 1", "Marks/Internal/Test 2", "Marks/External", "Marks/External/Theory", "Marks/External/Practical", "Result" }, site.Tree().Keys);
            // Each child whose saved grandchildren are all ticked comes back ticked, and so does their parent.
            CollectionAssert.AreEquivalent(new[] { "Roll No", "Marks", "Marks/Internal", "Marks/Internal/Test 1", "Marks/Internal/Test 2", "Marks/External", "Marks/External/Theory", "Marks/External/Practical" }, site.Tree().Where(node => node.Value).Select(node => node.Key));
            // A ticked check box reads as its value and an unticked one as null, so 'College
            // Name#Address' ticks items 0 and 3 and leaves item 1 clear.
            Assert.AreEqual("College Name", site.Field("chkcollege$0"));
            Assert.AreEqual("Address", site.Field("chkcollege$3"));
            Assert.IsNull(site.Field("chkcollege$1"));
            Assert.AreEqual("First Page", site.Field("radioheader"));
            Assert.AreEqual("No Footer", site.Field("radiofooter"));
            Assert.AreEqual("Arial", site.Field("ddlfont"));
            Assert.AreEqual("12", site.Field("ddlsize"));
            Assert.AreEqual("20", site.Field("txtnofrow"));
            Assert.AreEqual("5", site.Field("txtpading"));
            Assert.IsNotNull(site.Field("chkfitpaper"));
            Assert.IsNotNull(site.Field("chkcolour"));
        }

        [Test]
        public void Print_WritesChosenColumnsWithCollegeHeaderAndSavesSettings()
        {
            // Ticking Marks is expected to tick all its descendants, so the four Marks leaves are
            // saved below. College items 0 and 2 are saved as 'College Name#Affliated By'.
            SiteClient site = OpenPrintSettings().TickNode("Roll No").TickNode("Marks").Tick("chkcollege$0", true).Tick("chkcollege$2", true);

            site.Click("btnprint");

            string printed = site.PrintedHtml();
            StringAssert.Contains("Sample College of Engineering", printed);
            StringAssert.Contains("Approved by AICTE, Affiliated to Sample University", printed);
            StringAssert.Contains("Student Mark Report", printed);
            foreach (string text in new[] { ">Roll No<", ">Marks<", ">Internal<", ">Test 2<", ">External<", ">101<", ">45<" })
                StringAssert.Contains(text, printed);
            // Name was not ticked, so no student name may appear, while Roll No 101 and Theory 45
            // do.
            StringAssert.DoesNotContain("Anitha", printed);
            StringAssert.Contains("PrintDiv();", site.Html);
            Assert.AreEqual("Roll No#Marks^Internal@Test 1#Marks^Internal@Test 2#Marks^External@Theory#Marks^External@Practical", Setting("print_fields"));
            Assert.AreEqual("College Name#Affliated By", Setting("college_details"));
            // With no colour tick and no header choice made, the saved values are expected to be
            // False and All Pages.
            Assert.AreEqual("False", Setting("isColor"));
            Assert.AreEqual("All Pages", Setting("header_level"));
            // A finished print must leave the lock released.
            Assert.AreEqual("0", Lock());
        }

        [Test]
        public void Print_WithCommonHeader_PrintsItsLinesAndLeftLogo()
        {
            Database.Execute("delete from Col_Hdr_Settings; insert into Col_Hdr_Settings values ('Reports', 1, 'Sample College of Engineering', 16, 'true', 'true', 'false')");
            // The logo is written into the site's college folder and deleted in finally, so later
            // tests never find it.
            string logo = Path.Combine(TestContext.CurrentContext.TestDirectory, "../../src/college/Left_Logo(1).jpeg");
            File.WriteAllBytes(logo, HeaderImage());
            try
            {
                SiteClient site = OpenPrintSettings().Tick("chkSetCommPrint", true).TickNode("Roll No").Click("btnprint");

                // The header's line must close its own table row.
                StringAssert.Contains(">Sample College of Engineering</td></tr>", site.PrintedHtml());
                StringAssert.DoesNotContain("Affiliation No", site.PrintedHtml());
                StringAssert.Contains("<img src='../college/Left_Logo(1).jpeg?", site.PrintedHtml());
            }
            finally
            {
                File.Delete(logo);
                Database.Execute("delete from Col_Hdr_Settings");
            }
        }

        [Test]
        public void Print_WithNothingTicked_AsksForFieldsAndReleasesLock()
        {
            SiteClient site = OpenPrintSettings().Click("btnprint");

            // The text must match exactly, including the double space.
            Assert.AreEqual("Please Select  Fields for Print", site.Label("errmsg"));
            Assert.IsNull(site.PrintedHtml());
            // The lock must be released even when the print is refused.
            Assert.AreEqual("0", Lock());
            Assert.IsNull(Setting("print_fields"));
        }

        [Test]
        public void Print_WhileLockHeld_AsksToTryLater()
        {
            SiteClient site = OpenPrintSettings().TickNode("Roll No");
            // The lock is taken after the panel opens, so only the print click meets it.
            Database.Execute("update TextValTable set TextVal='1' where TextCriteria='prtlk'");

            site.Click("btnprint");

            Assert.AreEqual("Please Try Again Later", site.Label("errmsg"));
            Assert.IsNull(site.PrintedHtml());
            // A refused print saves no settings.
            Assert.IsNull(Setting("print_fields"));
        }

        [Test]
        public void Print_Twice_KeepsOneSettingsRowWithTheLatestChoice()
        {
            SiteClient site = OpenPrintSettings().TickNode("Roll No").Click("btnprint");
            // The second print unticks Roll No and ticks Name, so the single row must now hold
            // only 'Name'.
            site.TickNode("Roll No", false).TickNode("Name").Click("btnprint");

            // count(*) is a bigint in PostgreSQL, hence the long 1L.
            Assert.AreEqual(1L, Database.Scalar("select count(*) from tbl_print_master_settings"));
            Assert.AreEqual("Name", Setting("print_fields"));
        }

        [Test]
        public void DirectPrint_PrintsSavedChoicesWithoutThePanel()
        {
            // Only print_fields is saved, so every other setting is left to its default.
            Database.Execute("insert into tbl_print_master_settings (page_name, usercode, print_fields) values (@p0, '', 'Name#Result')", Page);

            SiteClient site = SiteClient.OpenReport().Click("btnDirectPrint");

            StringAssert.DoesNotContain("pnlforlistbox", site.Html);
            string printed = site.PrintedHtml();
            StringAssert.Contains(">Anitha<", printed);
            StringAssert.Contains(">Fail<", printed);
            // Internal belongs to the Marks headers, which were not saved, so it must not appear.
            StringAssert.DoesNotContain("Internal", printed);
        }

        [Test]
        public void AdditionalFooter_IsSavedByRowsAndCellsAndPrinted()
        {
            // Two rows by two cells: choosing Footer builds the text boxes, one naming container
            // (ctl02, ctl03) per row and txtDynamic0 and txtDynamic1 per cell.
            SiteClient site = OpenPrintSettings().Set("txtrow", "2").Set("txtcolumn", "2").Change("ddladd", "Footer");
            site.Set("ctl02$txtDynamic0", "Advisor").Set("ctl02$txtDynamic1", "Dean").Set("ctl03$txtDynamic0", "Principal").Set("ctl03$txtDynamic1", "Chairman").Click("btnok");

            // '!' separates the cells and '^' the rows, so the grid above reads
            // 'Advisor!Dean^Principal!Chairman'.
            Assert.AreEqual("Advisor!Dean^Principal!Chairman", Setting("footer"));
            site.TickNode("Roll No").Click("btnprint");
            StringAssert.Contains(">101<", site.PrintedHtml());
            // The pattern also checks that the cells print in row order.
            StringAssert.IsMatch(">Advisor<.*>Dean<.*>Principal<.*>Chairman<", site.PrintedHtml());
            Assert.AreEqual("Roll No", Setting("print_fields"));

            // The footer is changed in the database alone, so the next print must read it from
            // there.
            Database.Execute("update tbl_print_master_settings set footer='Registrar'");
            site.Click("btnprint");
            StringAssert.Contains(">Registrar<", site.PrintedHtml());
        }

        [Test]
        public void AdditionalHeader_WithEmptyCount_AsksForValue()
        {
            SiteClient site = OpenPrintSettings().Change("ddladd", "Header");
            // Choosing an addition before entering the counts is refused.
            Assert.AreEqual("Please Enter Value", site.Label("errmsg"));

            site.Set("txtrow", "1").Set("txtcolumn", "1").Change("ddladd", "Footer");
            // Clearing the row count after the boxes exist must still be refused at OK, and no
            // header may be saved.
            site.Set("txtrow", "").Click("btnok");

            Assert.AreEqual("Please Enter Value", site.Label("errmsg"));
            Assert.IsNull(Setting("header"));
        }

        [Test]
        public void Close_HidesThePanelAndReleasesLock()
        {
            SiteClient site = OpenPrintSettings();
            // The lock is marked held after the panel opens; closing must release it anyway.
            Database.Execute("update TextValTable set TextVal='1' where TextCriteria='prtlk'");

            site.Click("btnclose");

            StringAssert.DoesNotContain("pnlforlistbox", site.Html);
            Assert.AreEqual("0", Lock());
        }

        [Test]
        public void ColumnSize_SavesOneRowPerFieldOnceAndRelabelsThePrint()
        {
            Database.Execute("insert into tbl_print_master_settings (page_name, usercode, print_fields) values (@p0, '', 'Roll No#Name')", Page);
            // The saved fields 'Roll No#Name' are listed as one label each.
            SiteClient site = OpenPrintSettings().Click("btnsavesize");
            StringAssert.Contains(">Roll No</span>", site.Html);
            StringAssert.Contains(">Name</span>", site.Html);

            site.Set("txt_Edit", "Roll Number").Set("txt_Size", "20").Set("txt_ReportName", "Marks Report").Click("btnsave");
            StringAssert.Contains("alert('Settings Saved')", site.Html);
            // A second save must not add rows: the count stays at two, one per field.
            site.Click("btnsave");

            Assert.AreEqual(2L, Database.Scalar("select count(*) from tbl_print where page_name=@p0 and username='admin'", Page));
            Assert.AreEqual("Roll Number", Database.Scalar("select edittext from tbl_print where columnname='Roll No'"));
            // Closing the popup must remove its block from the page.
            site.ClickImage("imagebtnpopLedgerclose");
            StringAssert.DoesNotContain("div_HeaderLed", site.Html);
            site.Click("btnprint");
            // The print must use the edited label, not the column's own text.
            StringAssert.Contains(">Roll Number<", site.PrintedHtml());
        }

        [Test]
        public void SelectAll_TicksAndClearsEveryNodeAndCollegeField()
        {
            // Chk_sel ticks every tree node, and Chk_sell ticks the college check boxes.
            SiteClient site = OpenPrintSettings().ChangeTick("Chk_sel", true);
            Assert.IsTrue(site.Tree().Values.All(ticked => ticked));

            site.ChangeTick("Chk_sell", true);
            // College items 0 to 10 must all read as ticked.
            Assert.AreEqual(11, Enumerable.Range(0, 11).Count(i => site.Field("chkcollege$" + i) != null));

            site.ChangeTick("Chk_sel", false);
            Assert.IsFalse(site.Tree().Values.Any(ticked => ticked));
        }

        [Test]
        public void SectionFont_IsSavedPerSectionReloadedAndUsedForTheHeading()
        {
            // ddlsection picks the style btnset saves: Body goes to Body_Style and Header to
            // Head_Style, each as 'font,size'.
            SiteClient site = OpenPrintSettings().Change("ddlsection", "Body").Set("ddlfont", "Arial").Set("ddlsize", "12").Click("btnset");
            site.Change("ddlsection", "Header").Set("ddlfont", "Cambria").Set("ddlsize", "14").Click("btnset");
            Assert.AreEqual("Arial,12", Setting("Body_Style"));
            Assert.AreEqual("Cambria,14", Setting("Head_Style"));

            // Switching back to Body must reload its own font and size, not Header's.
            site.Change("ddlsection", "Body");
            Assert.AreEqual("Arial", site.Field("ddlfont"));
            Assert.AreEqual("12", site.Field("ddlsize"));

            site.TickNode("Roll No").Click("btnprint");
            // The report heading is printed in the Header section's font and size.
            StringAssert.Contains("<font face='Cambria' size='14'>Student Mark Report", site.PrintedHtml());
        }

        [Test]
        public void RowsPerPage_IsSavedInTheColumnOfTheChosenKindAndComesBack()
        {
            // An empty row count is refused.
            SiteClient site = OpenPrintSettings().Set("txtnofrow", "").Click("btnrow");
            Assert.AreEqual("Please Enter Value", site.Label("errmsg"));

            // The PrintMaster prefix tells this list from the filter's ddlheader. Each kind saves
            // into its own column: With Header into with_header_no_row_pages, With out Header into
            // with_out_header_no_row_pages.
            site.Set("PrintMaster$ddlheader", "With Header").Set("txtnofrow", "3").Click("btnrow");
            site.Set("PrintMaster$ddlheader", "With out Header").Set("txtnofrow", "12").Click("btnrow");

            Assert.AreEqual(3, Setting("with_header_no_row_pages"));
            Assert.AreEqual(12, Setting("with_out_header_no_row_pages"));
            // A freshly opened panel is expected to show 12, the without-header count.
            Assert.AreEqual("12", OpenPrintSettings().Field("txtnofrow"));
        }

        [Test]
        public void HeaderImage_IsStoredAndPrintedInsteadOfCollegeFields()
        {
            SiteClient site = OpenPrintSettings().Click("btnimagesave");
            // Saving with no file chosen is refused.
            Assert.AreEqual("Please Select The Image", site.Label("errmsg"));

            byte[] image = HeaderImage();
            site.Attach("Fpimage", image).Click("btnimagesave");
            // The bytes are stored for viewrs 'Printmaster' and College_Code 1 and must come back
            // unchanged.
            Assert.AreEqual(image, Database.Scalar("select fileupload from tbl_notification where viewrs='Printmaster' and College_Code=1"));

            site.Tick("chkcollege$0", true).ChangeTick("chkcollegeheader", true);
            // The header image must disable the college check boxes. The pattern accepts the
            // disabled attribute before or after the name.
            StringAssert.IsMatch("<input[^>]*disabled=\"disabled\"[^>]*chkcollege\\$0|<input[^>]*chkcollege\\$0[^>]*disabled=\"disabled\"", site.Html);
            site.TickNode("Roll No").Click("btnprint");
            StringAssert.Contains("../college/printheader1.jpeg", site.PrintedHtml());
            // With the image chosen, the college lines are not printed.
            StringAssert.DoesNotContain("Sample College of Engineering", site.PrintedHtml());
        }

        private static byte[] HeaderImage()
        {
            // A small PNG built in memory, used both as the upload and as the logo file.
            using (Bitmap bitmap = new Bitmap(40, 10))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(3, 3, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Test]
        public void Reset_DeletesThisPagesSettingsAndRestoresDefaults()
        {
            Database.Execute("insert into tbl_print_master_settings (page_name, usercode, print_fields, college_details, header_level, page_settings) values (@p0, '', 'Roll No', 'College Name', 'No Header', '5@1')", Page);
            // One relabel row, so the reset can be seen to clear tbl_print too.
            Database.Execute("insert into tbl_print (page_name, username, columnname, edittext) values (@p0, 'admin', 'Roll No', 'Reg No')", Page);
            SiteClient site = OpenPrintSettings();
            // Roll No comes back ticked from the saved row.
            Assert.IsTrue(site.Tree()["Roll No"]);

            site.Click("btnreset");

            Assert.AreEqual(0L, Database.Scalar("select count(*) from tbl_print_master_settings"));
            Assert.AreEqual(0L, Database.Scalar("select count(*) from tbl_print"));
            // After the reset no node is ticked, no college item is ticked, the header returns to
            // All Pages, padding is blank and fit-paper is off.
            Assert.IsFalse(site.Tree().Values.Any(ticked => ticked));
            Assert.IsNull(site.Field("chkcollege$0"));
            Assert.AreEqual("All Pages", site.Field("radioheader"));
            Assert.AreEqual("", site.Field("txtpading"));
            Assert.IsNull(site.Field("chkfitpaper"));
        }
    }
}
