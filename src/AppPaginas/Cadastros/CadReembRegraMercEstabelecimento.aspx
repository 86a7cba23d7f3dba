<%@ Page Title="Regras de mercado" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.CadReembRegraMercEstabelecimento" %>
<%@ Register Assembly="SAMWeb.Controls.Associador" Namespace="SAMWeb.Controls" TagPrefix="sam" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppFiltros" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div>
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Contrair" AlternateText="Filtros" OnClick="imbFiltros_Click" CausesValidation="false" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Filtros" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server">
                <p>
                    <asp:Label ID="lblMercadoFiltro" runat="server" Text="Regra de mercado:" />
                    <asp:DropDownList ID="drpMercadoRegraFiltro" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMercadoFiltro_Changed" />
                    <asp:Button ID="btnEdit" runat="server" Text="Editar" Visible="false" OnClick="btnEdit_Click" CausesValidation="false" />
                    <asp:Button ID="btnAddNew" runat="server" Text="Nova regra" OnClick="btnAddNew_Click" CausesValidation="false" />
                </p>
            </asp:Panel>
            <asp:Panel ID="pnlPopModelo" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="Label5" runat="server" Text="Regra de mercado" />
                    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Imagens/Fechar.png" AlternateText="Fechar" OnClick="imbGridCloseFollow_Click" CausesValidation="false" />
                </div>
                <div class="popupBody">
                    <p>
                        <asp:Label ID="lblMercado" runat="server" Text="Nome:" />
                        <asp:TextBox ID="txtRegraMercado" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvRegraMercado" runat="server" ControlToValidate="txtRegraMercado" ErrorMessage="Informe o nome da regra." Text="*" ValidationGroup="mercado" />
                    </p>
                    <asp:Label ID="Label4" runat="server" Text="Estabelecimentos: à esquerda os disponíveis, à direita os da regra." />
                    <asp:HiddenField ID="hfRegraMercado" runat="server" />
                    <sam:Associador ID="ucEstabelecimentos" runat="server" />
                </div>
                <asp:Button ID="btnAssociar" runat="server" Text="Salvar" OnClick="btnAssociar_Click" ValidationGroup="mercado" />
                <asp:Button ID="btnDeletar" runat="server" Text="Excluir" OnClick="btnDeletar_Click" CausesValidation="false" />
            </asp:Panel>
            <asp:GridView ID="grdEstabelecimentosMercado" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdEstabelecimentosMercado_PageIndexChanging" EmptyDataText="Nenhum estabelecimento.">
                <Columns>
                    <asp:BoundField DataField="estabelecimentoId" HeaderText="Código" />
                    <asp:BoundField DataField="estabelecimentoRazaoSocial" HeaderText="Razão social" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
