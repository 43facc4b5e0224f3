<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frm_unAuthorizedAccess" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Unauthorised access</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Unauthorised access</h2>
        <asp:LinkButton ID="lnkLogIn" runat="server" Text="Log in" OnClick="lnkLogIn_Click" />
    </form>
</body>
</html>
