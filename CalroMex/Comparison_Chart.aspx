<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.Comparison_Chart" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Comparison chart</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:Label ID="lblre" runat="server" />
            <asp:Label ID="Label1" runat="server" />
            <asp:Button ID="btnHome" runat="server" Text="Home" OnClick="btnHome_Click" />
            <asp:Button ID="btnLogout" runat="server" Text="Logout" OnClick="btnLogout_Click" />
        </p>
        <p>
            <a id="atState" runat="server" href="#">राज्य</a>
            <a id="atDivision" runat="server" href="#">विभाग</a>
            <a id="atDistrict" runat="server" href="#">जिल्हा</a>
            <a id="atTaluka" runat="server" href="#">तालुका</a>
            <a id="atGaon" runat="server" href="#">गाव</a>
            <a id="atGaonOld" runat="server" href="#">गाव (जुने)</a>
            <a id="atTruti" runat="server" href="#">त्रुटी</a>
            <a id="at155" runat="server" href="#">155</a>
        </p>
        <table border="1">
            <tr><th></th><th>एकूण</th><th>प्रलंबित</th><th>फेरफार झाले</th><th>नाकारले</th><th></th></tr>
            <tr>
                <td>सर्व अर्ज</td>
                <td><asp:Label ID="lblTotal" runat="server" /></td>
                <td><asp:Label ID="lblPend" runat="server" /></td>
                <td><asp:Label ID="lblCert" runat="server" /></td>
                <td><asp:Label ID="lblRej" runat="server" /></td>
                <td></td>
            </tr>
            <tr>
                <td>फेरफारात रूपांतर होणारे अर्ज</td>
                <td><asp:Label ID="total" runat="server" /></td>
                <td><asp:Label ID="pending" runat="server" /></td>
                <td><asp:Label ID="certified" runat="server" /></td>
                <td><asp:Label ID="rejected" runat="server" /></td>
                <td>
                    <asp:Button ID="Button1" runat="server" Text="तालुकानिहाय" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="फेरफारनिहाय" OnClick="Button2_Click" />
                </td>
            </tr>
            <tr>
                <td>फेरफारात रूपांतर न होणारे अर्ज</td>
                <td><asp:Label ID="NonMutTot" runat="server" /></td>
                <td><asp:Label ID="NonMutPend" runat="server" /></td>
                <td><asp:Label ID="NonMutCert" runat="server" /></td>
                <td><asp:Label ID="NonMutRej" runat="server" /></td>
                <td>
                    <asp:Button ID="Button3" runat="server" Text="तालुकानिहाय" OnClick="Button3_Click" />
                    <asp:Button ID="Button4" runat="server" Text="फेरफारनिहाय" OnClick="Button4_Click" />
                </td>
            </tr>
        </table>
        <p>
            <asp:DropDownList ID="ddlDistrict" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddldist_SelectedIndexChanged" OnTextChanged="ddldist_TextChanged" />
            <asp:DropDownList ID="ddlTaluka" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddltal_SelectedIndexChanged" OnTextChanged="ddltal_TextChanged" />
            <asp:DropDownList ID="ddlVillage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlvilg_SelectedIndexChanged" OnTextChanged="ddlvilg_TextChanged" />
        </p>
        <p>
            From (dd/MM/yyyy) <asp:TextBox ID="txtFrom" runat="server" />
            To (dd/MM/yyyy) <asp:TextBox ID="txtTo" runat="server" />
            <asp:Button ID="btnLoadChart" runat="server" Text="गाव" OnClick="btnLoadChart_Click" />
            <asp:Button ID="btnTalChart" runat="server" Text="तालुका" OnClick="btnTalChart_Click" />
        </p>
        <p>
            <asp:Label ID="lblDist" runat="server" />
            <asp:Label ID="lblTaluka" runat="server" />
            <asp:Label ID="lblVillage" runat="server" />
            <asp:Label ID="lblFrom" runat="server" />
            <asp:Label ID="lblTo" runat="server" />
        </p>
        <asp:Chart ID="Chart2" runat="server">
            <Series>
                <asp:Series Name="एकूण दाखल अर्ज" XValueMember="mut_name" YValueMembers="pde_record" />
            </Series>
        </asp:Chart>
        <asp:Chart ID="Chart3" runat="server">
            <Series>
                <asp:Series Name="PDE" />
            </Series>
        </asp:Chart>
    </form>
</body>
</html>
