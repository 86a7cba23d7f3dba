<%@ Page Title="Capitais por UF" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_ufcapital" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2>Capitais por UF</h2>
            <p>
                <asp:Label ID="lblLocalizar" runat="server" AssociatedControlID="txtlocalizar" Text="Localizar:" />
                <asp:TextBox ID="txtlocalizar" runat="server" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <asp:Button ID="btnNovo" runat="server" Text="Novo" OnClick="btnNovo_Click" />
            </p>
            <asp:GridView ID="grdUfCapital" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdUfCapital_PageIndexChanging" OnRowCommand="grdUfCapital_RowCommand" EmptyDataText="Nenhuma cidade encontrada.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("idUfCapital") %>' Text="Visualizar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="paisId" HeaderText="País" />
                    <asp:BoundField DataField="ufId" HeaderText="UF" />
                    <asp:BoundField DataField="ufCapital" HeaderText="Cidade" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:Panel ID="panelInsert" runat="server" CssClass="popup">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div class="popupHeader">Capital</div>
                <div class="popupBody">
                    <asp:TextBox ID="txtID" runat="server" Visible="false" />
                    <p>País: <asp:DropDownList ID="ddlPais" runat="server" /></p>
                    <p>UF: <asp:DropDownList ID="ddlUF" runat="server" /></p>
                    <p>Cidade: <asp:TextBox ID="txtCidade" runat="server" MaxLength="100" /></p>
                </div>
                <asp:Button ID="btnSave" runat="server" Text="Salvar" OnClick="btnSave_Click" />
                <asp:Button ID="btFechar" runat="server" Text="Fechar" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="modalInsert" runat="server" TargetControlID="Button1" PopupControlID="panelInsert" CancelControlID="btFechar" BackgroundCssClass="modalFundo" />
    <asp:Button ID="Button1" runat="server" Style="display:none" />

    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server">
                <asp:Label ID="lblGridHeader" runat="server" Text="Busca" />
                <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                <br />
                <asp:Label ID="lblbusca" runat="server" Text="Informe parte da UF ou da cidade e clique em Pesquisar; em branco lista todas." />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
