<%@ Page Title="Dados do usuário" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.OncoTeste" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <pre><asp:Label ID="lblOnco" runat="server" /></pre>
    <onco:CtlDataOnco ID="CtlData" runat="server" />
</asp:Content>
