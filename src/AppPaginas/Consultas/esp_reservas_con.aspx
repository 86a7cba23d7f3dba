<%@ Page Title="Reservas" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_reservas_con" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppFiltros" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div class="filtrosHeader">
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Reservas de pedidos" CssClass="titulo" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server" DefaultButton="btnfiltrar">
                <p>
                    Período:
                    <asp:DropDownList ID="drpPeriodo" runat="server">
                        <asp:ListItem Value="1" Text="Último mês" />
                        <asp:ListItem Value="3" Text="Últimos 3 meses" />
                        <asp:ListItem Value="6" Text="Últimos 6 meses" />
                        <asp:ListItem Value="12" Text="Últimos 12 meses" />
                    </asp:DropDownList>
                    Estabelecimento: <asp:DropDownList ID="drpEstab" runat="server" />
                    Unidade de negócio: <asp:DropDownList ID="drpUnidadeNegocio" runat="server" />
                </p>
                <p>
                    <asp:Label ID="lblproduto" runat="server" Text="Produto:" AssociatedControlID="drpProd" />
                    <asp:DropDownList ID="drpProd" runat="server" />
                    <asp:Label ID="lblemit" runat="server" Text="Emissor:" AssociatedControlID="drpEmissor" />
                    <asp:DropDownList ID="drpEmissor" runat="server" />
                </p>
                <asp:Button ID="btnfiltrar" runat="server" Text="Filtrar" OnClick="btnfiltrar_Click" />
                <asp:Button ID="btnxls" runat="server" Text="Exportar para Excel" OnClick="btnxls_Click" />
            </asp:Panel>
            <asp:GridView ID="grdReservas" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdReservas_PageIndexChanging" EmptyDataText="Nenhuma reserva encontrada.">
                <Columns>
                    <asp:BoundField DataField="pedidoId" HeaderText="Pedido" />
                    <asp:BoundField DataField="pedidoData" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="estabelecimentoRazaoSocial" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="itemId" HeaderText="Produto" />
                    <asp:BoundField DataField="itemDescricao" HeaderText="Descrição" />
                    <asp:BoundField DataField="quantidade" HeaderText="Quantidade" DataFormatString="{0:n2}" />
                    <asp:BoundField DataField="usuarioNome" HeaderText="Emissor" />
                    <asp:BoundField DataField="unidadeNegocioDescricao" HeaderText="Unidade de negócio" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
