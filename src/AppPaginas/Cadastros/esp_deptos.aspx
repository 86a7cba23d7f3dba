<%@ Page Title="Departamentos" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_deptos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2>Departamentos</h2>
            <p>
                <asp:Label ID="lblLocalizar" runat="server" AssociatedControlID="txtlocalizar" Text="Localizar departamento:" />
                <asp:TextBox ID="txtlocalizar" runat="server" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" CausesValidation="false" />
                <asp:Button ID="btnNovo" runat="server" Text="Novo" OnClick="btnNovo_Click" CausesValidation="false" />
            </p>
            <asp:GridView ID="grdDeptos" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdDeptos_PageIndexChanging" OnRowCommand="grdDeptos_RowCommand" EmptyDataText="Nenhum departamento encontrado.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("IdDepto") %>' Text="Visualizar" CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="IdDepto" HeaderText="Código" />
                    <asp:BoundField DataField="nomeDepto" HeaderText="Nome" />
                    <asp:BoundField DataField="descricaoDepto" HeaderText="Descrição" />
                    <asp:TemplateField HeaderText="Ativo">
                        <ItemTemplate><%# Eval("ativoDepto").ToString() == "1" ? "Sim" : "Não" %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ordemDepto" HeaderText="Ordem" />
                    <asp:BoundField DataField="idDeptoPai" HeaderText="Departamento pai" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Departamento" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" CausesValidation="false" />
                </div>
                <div class="popupBody">
                    <asp:Label ID="lblbusca" runat="server" Text="Dados do departamento" />
                    <asp:HiddenField ID="hdfIdDepto" runat="server" />
                    <p>Nome: <asp:TextBox ID="txtNomeDepto" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="rfvNomeDepto" runat="server" ControlToValidate="txtNomeDepto" ValidationGroup="depto" ErrorMessage="Informe o nome." Text="*" /></p>
                    <p>Descrição: <asp:TextBox ID="txtDescricaoDepto" runat="server" MaxLength="200" /></p>
                    <p><asp:CheckBox ID="chkAtivo" runat="server" Text="Ativo" /></p>
                    <p>Ordem: <asp:TextBox ID="txtOrdemDepto" runat="server" MaxLength="5" />
                        <asp:RequiredFieldValidator ID="rfvOrdemDepto" runat="server" ControlToValidate="txtOrdemDepto" ValidationGroup="depto" ErrorMessage="Informe a ordem." Text="*" /></p>
                    <p><asp:CheckBox ID="chkSubDepto" runat="server" Text="Subdepartamento de:" AutoPostBack="true" OnCheckedChanged="chkSubDepto_CheckedChanged" />
                        <asp:DropDownList ID="drpDepartamentoPai" runat="server" DataTextField="nomeDepto" DataValueField="IdDepto" Enabled="false" /></p>
                    <asp:Button ID="btnSave" runat="server" Text="Salvar" OnClick="btnSave_Click" ValidationGroup="depto" />
                    <asp:Button ID="btFechar" runat="server" Text="Fechar" OnClick="btFechar_Click" CausesValidation="false" />
                </div>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
