<%@ Page Title="OncoSales" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Home.Home" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblBemVindo" runat="server" CssClass="titulo" />
    <asp:Panel ID="pnlLogin" runat="server" DefaultButton="btnEntrar" CssClass="login">
        <h2>Acesso ao sistema</h2>
        <p><asp:Label runat="server" AssociatedControlID="txtLogin" Text="Login:" /> <asp:TextBox ID="txtLogin" runat="server" /></p>
        <p><asp:Label runat="server" AssociatedControlID="txtSenha" Text="Senha:" /> <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnEntrar" runat="server" Text="Entrar" OnClick="btnEntrar_Click" />
    </asp:Panel>
</asp:Content>
