<%@ Page Title="Test" Language="C#" MasterPageFile="~/Base/Site1.Master" AutoEventWireup="true" Inherits="CalroMex.Test" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Test</p>
</asp:Content>
