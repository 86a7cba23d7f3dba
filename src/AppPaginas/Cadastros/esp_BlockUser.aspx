<%@ Page Title="Bloqueio de usuários" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_BlockUser" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppFiltros" runat="server">
        <Triggers>
            <asp:PostBackTrigger ControlID="btnBlock" />
            <asp:PostBackTrigger ControlID="btnUnblock" />
        </Triggers>
        <ContentTemplate>
            <div class="popupHeader">
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" AlternateText="Filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Bloqueio de usuários" CssClass="titulo" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server" DefaultButton="btnPesquisar">
                <asp:Label ID="lblbusca" runat="server" AssociatedControlID="TxtBusca" Text="Nome ou login:" />
                <asp:TextBox ID="TxtBusca" runat="server" />
                <asp:Label ID="lblvis" runat="server" AssociatedControlID="drpVisu" Text="Visualizar:" />
                <asp:DropDownList ID="drpVisu" runat="server">
                    <asp:ListItem Value="T" Text="Todos" />
                    <asp:ListItem Value="A" Text="Ativos" />
                    <asp:ListItem Value="B" Text="Bloqueados" />
                </asp:DropDownList>
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <asp:Button ID="btnxls" runat="server" Text="Exportar para Excel" OnClick="btnxls_Click" />
            </asp:Panel>
            <asp:Panel ID="pnlPopModelo" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="Label5" runat="server" Text="Bloquear / desbloquear usuário" />
                    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridCloseFollow_Click" />
                </div>
                <div class="popupBody">
                    <p><asp:Label ID="Label4" runat="server" Text="Informe o motivo e escolha a ação." /></p>
                    <p><asp:Label ID="lblusu" runat="server" AssociatedControlID="txtusuCancel" Text="Usuário:" />
                        <asp:TextBox ID="txtusuCancel" runat="server" /></p>
                    <p><asp:Label ID="lblMotBlock" runat="server" AssociatedControlID="txtMotBlock" Text="Motivo:" />
                        <asp:TextBox ID="txtMotBlock" runat="server" TextMode="MultiLine" Rows="3" /></p>
                    <p><asp:Label ID="lblUni" runat="server" AssociatedControlID="lstunidadeNegocio" Text="Unidades de negócio:" />
                        <asp:ListBox ID="lstunidadeNegocio" runat="server" Rows="4" /></p>
                    <asp:Button ID="btnBlock" runat="server" Text="Bloquear" OnClick="btnBlock_Click" />
                    <asp:Button ID="btnUnblock" runat="server" Text="Desbloquear" OnClick="btnUnblock_Click" />
                </div>
            </asp:Panel>
            <asp:GridView ID="grdUserKraft" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdUserKraft_PageIndexChanging" OnRowCommand="grdUserKraft_RowCommand" EmptyDataText="Nenhum usuário encontrado.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkSelecionar" runat="server" CommandName="Selecionar" CommandArgument='<%# Eval("usuarioId") %>' Text="Selecionar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="usuarioLogin" HeaderText="Login" />
                    <asp:BoundField DataField="usuarioNome" HeaderText="Nome" />
                    <asp:BoundField DataField="usuarioTipoId" HeaderText="Tipo" />
                    <asp:CheckBoxField DataField="usuarioAtivo" HeaderText="Ativo" />
                    <asp:BoundField DataField="blockMotivo" HeaderText="Motivo" />
                    <asp:BoundField DataField="blockData" HeaderText="Data" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
        <ProgressTemplate>Carregando...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
