<%@ Page Title="Tabela de preços mobile" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_tabelaPrecoMobile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppItemDetalhe" runat="server">
        <ContentTemplate>
            <onco:CtlAlertOnco ID="ControlAlertOnco" runat="server" />
            <asp:UpdateProgress ID="load" runat="server">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div>
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" AlternateText="Filtros" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Filtros" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server">
                <p>
                    Item (5 dígitos): <asp:TextBox ID="txtItemId" runat="server" MaxLength="5" AutoPostBack="true" OnTextChanged="txtItemId_TextChanged" />
                    Produto: <asp:DropDownList ID="ddlProdutos" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProdutos_SelectedIndexChanged" />
                    Estabelecimento: <asp:DropDownList ID="ddlEstabelecimento" runat="server" />
                </p>
                <p>
                    <asp:Button ID="btnLimpar" runat="server" Text="Limpar" OnClick="btnLimpar_Click" />
                    <asp:Button ID="btnPesquisa" runat="server" Text="Pesquisar" OnClick="btnPesquisa_Click" />
                </p>
            </asp:Panel>
            <asp:GridView ID="grdItensPreco" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" EmptyDataText="Nenhum item encontrado."
                OnPageIndexChanging="grdItensPreco_PageIndexChanging" OnRowCommand="grdItensPreco_RowCommand">
                <Columns>
                    <asp:BoundField DataField="ItemId" HeaderText="Item" />
                    <asp:BoundField DataField="ItemDescricao" HeaderText="Descrição" />
                    <asp:BoundField DataField="EstabelecimentoDescricao" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="Laboratorio" HeaderText="Laboratório" />
                    <asp:BoundField DataField="Lista" HeaderText="Lista" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" Text="Visualizar" CommandName="Visualizar" CommandArgument='<%# Eval("EstabelecimentoId") + ";" + Eval("ItemId") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <p><asp:Button ID="btnSimulador" runat="server" Text="Simulador de preços" OnClick="btnSimulador_Click" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <table>
                    <tr>
                        <td><asp:Label ID="Label4" runat="server" Text="Nome químico" AssociatedControlID="txtNomeQuimico" /></td>
                        <td><asp:TextBox ID="txtNomeQuimico" runat="server" ReadOnly="true" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text="Laboratório" AssociatedControlID="txtLaboratorio" /></td>
                        <td><asp:TextBox ID="txtLaboratorio" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label6" runat="server" Text="NCM" AssociatedControlID="txtNCM" /></td>
                        <td><asp:TextBox ID="txtNCM" runat="server" ReadOnly="true" /></td>
                        <td><asp:Label ID="lblTipo" runat="server" Text="Tipo" AssociatedControlID="txtTipo" /></td>
                        <td><asp:TextBox ID="txtTipo" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label2" runat="server" Text="Categoria" AssociatedControlID="txtCategoria" /></td>
                        <td><asp:TextBox ID="txtCategoria" runat="server" ReadOnly="true" /></td>
                        <td><asp:Label ID="Label9" runat="server" Text="Hospitalar" AssociatedControlID="txtHospitalar" /></td>
                        <td><asp:TextBox ID="txtHospitalar" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label13" runat="server" Text="EAN" AssociatedControlID="txtEan" /></td>
                        <td><asp:TextBox ID="txtEan" runat="server" ReadOnly="true" /></td>
                        <td><asp:Label ID="Label7" runat="server" Text="Lista" AssociatedControlID="txtTipoLista" /></td>
                        <td><asp:TextBox ID="txtTipoLista" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label8" runat="server" Text="Estabelecimento" AssociatedControlID="txtEstabelecimentoDescricao" /></td>
                        <td colspan="3"><asp:TextBox ID="txtEstabelecimentoDescricao" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label15" runat="server" Text="Observações" AssociatedControlID="txtObs" /></td>
                        <td colspan="3"><asp:TextBox ID="txtObs" runat="server" ReadOnly="true" Width="400px" /></td>
                    </tr>
                </table>
                <p>Preços</p>
                <asp:GridView ID="grdPrecos" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="Preco_17" HeaderText="17%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="Preco_17_5" HeaderText="17,5%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="Preco_18" HeaderText="18%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="Preco_20" HeaderText="20%" DataFormatString="{0:c}" />
                    </Columns>
                </asp:GridView>
                <p>Preço fábrica (PF CMED)</p>
                <asp:GridView ID="grdPrecoFabrica" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="PF_CMED_17" HeaderText="PF 17%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="PF_CMED_17_5" HeaderText="PF 17,5%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="PF_CMED_18" HeaderText="PF 18%" DataFormatString="{0:c}" />
                        <asp:BoundField DataField="PF_CMED_20" HeaderText="PF 20%" DataFormatString="{0:c}" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
