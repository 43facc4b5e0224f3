<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.rpt_akumkami_rdlc" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Application</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="panelVarasAppln" runat="server">
            <rsweb:ReportViewer ID="rptakume" runat="server" Width="100%" />
        </asp:Panel>
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
    </form>
</body>
</html>
