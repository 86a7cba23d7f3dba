<%@ Page Title="Marcos das devoluções" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_Mylestones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="uppFiltros" runat="server">
    <ContentTemplate>
        <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
            <ProgressTemplate>Carregando...</ProgressTemplate>
        </asp:UpdateProgress>

        <div class="filtrosHeader">
            <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
            <asp:Label ID="lblFiltrosHeader" runat="server" Text="Marcos das devoluções" CssClass="titulo" />
        </div>
        <asp:Panel ID="pnlFiltros" runat="server" CssClass="filtros">
            <asp:Button ID="btnAddNew" runat="server" Text="Novo registro" OnClick="btnAddNew_Click" />
        </asp:Panel>

        <asp:Panel ID="pnlPopModelo" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="Label5" runat="server" Text="Novo registro" />
                <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridCloseFollow_Click" />
            </div>
            <div class="popupBody">
                <asp:Label ID="Label4" runat="server" Text="Registre a ocorrência." />
                <table>
                    <tr>
                        <td><asp:Label ID="lblsubject" runat="server" Text="Assunto:" AssociatedControlID="txtFollowSub" /></td>
                        <td><asp:TextBox ID="txtFollowSub" runat="server" Width="400px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOcorrencia" runat="server" Text="Ocorrência:" AssociatedControlID="txtOcorrencia" /></td>
                        <td><asp:TextBox ID="txtOcorrencia" runat="server" TextMode="MultiLine" Rows="4" Width="400px" /></td>
                    </tr>
                </table>
                <asp:Button ID="btnRegFollow" runat="server" Text="Registrar" />
            </div>
        </asp:Panel>

        <asp:GridView ID="grdFadControle" runat="server" EmptyDataText="Nenhuma devolução encontrada." />
    </ContentTemplate>
</asp:UpdatePanel>
</asp:Content>
