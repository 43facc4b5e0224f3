<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frm_DistwiseAhwal" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>District-wise report</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
        </div>
    </form>
</body>
</html>
