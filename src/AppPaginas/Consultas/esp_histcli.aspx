<%@ Page Title="Histórico de clientes" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_histcli" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppFiltros" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div class="filtrosHeader">
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Histórico de clientes" CssClass="titulo" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server" DefaultButton="btnfiltrar">
                <onco:CtlPeriodoOnco ID="dtAt" runat="server" />
                <p>
                    <asp:Label ID="lblloja" runat="server" Text="Estabelecimento:" AssociatedControlID="drpEstab" />
                    <asp:DropDownList ID="drpEstab" runat="server" />
                    <asp:Label ID="lblproduto" runat="server" Text="Produto:" AssociatedControlID="drpProd" />
                    <asp:DropDownList ID="drpProd" runat="server" />
                </p>
                <p>
                    <asp:Label ID="lblTipoBusc" runat="server" Text="Buscar por:" AssociatedControlID="drpTipoBusca" />
                    <asp:DropDownList ID="drpTipoBusca" runat="server">
                        <asp:ListItem Value="cliente" Text="Nome do cliente" />
                        <asp:ListItem Value="erpId" Text="Código ERP do cliente" />
                        <asp:ListItem Value="pedido" Text="Pedido" />
                        <asp:ListItem Value="nota" Text="Nota fiscal" />
                    </asp:DropDownList>
                    <asp:TextBox ID="txtBusca" runat="server" />
                    <asp:Button ID="btncli" runat="server" Text="Buscar cliente" OnClick="btncli_Click" />
                </p>
                <asp:Button ID="btnfiltrar" runat="server" Text="Filtrar" OnClick="btnfiltrar_Click" />
                <asp:Button ID="btxls" runat="server" Text="Exportar para Excel" OnClick="btxls_Click" />
            </asp:Panel>
            <asp:GridView ID="grdHistCli" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdHistCli_PageIndexChanging" OnRowCommand="grdHistCli_RowCommand" EmptyDataText="Nenhuma nota fiscal encontrada.">
                <Columns>
                    <asp:BoundField DataField="dataEmissao" HeaderText="Emissão" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="estabelecimentoId" HeaderText="Estab." />
                    <asp:BoundField DataField="nr_pedCli" HeaderText="Pedido" />
                    <asp:BoundField DataField="nr_nota_fis" HeaderText="Nota fiscal" />
                    <asp:BoundField DataField="serie" HeaderText="Série" />
                    <asp:BoundField DataField="clienteErp" HeaderText="Cliente" />
                    <asp:BoundField DataField="clienteRazao" HeaderText="Razão social" />
                    <asp:BoundField DataField="itemId" HeaderText="Produto" />
                    <asp:BoundField DataField="itemDescricao" HeaderText="Descrição" />
                    <asp:BoundField DataField="lote" HeaderText="Lote" />
                    <asp:BoundField DataField="quantidade" HeaderText="Qtde." />
                    <asp:BoundField DataField="precoUnitario" HeaderText="Preço unit." DataFormatString="{0:n2}" />
                    <asp:BoundField DataField="valorTotalItem" HeaderText="Total do item" DataFormatString="{0:n2}" />
                    <asp:TemplateField HeaderText="Obs.">
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkInfo" runat="server" CommandName="info" CommandArgument='<%# Eval("obsNota") %>' Text="info" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup" DefaultButton="btBuscaNome">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Buscar cliente" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <p>
                    <asp:Label ID="lblbusca" runat="server" Text="Nome:" AssociatedControlID="txtBuscaNome" />
                    <asp:TextBox ID="txtBuscaNome" runat="server" />
                    <asp:Button ID="btBuscaNome" runat="server" Text="Buscar" OnClick="btBuscaNome_Click" />
                </p>
                <asp:GridView ID="grdBuscaCli" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                    OnPageIndexChanging="grdBuscaCli_PageIndexChanging" OnRowCommand="grdBuscaCli_RowCommand" EmptyDataText="Nenhum cliente encontrado.">
                    <Columns>
                        <asp:BoundField DataField="clienteErp" HeaderText="Código ERP" />
                        <asp:BoundField DataField="clienteRazao" HeaderText="Razão social" />
                        <asp:BoundField DataField="clienteCidade" HeaderText="Cidade" />
                        <asp:BoundField DataField="clienteEstado" HeaderText="UF" />
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkSelecionar" runat="server" CommandName="Selecionar" CommandArgument='<%# Eval("clienteErp") %>' Text="Selecionar" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
