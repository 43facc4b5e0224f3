<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.rpt_TalukawiseCount" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Taluka-wise count</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnHome" runat="server" Text="Home" OnClick="btnHome_Click" />
        <asp:Button ID="btnLogout" runat="server" Text="Logout" OnClick="btnLogout_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <rsweb:ReportViewer ID="rptTalwiseCount" runat="server" Width="100%" OnDrillthrough="rptTalwiseCount_Drillthrough" />
    </form>
</body>
</html>
