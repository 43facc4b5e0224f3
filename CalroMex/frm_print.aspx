<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frm_print" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Print</title>
    <script type="text/javascript">
        function ShowSuccessMesage(message) { alert(message); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnGenerateReceipt" runat="server" Text="Receipt" OnClick="btnGenerateReceipt_Click" />
        <asp:Button ID="btnGenerateAppln" runat="server" Text="Application" OnClick="btnGenerateAppln_Click" />
    </form>
</body>
</html>
