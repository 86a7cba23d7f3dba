<%@ Page Title="Relatório de devoluções" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_modelo_2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="uppFiltros" runat="server">
    <Triggers>
        <asp:PostBackTrigger ControlID="btxls" />
    </Triggers>
    <ContentTemplate>
        <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
            <ProgressTemplate>Carregando...</ProgressTemplate>
        </asp:UpdateProgress>

        <div class="filtrosHeader">
            <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
            <asp:Label ID="lblFiltrosHeader" runat="server" Text="Relatório de devoluções" CssClass="titulo" />
        </div>
        <asp:Panel ID="pnlFiltros" runat="server" CssClass="filtros" DefaultButton="btnfiltrar">
            <table>
                <tr>
                    <td><asp:Label ID="lblFiltrosItem" runat="server" Text="Item de / até:" AssociatedControlID="txtFiltrosItemIdDe" /></td>
                    <td><asp:TextBox ID="txtFiltrosItemIdDe" runat="server" Width="80px" /> <asp:TextBox ID="txtFiltrosItemIdAte" runat="server" Width="80px" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblFiltrosFornecedor" runat="server" Text="Fornecedor de / até:" AssociatedControlID="txtFiltrosFornecedorDe" /></td>
                    <td><asp:TextBox ID="txtFiltrosFornecedorDe" runat="server" Width="80px" /> <asp:TextBox ID="txtFiltrosFornecedorAte" runat="server" Width="80px" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblFiltrosEstabelecimentoId" runat="server" Text="Estabelecimento de / até:" AssociatedControlID="txtFiltrosEstabelecimentoIdDe" /></td>
                    <td><asp:TextBox ID="txtFiltrosEstabelecimentoIdDe" runat="server" Width="80px" /> <asp:TextBox ID="txtFiltrosEstabelecimentoIdAte" runat="server" Width="80px" /></td>
                </tr>
            </table>
            <onco:CtlPeriodoOnco ID="dtAt" runat="server" />
            <asp:Button ID="btnfiltrar" runat="server" Text="Filtrar" OnClick="btnfiltrar_Click" />
            <asp:Button ID="btxls" runat="server" Text="Exportar para Excel" OnClick="btxls_Click" />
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

        <asp:Repeater ID="cdcatalog" runat="server">
            <HeaderTemplate>
                <table class="grid">
                    <tr><th>Registro</th><th>Data</th><th>Usuário</th><th>Estab.</th><th>Pedido</th><th>NF</th><th>Série</th><th>Total</th></tr>
            </HeaderTemplate>
            <ItemTemplate>
                    <tr>
                        <td><%# Eval("fadId") %></td>
                        <td><%# Eval("fadDataEmiss", "{0:dd/MM/yyyy}") %></td>
                        <td><%# Eval("usuarioId") %></td>
                        <td><%# Eval("estabelecimentoId") %></td>
                        <td><%# Eval("nr_pedCli") %></td>
                        <td><%# Eval("nr_nota_fis") %></td>
                        <td><%# Eval("serie") %></td>
                        <td><%# Eval("fadTotalDev", "{0:n2}") %></td>
                    </tr>
            </ItemTemplate>
            <FooterTemplate>
                </table>
            </FooterTemplate>
        </asp:Repeater>
    </ContentTemplate>
</asp:UpdatePanel>
</asp:Content>
