<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frm_VillageSelection" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Village selection</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>
            <asp:Label ID="lblUsername" runat="server" />
            <asp:Label ID="lblFullname" runat="server" />
            <asp:Label ID="lblDate" runat="server" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <p>
                    <span id="lblSelectDist" runat="server" style="display: none">जिल्हा निवडा</span>
                    <asp:DropDownList ID="ddlDistrict" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddldist_SelectedIndexChanged" OnTextChanged="ddldist_TextChanged" />
                    <span id="lblSelectTal" runat="server" style="display: none">तालुका निवडा</span>
                    <asp:DropDownList ID="ddlTaluka" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddltal_SelectedIndexChanged" OnTextChanged="ddltal_TextChanged" />
                    गाव निवडा
                    <asp:DropDownList ID="ddlVillage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlvilg_SelectedIndexChanged" OnTextChanged="ddlvilg_TextChanged" />
                </p>
                <p>
                    <asp:DropDownList ID="ddlMutname" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlferfar_SelectedIndexChanged" OnTextChanged="ddlferfar_TextChanged">
                        <asp:ListItem Value="0" Text="---फेरफार प्रकार निवडा---" />
                        <asp:ListItem Value="1" Text="सामान्य अर्जाचा नमुना" />
                        <asp:ListItem Value="4" Text="आदेश व दस्तऐवज" />
                        <asp:ListItem Value="5" Text="वारस नोंद" />
                        <asp:ListItem Value="7" Text="बोजा कमी करणे" />
                        <asp:ListItem Value="18" Text="मृत्युपत्र" />
                        <asp:ListItem Value="25" Text="मयताचे नाव कमी करणे" />
                        <asp:ListItem Value="28" Text="एकत्र कुटुंब मॅनेजर नोंद कमी करणे" />
                        <asp:ListItem Value="33" Text="अज्ञान पालनकर्ता शेरा कमी करणे" />
                        <asp:ListItem Value="55" Text="विश्वस्तांची नावे बदलणे" />
                    </asp:DropDownList>
                </p>
                <asp:Panel ID="bank" runat="server" Visible="false">
                    <asp:Button ID="btnEkrar_3" runat="server" Text="खरेदी इकरार" OnClick="btnEkrar_3_Click" />
                    <asp:Button ID="btnAddBoja_2" runat="server" Text="बोजा दाखल करणे" OnClick="btnAddBoja_2_Click" />
                    <asp:Button ID="btnRemoveBoja_7" runat="server" Text="बोजा कमी करणे" />
                </asp:Panel>
                <asp:Panel ID="citizen" runat="server" Visible="false">
                    <asp:Button ID="btnVras_5" runat="server" Text="वारस नोंद" OnClick="btnVras_5_Click" />
                    <asp:Button ID="btnMayat_25" runat="server" Text="मयताचे नाव कमी करणे" />
                    <asp:Button ID="btnApak_33" runat="server" Text="अज्ञान पालनकर्ता शेरा कमी करणे" />
                    <asp:Button ID="btnAkume_28" runat="server" Text="एकत्र कुटुंब मॅनेजर नोंद कमी करणे" OnClick="btnAkume_28_Click" />
                    <asp:Button ID="btnVish_55" runat="server" Text="विश्वस्तांची नावे बदलणे" />
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
