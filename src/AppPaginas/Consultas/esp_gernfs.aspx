<%@ Page Title="Notas fiscais" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_gernfs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2><asp:Label ID="lblTitulo" runat="server" Text="Notas fiscais" /></h2>
            <p><asp:Label ID="Label2" runat="server" Text="Nome do cliente:" AssociatedControlID="txtNomeCliente" />
                <asp:DropDownList ID="TipoPesquisaNomeCliente" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtNomeCliente" runat="server" /></p>
            <p><asp:Label ID="Label1" runat="server" Text="Código do cliente:" AssociatedControlID="txtCodigoCliente" />
                <asp:DropDownList ID="TipoPesquisaCodigoCliente" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtCodigoCliente" runat="server" /></p>
            <p><asp:Label ID="Label3" runat="server" Text="Nome do produto:" AssociatedControlID="txtNomeProduto" />
                <asp:DropDownList ID="TipoPesquisaNomeProduto" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtNomeProduto" runat="server" /></p>
            <p><asp:Label ID="Label4" runat="server" Text="Código do produto:" AssociatedControlID="txtCodigoProduto" />
                <asp:DropDownList ID="TipoPesquisaCodigoProduto" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtCodigoProduto" runat="server" /></p>
            <p><asp:Label ID="Label6" runat="server" Text="Fornecedor:" AssociatedControlID="txtFornecedor" />
                <asp:DropDownList ID="TipoPesquisaFornecedor" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtFornecedor" runat="server" /></p>
            <p><asp:Label ID="Label7" runat="server" Text="Código do fornecedor:" AssociatedControlID="txtCodigoFornecedor" />
                <asp:DropDownList ID="TipoPesquisaCodigoFornecedor" runat="server"><asp:ListItem Value="0" Text="Contém" /><asp:ListItem Value="1" Text="Começa com" /><asp:ListItem Value="2" Text="Termina com" /><asp:ListItem Value="3" Text="Igual a" /></asp:DropDownList>
                <asp:TextBox ID="txtCodigoFornecedor" runat="server" /></p>
            <p><asp:Label ID="Label5" runat="server" Text="Estabelecimento:" AssociatedControlID="cboEstabelecimento" /> <asp:DropDownList ID="cboEstabelecimento" runat="server" /></p>
            <p><asp:Label ID="Label8" runat="server" Text="Grupo de clientes:" AssociatedControlID="cboGrupoCliente" /> <asp:DropDownList ID="cboGrupoCliente" runat="server" /></p>
            <p><asp:Label ID="Label9" runat="server" Text="Representante:" AssociatedControlID="cboRepresentante" /> <asp:DropDownList ID="cboRepresentante" runat="server" /></p>
            <p><asp:Label ID="Label10" runat="server" Text="Estado:" AssociatedControlID="cboEstado" /> <asp:DropDownList ID="cboEstado" runat="server" /></p>
            <p><asp:Label ID="Label11" runat="server" Text="Data inicial:" AssociatedControlID="txtDataInicio" /> <asp:TextBox ID="txtDataInicio" runat="server" MaxLength="10" placeholder="dd/mm/aaaa" />
                <asp:Label ID="Label12" runat="server" Text="Data final:" AssociatedControlID="txtDataFim" /> <asp:TextBox ID="txtDataFim" runat="server" MaxLength="10" placeholder="dd/mm/aaaa" /></p>
            <p><asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <asp:Button ID="btnExportarXls" runat="server" Text="Exportar para Excel" OnClick="btnExportarXls_Click" /></p>
            <h3><asp:Label ID="Label13" runat="server" Text="Devoluções" /></h3>
            <asp:Panel ID="pnlDevolucoesAdmVendas" runat="server">
                <asp:GridView ID="grdDevolucoes" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdDevolucoes_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="Estabelecimento" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="NotaFiscal" HeaderText="Nota fiscal" />
                    <asp:BoundField DataField="Emissao" HeaderText="Emissão" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="ClienteCodigo" HeaderText="Código do cliente" />
                    <asp:BoundField DataField="ClienteNome" HeaderText="Cliente" />
                    <asp:BoundField DataField="GrupoCliente" HeaderText="Grupo" />
                    <asp:BoundField DataField="Representante" HeaderText="Representante" />
                    <asp:BoundField DataField="UF" HeaderText="UF" />
                    <asp:BoundField DataField="Cidade" HeaderText="Cidade" />
                    <asp:BoundField DataField="ProdutoCodigo" HeaderText="Código do produto" />
                    <asp:BoundField DataField="ProdutoDescricao" HeaderText="Produto" />
                    <asp:BoundField DataField="FornecedorNome" HeaderText="Fornecedor" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlDevolucoesDashboardClientesEProduto" runat="server">
                <asp:GridView ID="grdDevolucaoClienteProduto" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdDevolucoes_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="ClienteCodigo" HeaderText="Código do cliente" />
                    <asp:BoundField DataField="ClienteNome" HeaderText="Cliente" />
                    <asp:BoundField DataField="ProdutoCodigo" HeaderText="Código do produto" />
                    <asp:BoundField DataField="ProdutoDescricao" HeaderText="Produto" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlDevolucoesEstado" runat="server">
                <asp:GridView ID="grdDevolucoesEstado" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdDevolucoes_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="UF" HeaderText="UF" />
                    <asp:BoundField DataField="EstadoNome" HeaderText="Estado" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlDevolucoesRepresentante" runat="server">
                <asp:GridView ID="grdDevolucoesRepresentante" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdDevolucoes_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="RepresentanteId" HeaderText="Código" />
                    <asp:BoundField DataField="RepresentanteNome" HeaderText="Representante" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <p><asp:Label ID="Label14" runat="server" Text="Subtotal de devoluções (R$):" /> <asp:Label ID="lblSubtotalDevolucoes" runat="server" /></p>
            <h3><asp:Label ID="Label15" runat="server" Text="Vendas" /></h3>
            <asp:Panel ID="pnlVendasAdmVendas" runat="server">
                <asp:GridView ID="grdVendas" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdVendas_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="Estabelecimento" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="NotaFiscal" HeaderText="Nota fiscal" />
                    <asp:BoundField DataField="Emissao" HeaderText="Emissão" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="ClienteCodigo" HeaderText="Código do cliente" />
                    <asp:BoundField DataField="ClienteNome" HeaderText="Cliente" />
                    <asp:BoundField DataField="GrupoCliente" HeaderText="Grupo" />
                    <asp:BoundField DataField="Representante" HeaderText="Representante" />
                    <asp:BoundField DataField="UF" HeaderText="UF" />
                    <asp:BoundField DataField="Cidade" HeaderText="Cidade" />
                    <asp:BoundField DataField="ProdutoCodigo" HeaderText="Código do produto" />
                    <asp:BoundField DataField="ProdutoDescricao" HeaderText="Produto" />
                    <asp:BoundField DataField="FornecedorNome" HeaderText="Fornecedor" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlVendasDashboardClientesEProduto" runat="server">
                <asp:GridView ID="grdVendasClienteProduto" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdVendas_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="ClienteCodigo" HeaderText="Código do cliente" />
                    <asp:BoundField DataField="ClienteNome" HeaderText="Cliente" />
                    <asp:BoundField DataField="ProdutoCodigo" HeaderText="Código do produto" />
                    <asp:BoundField DataField="ProdutoDescricao" HeaderText="Produto" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlVendasEstado" runat="server">
                <asp:GridView ID="grdVendasEstado" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdVendas_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="UF" HeaderText="UF" />
                    <asp:BoundField DataField="EstadoNome" HeaderText="Estado" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlVendasRepresentante" runat="server">
                <asp:GridView ID="grdVendasRepresentante" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnPageIndexChanging="grdVendas_PageIndexChanging" EmptyDataText="Nenhuma nota encontrada.">
                    <Columns>
                    <asp:BoundField DataField="RepresentanteId" HeaderText="Código" />
                    <asp:BoundField DataField="RepresentanteNome" HeaderText="Representante" />
                    <asp:BoundField DataField="Quantidade" HeaderText="Quantidade" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="Valor" HeaderText="Valor (R$)" DataFormatString="{0:N2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <p><asp:Label ID="Label16" runat="server" Text="Subtotal de vendas (R$):" /> <asp:Label ID="LblSubtotalVendas" runat="server" /></p>
            <p><asp:Label ID="Label17" runat="server" Text="Total líquido (R$):" /> <asp:Label ID="lblTotalLiquido" runat="server" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
