<%@ Page Title="Itens por departamento" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_itensDepto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <h2>Itens por departamento</h2>
            <p>
                <asp:Label ID="lblLocalizar" runat="server" AssociatedControlID="drpProdutos" Text="Produto:" />
                <asp:DropDownList ID="drpProdutos" runat="server" DataTextField="itemDescricaoFull" DataValueField="itemId" />
                <asp:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <asp:Button ID="btnNovo" runat="server" Text="Novo" OnClick="btnNovo_Click" />
            </p>
            <asp:GridView ID="grdItensDeptos" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdItensDeptos_PageIndexChanging" OnRowCommand="grdItensDeptos_RowCommand" EmptyDataText="Nenhum item por departamento encontrado.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("ItemId") + ";" + Eval("IdDepto") %>' Text="Visualizar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ItemId" HeaderText="Item" />
                    <asp:BoundField DataField="itemDescricao" HeaderText="Descrição" />
                    <asp:BoundField DataField="nomeDepto" HeaderText="Departamento" />
                    <asp:BoundField DataField="ItemTipoSaida" HeaderText="Tipo de saída" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGrid" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Departamentos do item" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <div class="popupBody">
                    <asp:Label ID="lblbusca" runat="server" Text="Item:" />
                    <asp:TextBox ID="txtitemId" runat="server" Width="60" />
                    <asp:TextBox ID="txtNomeItem" runat="server" />
                    <asp:DropDownList ID="drpItem" runat="server" DataTextField="itemDescricaoFull" DataValueField="itemId" AutoPostBack="true" OnSelectedIndexChanged="drpItem_SelectedIndexChanged" />
                    <p>Tipo de saída:
                        <asp:DropDownList ID="drpItemTipoSaida" runat="server">
                            <asp:ListItem Value="1" Text="Venda" />
                            <asp:ListItem Value="2" Text="Bonificação" />
                        </asp:DropDownList></p>
                    <table>
                        <tr>
                            <td>Departamentos disponíveis<br />
                                <asp:ListBox ID="LstBoxAddDepart" runat="server" SelectionMode="Multiple" Rows="8" DataTextField="nomeDepto" DataValueField="IdDepto" /></td>
                            <td>
                                <asp:Button ID="btnADD" runat="server" Text="&gt;&gt;" OnClick="btnADD_Click" /><br />
                                <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" /></td>
                            <td>Departamentos do item<br />
                                <asp:ListBox ID="LstBoxAtualDepart" runat="server" SelectionMode="Multiple" Rows="8" DataTextField="nomeDepto" DataValueField="IdDepto" /></td>
                        </tr>
                    </table>
                    <asp:Button ID="btnSave" runat="server" Text="Salvar" OnClick="btnSave_Click" />
                    <asp:Button ID="btFechar" runat="server" Text="Fechar" OnClick="btFechar_Click" />
                </div>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
