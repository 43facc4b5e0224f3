<%@ Page Language="C#" AutoEventWireup="true" Inherits="CalroMex.frm_UserDashboard" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>User dashboard</title>
    <script type="text/javascript">
        function ShowPopup(title, body) {
            document.getElementById('popupTitle').innerHTML = title;
            document.getElementById('popupBody').innerHTML = body;
            document.getElementById('popup').style.display = 'block';
        }
        function ShowSuccessMesage(message) { alert(message); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:Label ID="Label1" runat="server" Text="User:" /> <asp:Label ID="lblUsername" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="Date:" /> <asp:Label ID="lblDate" runat="server" />
        </p>
        <p>
            <asp:Button ID="btnShowSubmitted" runat="server" Text="Submitted" OnClick="btnShowSubmitted_Click" />
            <asp:Button ID="btnShowDrafts" runat="server" Text="Drafts" OnClick="btnShowDrafts_Click" />
            <asp:Label ID="lblDashType" runat="server" />
        </p>
        <div id="popup" style="display: none">
            <h3 id="popupTitle"></h3>
            <div id="popupBody"></div>
            <button type="button" onclick="document.getElementById('popup').style.display = 'none';">Close</button>
        </div>
        <asp:Panel ID="PanelDashboardGrid" runat="server">
            <asp:ListView ID="lstViewDashboard" runat="server" DataKeyNames="application_id"
                OnItemCommand="lstViewDashboard_ItemCommand" OnSelectedIndexChanged="lstViewDashboard_SelectedIndexChanged"
                OnItemEditing="lstViewDashboard_ItemEditing" OnPagePropertiesChanging="lstViewDashboard_PagePropertiesChanging"
                OnSorting="lstViewDashboard_Sorting" OnDataBound="lstViewDashboard_DataBound" OnItemDataBound="lstViewDashboard_ItemDataBound">
                <LayoutTemplate>
                    <table border="1">
                        <tr>
                            <th>अर्ज क्रमांक</th>
                            <th>अर्ज दिनांक</th>
                            <th>फेरफार प्रकार</th>
                            <th>जिल्हा</th>
                            <th>तालुका</th>
                            <th>गाव</th>
                            <th>अर्ज स्थिती</th>
                            <th id="viewColl" runat="server">View</th>
                            <th id="editColl" runat="server">Edit</th>
                            <th>Print</th>
                            <th id="thlnkChkStatus" runat="server">Status</th>
                        </tr>
                        <tr id="itemPlaceholder" runat="server" />
                    </table>
                    <asp:DataPager ID="DataPager1" runat="server" PageSize="10">
                        <Fields>
                            <asp:NumericPagerField />
                        </Fields>
                    </asp:DataPager>
                </LayoutTemplate>
                <ItemTemplate>
                    <tr>
                        <td><asp:Label ID="lbl_applicationid" runat="server" Text='<%# Eval("application_id") %>' /></td>
                        <td><asp:Label ID="lbl_applndate" runat="server" Text='<%# Eval("appln_date") %>' /></td>
                        <td><asp:Label ID="lbl_mutname" runat="server" Text='<%# Eval("mut_name") %>' /></td>
                        <td><asp:Label ID="lbl_districtname" runat="server" Text='<%# Eval("district_name") %>' /></td>
                        <td><asp:Label ID="lbl_talukaname" runat="server" Text='<%# Eval("taluka_name") %>' /></td>
                        <td><asp:Label ID="lbl_villagename" runat="server" Text='<%# Eval("village_name") %>' /></td>
                        <td><asp:Label ID="lbl_statusmsg" runat="server" Text='<%# Eval("status_msg") %>' /></td>
                        <td id="viewCell" runat="server"><asp:LinkButton ID="lnkView" runat="server" Text="View" CommandName="ViewEntry" CommandArgument='<%# Container.DataItemIndex %>' OnClick="lnkViewClick" /></td>
                        <td id="editCell" runat="server"><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" CommandName="EditEntry" CommandArgument='<%# Container.DataItemIndex %>' /></td>
                        <td><asp:LinkButton ID="lnkPrint" runat="server" Text="Print" CommandName="PrintEntry" CommandArgument='<%# Container.DataItemIndex %>' /></td>
                        <td id="tdlnkChkStatus" runat="server"><asp:LinkButton ID="lnkChkStatus" runat="server" Text="Status" CommandName="CheckStatus" CommandArgument='<%# Container.DataItemIndex %>' /></td>
                    </tr>
                </ItemTemplate>
                <EmptyDataTemplate>
                    <p>No applications</p>
                </EmptyDataTemplate>
            </asp:ListView>
        </asp:Panel>
    </form>
</body>
</html>
