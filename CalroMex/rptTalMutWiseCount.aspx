<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.rptTalMutWiseCnt" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Taluka x mutation count</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnHome" runat="server" Text="Home" OnClick="btnHome_Click" />
        <asp:Button ID="btnLogout" runat="server" Text="Logout" OnClick="btnLogout_Click" />
        <rsweb:ReportViewer ID="rptTalMutWiseCount" runat="server" Width="100%" />
    </form>
</body>
</html>
