<%@ Page Language="C#" Inherits="Reports_StudentReport" %>
<%@ Register TagPrefix="uc" Namespace="ASP" Assembly="Enterprise" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Student Mark Report</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>Student Mark Report</h3>
        <uc:usercontrols_commonfilter_ascx ID="Filter" runat="server" />
        <asp:GridView ID="gridReport" runat="server" EnableViewState="false" />
        <asp:Button ID="btnPrintSettings" runat="server" Text="Print Settings" OnClick="btnPrintSettings_Click" />
        <asp:Button ID="btnDirectPrint" runat="server" Text="Direct Print" OnClick="btnDirectPrint_Click" />
        <uc:usercontrols_gridprintmaster_ascx ID="PrintMaster" runat="server" />
    </form>
</body>
</html>
