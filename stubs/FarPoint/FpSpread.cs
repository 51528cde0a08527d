// Stand-in for FarPoint Spread for ASP.NET (commercial, not served by any registry).
// Only the members this project calls. The print master fills its header/footer grid as a GridView
// (Columns, DataSource, DataBind, Rows, HeaderRow), so FpSpread is a GridView here; the Spread-only
// settings the view makes are kept and have no further effect.
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    public enum ScrollBarPolicy
    {
        AsNeeded,
        Always,
        Never
    }

    public class CommandBarInfo
    {
        public Color BackColor { get; set; }
        public Color ButtonFaceColor { get; set; }
        public Color ButtonHighlightColor { get; set; }
        public Color ButtonShadowColor { get; set; }
        public bool Visible { get; set; }
    }

    public class SheetView
    {
        public string SheetName { get; set; }
    }

    public class FpSpread : GridView
    {
        private readonly CommandBarInfo commandBar = new CommandBarInfo();
        private readonly List<SheetView> sheets = new List<SheetView>();

        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public CommandBarInfo CommandBar { get { return commandBar; } }
        public List<SheetView> Sheets { get { return sheets; } }
    }
}
