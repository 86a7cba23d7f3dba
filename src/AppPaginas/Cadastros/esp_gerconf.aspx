<%@ Page Title="Configuração de gerentes" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_gerconf" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2><asp:Label ID="lblTitulo" runat="server" Text="Configuração de gerentes" /></h2>
            <p><asp:Label ID="lblLocalizar" runat="server" Text="Nome do gerente:" AssociatedControlID="txtlocalizar" />
                <asp:TextBox ID="txtlocalizar" runat="server" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" /></p>
            <asp:GridView ID="grdGerentes" runat="server" AllowPaging="true" AutoGenerateColumns="false" EmptyDataText="Nenhum gerente encontrado."
                OnPageIndexChanging="grdGerentes_PageIndexChanging" OnRowCommand="grdGerentes_RowCommand" OnSelectedIndexChanged="grdGerentes_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="Nome" HeaderText="Gerente" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkEditar" runat="server" Text="Editar" CommandName="Editar" CommandArgument='<%# Eval("Id") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Configuração do gerente" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <p><asp:Label ID="lblbusca" runat="server" Text="Gerente:" /> <asp:Label ID="lblNomeGerente" runat="server" /></p>
                <p><asp:DropDownList ID="cboTipoGerente" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboTipoGerente_SelectedIndexChanged">
                        <asp:ListItem Value="0" Text="Regional" />
                        <asp:ListItem Value="1" Text="Por produtos" />
                        <asp:ListItem Value="2" Text="Varejo" />
                    </asp:DropDownList>
                    <asp:Label ID="lblCurva" runat="server" Text="Exibe curva:" AssociatedControlID="cboExibeCurva" />
                    <asp:DropDownList ID="cboExibeCurva" runat="server">
                        <asp:ListItem Value="0" Text="Não" />
                        <asp:ListItem Value="1" Text="Sim" />
                    </asp:DropDownList></p>
                <asp:Panel ID="pnlGeografico" runat="server">
                    <p><asp:Label ID="Label5" runat="server" Text="Exibir:" AssociatedControlID="cboTipoExibicao" />
                        <asp:DropDownList ID="cboTipoExibicao" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboTipoExibicao_SelectedIndexChanged">
                            <asp:ListItem Value="0" Text="Grupos de clientes" />
                            <asp:ListItem Value="1" Text="Estados e cidades" />
                        </asp:DropDownList></p>
                    <asp:Panel ID="pnlGrupoClientes" runat="server">
                        <p><asp:Label ID="lblGrupoClientesDisp" runat="server" Text="Grupos de clientes" /></p>
                        <p><asp:Label ID="Label2" runat="server" Text="Pesquisar:" AssociatedControlID="txtPesquisaGrupo" />
                            <asp:TextBox ID="txtPesquisaGrupo" runat="server" />
                            <asp:Button ID="btnPesquisaGrupo" runat="server" Text="Pesquisar" OnClick="btnPesquisaGrupo_Click" /></p>
                        <asp:ListBox ID="ListGrupoClientesExistentes" runat="server" SelectionMode="Multiple" Rows="8" />
                        <asp:Button ID="btnIncluirGrupo" runat="server" Text="&gt;" ToolTip="Incluir" OnClick="btnIncluirGrupo_Click" />
                        <asp:Button ID="btnRemoverGrupo" runat="server" Text="&lt;" ToolTip="Remover" OnClick="btnRemoverGrupo_Click" />
                        <asp:ListBox ID="ListGrupoClientesSelecionados" runat="server" SelectionMode="Multiple" Rows="8" />
                    </asp:Panel>
                    <asp:Panel ID="pnlEstadoCidade" runat="server">
                        <p><asp:Label ID="Label3" runat="server" Text="Estado:" AssociatedControlID="cboEstados" />
                            <asp:DropDownList ID="cboEstados" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboEstados_SelectedIndexChanged" />
                            <asp:Button ID="btnIncluirTodosCidade" runat="server" Text="Incluir todas" OnClick="btnIncluirTodosCidade_Click" />
                            <asp:Button ID="btnRemoverTodosCidade" runat="server" Text="Remover todas" OnClick="btnRemoverTodosCidade_Click" /></p>
                        <p><asp:Label ID="Label4" runat="server" Text="Cidade:" AssociatedControlID="txtPesquisaCidade" />
                            <asp:TextBox ID="txtPesquisaCidade" runat="server" />
                            <asp:Button ID="btnPesquisaCidade" runat="server" Text="Pesquisar" OnClick="btnPesquisaCidade_Click" /></p>
                        <asp:ListBox ID="listCidadesDisponiveis" runat="server" SelectionMode="Multiple" Rows="8" />
                        <asp:Button ID="btnIncluirCidade" runat="server" Text="&gt;" ToolTip="Incluir" OnClick="btnIncluirCidade_Click" />
                        <asp:Button ID="btnRemoverCidade" runat="server" Text="&lt;" ToolTip="Remover" OnClick="btnRemoverCidade_Click" />
                        <asp:ListBox ID="ListCidadesSelecionadas" runat="server" SelectionMode="Multiple" Rows="8" />
                        <asp:ListBox ID="ListCidadesSelecionadasTodas" runat="server" SelectionMode="Multiple" Visible="false" />
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="pnlPorProduto" runat="server">
                    <p><asp:Label ID="Label1" runat="server" Text="Produto:" AssociatedControlID="TxtPesquisaProduto" />
                        <asp:TextBox ID="TxtPesquisaProduto" runat="server" />
                        <asp:Button ID="btnPesquisarProduto" runat="server" Text="Pesquisar" OnClick="btnPesquisarProduto_Click" /></p>
                    <asp:ListBox ID="listProdutosExistente" runat="server" SelectionMode="Multiple" Rows="8" />
                    <asp:Button ID="btnIncluirProduto" runat="server" Text="&gt;" ToolTip="Incluir" OnClick="btnIncluirProduto_Click" />
                    <asp:Button ID="btnRemoverProduto" runat="server" Text="&lt;" ToolTip="Remover" OnClick="btnRemoverProduto_Click" />
                    <asp:ListBox ID="listProdutosSelecionados" runat="server" SelectionMode="Multiple" Rows="8" />
                </asp:Panel>
                <asp:Panel ID="pnlVarejo" runat="server">
                    <p><asp:Label ID="Label6" runat="server" Text="Estabelecimento:" AssociatedControlID="txtBuscaEstabelecimento" />
                        <asp:TextBox ID="txtBuscaEstabelecimento" runat="server" />
                        <asp:Button ID="btnPesquisarEstabelecimento" runat="server" Text="Pesquisar" OnClick="btnPesquisarEstabelecimento_Click" /></p>
                    <asp:ListBox ID="listEstabelecimentosExistentes" runat="server" SelectionMode="Multiple" Rows="8" />
                    <asp:Button ID="btnIncluirEstabelecimento" runat="server" Text="&gt;" ToolTip="Incluir" OnClick="btnIncluirEstabelecimento_Click" />
                    <asp:Button ID="btnRemoverEstabelecimento" runat="server" Text="&lt;" ToolTip="Remover" OnClick="btnRemoverEstabelecimento_Click" />
                    <asp:ListBox ID="ListEstabelecimentosSelecionados" runat="server" SelectionMode="Multiple" Rows="8" />
                </asp:Panel>
                <asp:HiddenField ID="hdGerenteId" runat="server" />
                <p><asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                    <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" /></p>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
