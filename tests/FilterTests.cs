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
            CollectionAssert.AreEqual(new[] { "Roll No", "Name", "Internal", "External", "Result" }, site.Options("Filter$ddlheader"));

            site.Change("Filter$ddlheader", "4");

            CollectionAssert.AreEqual(new[] { "Pass", "Fail" }, site.Options("Filter$ddlvalue"));
        }
    }
}
