/*
 * Opens the report page on the running site and checks the Search By lists: the lowest non-blank
 * headers, then one column's distinct values.
 */
using NUnit.Framework;

namespace Enterprise.Tests
{
    [TestFixture]
    public class FilterTests
    {
        [Test]
        public void SearchBy_ListsTheHeadersAndTheChosenColumnsDistinctValues()
        {
            SiteClient site = SiteClient.OpenReport();
            CollectionAssert.AreEqual(new[] { "Roll No", "Reg No", "Name", "Test 1", "Test 2", "Theory", "Practical", "Result" }, site.Options("Filter$ddlheader"));

            // Value 8 is the Result column's index; its five rows give Pass and Fail in first-seen
            // order.
            site.Change("Filter$ddlheader", "8");

            CollectionAssert.AreEqual(new[] { "Pass", "Fail" }, site.Options("Filter$ddlvalue"));
        }
    }
}
