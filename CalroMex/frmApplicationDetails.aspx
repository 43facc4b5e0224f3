<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frmApplicationDetails" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Application details</title>
    <script type="text/javascript">
        function ShowPopup(title, body) {
            document.getElementById('popupTitle').innerHTML = title;
            document.getElementById('popupBody').innerHTML = body;
            document.getElementById('popup').style.display = 'block';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="popup" style="display: none">
            <h3 id="popupTitle"></h3>
            <div id="popupBody"></div>
            <button type="button" onclick="document.getElementById('popup').style.display = 'none';">Close</button>
        </div>
        <asp:Label ID="report1" runat="server" />
    </form>
</body>
</html>
