<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.SCREEN1" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h2>PDE / e-Ferfar</h2>
            <p>
                <asp:Label ID="pdetoday" runat="server" />
                <asp:Label ID="pde_Total" runat="server" />
                <asp:Label ID="eferfa_Today" runat="server" />
                <asp:Label ID="eferfar_Total" runat="server" />
            </p>
            <p>
                <asp:DropDownList ID="ddlDistrict" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddldist_SelectedIndexChanged" OnTextChanged="ddldist_TextChanged" />
                <asp:DropDownList ID="ddlTaluka" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddltal_SelectedIndexChanged" OnTextChanged="ddltal_TextChanged" />
                <asp:DropDownList ID="ddlVillage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlvilg_SelectedIndexChanged" OnTextChanged="ddlvilg_TextChanged" />
            </p>
            <p>
                From (dd/MM/yyyy) <asp:TextBox ID="txtFrom" runat="server" />
                To (dd/MM/yyyy) <asp:TextBox ID="txtTo" runat="server" />
                <asp:Button ID="btnLoadChart" runat="server" Text="Show" OnClick="btnLoadChart_Click" />
            </p>
            <asp:GridView ID="gdvscr1" runat="server" />
            <asp:Chart ID="Chart2" runat="server">
                <Series>
                    <asp:Series Name="PDE" />
                    <asp:Series Name="EFERFAR" />
                </Series>
            </asp:Chart>
            <asp:Chart ID="Chart3" runat="server">
                <Series>
                    <asp:Series Name="PDE" />
                </Series>
            </asp:Chart>
        </div>
    </form>
</body>
</html>
