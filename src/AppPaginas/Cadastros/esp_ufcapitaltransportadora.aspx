<%@ Page Title="Transportadoras por UF" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_ufcapitaltransportadora" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2>Transportadoras por UF</h2>
            <p>
                <asp:Label ID="lblLocalizar" runat="server" AssociatedControlID="txtlocalizar" Text="Localizar:" />
                <asp:TextBox ID="txtlocalizar" runat="server" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <asp:Button ID="btnNovo" runat="server" Text="Novo" OnClick="btnNovo_Click" />
            </p>
            <asp:GridView ID="grdUfCapitalTransp" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdUfCapitalTransp_PageIndexChanging" OnRowCommand="grdUfCapitalTransp_RowCommand" EmptyDataText="Nenhuma transportadora encontrada.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("idUfCapitalTransportadora") %>' Text="Visualizar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="estabelecimentoId" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="ufId" HeaderText="UF" />
                    <asp:BoundField DataField="transportadoraIdCapital" HeaderText="Capital" />
                    <asp:BoundField DataField="transportadoraIdRedespCapital" HeaderText="Redespacho capital" />
                    <asp:BoundField DataField="transportadoraIdInterior" HeaderText="Interior" />
                    <asp:BoundField DataField="transportadoraIdRedespInterior" HeaderText="Redespacho interior" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:Panel ID="panelInsert" runat="server" CssClass="popup">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div class="popupHeader">
                    <asp:Label ID="Label1" runat="server" Text="Transportadoras do estabelecimento na UF" />
                    <asp:ImageButton ID="imgFechaPanel" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imgFechaPanel_Click" />
                </div>
                <div class="popupBody">
                    <asp:TextBox ID="txtID" runat="server" Visible="false" />
                    <p>Estabelecimento: <asp:DropDownList ID="ddlEstab" runat="server" /></p>
                    <p>UF: <asp:DropDownList ID="ddlUF" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUF_SelectedIndexChanged" /></p>
                    <p>Capital: <asp:DropDownList ID="ddlCidade" runat="server" /></p>
                    <p>Transportadora capital: <asp:DropDownList ID="ddlCapital" runat="server" /></p>
                    <p>Redespacho capital: <asp:DropDownList ID="ddlRedespachoCapital" runat="server" /></p>
                    <p>Transportadora interior: <asp:DropDownList ID="ddlInterior" runat="server" /></p>
                    <p>Redespacho interior: <asp:DropDownList ID="ddlRedespachoInterior" runat="server" /></p>
                </div>
                <asp:Button ID="btnSave" runat="server" Text="Salvar" OnClick="btnSave_Click" />
                <asp:Button ID="btFechar" runat="server" Text="Fechar" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="HiddenTargetControlForModalPopup" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="modalInsert" runat="server" TargetControlID="HiddenTargetControlForModalPopup" PopupControlID="panelInsert" CancelControlID="btFechar" BackgroundCssClass="modalFundo" />
    <asp:Button ID="Button1" runat="server" Style="display:none" />
</asp:Content>
