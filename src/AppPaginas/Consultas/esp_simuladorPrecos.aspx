<%@ Page Title="Simulador de preços" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_simuladorPrecos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppItemDetalhe" runat="server">
        <ContentTemplate>
            <onco:CtlAlertOnco ID="ControlAlertOnco" runat="server" />
            <asp:UpdateProgress ID="load" runat="server">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div>
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" AlternateText="Filtros" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Simulador de preços" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server">
                <p>UF: <asp:DropDownList ID="ddlUF" runat="server" /></p>
                <p>
                    Perfil do cliente:
                    <asp:RadioButtonList ID="rdbListPerfilCliente" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Text="Contribuinte" Value="C" />
                        <asp:ListItem Text="Não contribuinte" Value="N" />
                    </asp:RadioButtonList>
                </p>
                <p><asp:Button ID="btnPesquisa" runat="server" Text="Voltar" OnClick="btnPesquisa_Click" /></p>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
