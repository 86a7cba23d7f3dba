<%@ Page Title="Perfil de representantes" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_pefrep" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblTitulo" runat="server" Text="Perfil de representantes" CssClass="titulo" />
            <p>
                <asp:Label ID="lblLocalizar" runat="server" AssociatedControlID="txtlocalizar" Text="Nome ou login:" />
                <asp:TextBox ID="txtlocalizar" runat="server" />
                <asp:Label ID="lblGerBusc" runat="server" AssociatedControlID="txtGerBusc" Text="Gerente:" />
                <asp:TextBox ID="txtGerBusc" runat="server" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
            </p>
            <asp:GridView ID="grdReps" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdReps_PageIndexChanging" OnRowCommand="grdReps_RowCommand" OnSelectedIndexChanged="grdReps_SelectedIndexChanged"
                EmptyDataText="Nenhum representante encontrado.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("usuarioLogin") %>' Text="Visualizar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="usuarioLogin" HeaderText="Login" />
                    <asp:BoundField DataField="usuarioNome" HeaderText="Nome" />
                    <asp:BoundField DataField="usuarioEmail" HeaderText="E-mail" />
                    <asp:BoundField DataField="gerenteNome" HeaderText="Gerente" />
                    <asp:CheckBoxField DataField="usuarioAtivo" HeaderText="Ativo" />
                    <asp:CheckBoxField DataField="perIpadMode" HeaderText="iPad" />
                    <asp:CheckBoxField DataField="perWebMode" HeaderText="Web" />
                    <asp:CheckBoxField DataField="perXlsExport" HeaderText="Exporta XLS" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
        <ProgressTemplate>Carregando...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <Triggers>
            <asp:PostBackTrigger ControlID="btnSalvar" />
        </Triggers>
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Representante" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <div class="popupBody">
                    <p><asp:Label ID="lblbusca" runat="server" AssociatedControlID="txtlogin" Text="Login:" />
                        <asp:TextBox ID="txtlogin" runat="server" /></p>
                    <p><asp:Label ID="lblusuario" runat="server" AssociatedControlID="txtUsuario" Text="Nome:" />
                        <asp:TextBox ID="txtUsuario" runat="server" /></p>
                    <p><asp:Label ID="lblemail" runat="server" AssociatedControlID="txtEmail" Text="E-mail:" />
                        <asp:TextBox ID="txtEmail" runat="server" /></p>
                    <p><asp:Label ID="lblGerencia" runat="server" AssociatedControlID="txtGerencia" Text="Gerente:" />
                        <asp:TextBox ID="txtGerencia" runat="server" ReadOnly="true" /></p>
                    <p><asp:Label ID="lblAtivo" runat="server" AssociatedControlID="ckAtivo" Text="Ativo:" /> <asp:CheckBox ID="ckAtivo" runat="server" />
                        <asp:Label ID="lblWebMode" runat="server" AssociatedControlID="ckWebMode" Text="Web:" /> <asp:CheckBox ID="ckWebMode" runat="server" />
                        <asp:Label ID="lblIpad" runat="server" AssociatedControlID="ckIpad" Text="iPad:" /> <asp:CheckBox ID="ckIpad" runat="server" />
                        <asp:Label ID="lblXls" runat="server" AssociatedControlID="ckXlsExport" Text="Exporta XLS:" /> <asp:CheckBox ID="ckXlsExport" runat="server" /></p>
                    <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                    <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
                </div>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
