<%@ Page Title="Regras de reembolso" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_reembolsoregra" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="body" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="body">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div>
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Contrair" AlternateText="Filtros" OnClick="imbFiltros_Click" CausesValidation="false" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Filtros" />
            </div>
            <asp:Panel ID="pnlFiltros" runat="server">
                <p>
                    <asp:Label ID="lblloja" runat="server" Text="Estabelecimento:" />
                    <asp:DropDownList ID="drpEstab" runat="server" />
                    <asp:Label ID="lblproduto" runat="server" Text="Produto:" />
                    <asp:DropDownList ID="drpProd" runat="server" />
                    <asp:Label ID="lblRegra" runat="server" Text="Tipo de regra:" />
                    <asp:DropDownList ID="drpTipoRegra" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpTipoRegra_SelectedIndexChanged" />
                </p>
                <p>
                    <asp:Label ID="lblCliente" runat="server" Text="Cliente:" Visible="false" />
                    <asp:TextBox ID="txtCliente" runat="server" Visible="false" />
                    <ajaxToolkit:AutoCompleteExtender ID="wana" runat="server" TargetControlID="txtCliente" />
                    <asp:Label ID="lblMedico" runat="server" Text="Médico:" Visible="false" />
                    <asp:TextBox ID="txtMedico" runat="server" Visible="false" />
                    <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtMedico" />
                    <asp:Button ID="btnfiltrar" runat="server" Text="Filtrar" OnClick="btnfiltrar_Click" CausesValidation="false" />
                    <asp:Button ID="btnNovo" runat="server" Text="Nova regra" OnClick="btnNovo_Click" CausesValidation="false" />
                </p>
            </asp:Panel>
            <asp:GridView ID="grdReemb" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grdReemb_PageIndexChanging" OnRowCommand="grdReemb_RowCommand" EmptyDataText="Nenhuma regra encontrada.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkVisualizar" runat="server" Text="Visualizar" CommandName="Visualizar" CommandArgument='<%# Eval("idRole") %>' CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="idRole" HeaderText="Código" />
                    <asp:BoundField DataField="cod_estabel" HeaderText="Estabelecimento" />
                    <asp:BoundField DataField="idTipoRole" HeaderText="Tipo" />
                    <asp:BoundField DataField="cliMedDesc" HeaderText="Cliente/Médico" />
                    <asp:BoundField DataField="itemId" HeaderText="Produto" />
                    <asp:BoundField DataField="vlProdVend" HeaderText="Valor produto vendido" DataFormatString="{0:c}" />
                    <asp:BoundField DataField="vlReemb" HeaderText="Valor reembolso" DataFormatString="{0:c}" />
                    <asp:BoundField DataField="percReemb" HeaderText="% reembolso" DataFormatString="{0:n2}" />
                    <asp:BoundField DataField="dataVigIniRole" HeaderText="Vigência inicial" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="dataVigFimRole" HeaderText="Vigência final" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="mercadoRegraID" HeaderText="Regra de mercado" />
                </Columns>
            </asp:GridView>
            <asp:Panel ID="panelInsert" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="Label1" runat="server" Text="Regra de reembolso" />
                    <asp:ImageButton ID="imgFechaPanel" runat="server" ImageUrl="~/Imagens/Fechar.png" AlternateText="Fechar" OnClick="imgFechaPanel_Click" CausesValidation="false" />
                </div>
                <div class="popupBody">
                    <p>Código: <asp:TextBox ID="txtIdRole" runat="server" Enabled="false" /></p>
                    <p>Estabelecimento: <asp:DropDownList ID="drpEstabSecreto" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvdrpEstabSecreto" runat="server" ControlToValidate="drpEstabSecreto" ErrorMessage="Informe o estabelecimento." Text="*" ValidationGroup="regra" /></p>
                    <p>Tipo de regra: <asp:DropDownList ID="drpTipoSecreto" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpTipoSecreto_SelectedIndexChanged" />
                        <asp:RequiredFieldValidator ID="rfvdrpTipoSecreto" runat="server" ControlToValidate="drpTipoSecreto" ErrorMessage="Informe o tipo de regra." Text="*" ValidationGroup="regra" /></p>
                    <p>Regra de mercado: <asp:DropDownList ID="drpMercRegraSecreto" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvdrpMercRegraSecreto" runat="server" ControlToValidate="drpMercRegraSecreto" ErrorMessage="Informe a regra de mercado." Text="*" ValidationGroup="regra" /></p>
                    <p><asp:Label ID="lblCodex" runat="server" Text="Cliente/Médico:" /> <asp:TextBox ID="txtCliMedDesc" runat="server" /></p>
                    <p>Produto: <asp:DropDownList ID="drpProdSecreto" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvProdSecreto" runat="server" ControlToValidate="drpProdSecreto" ErrorMessage="Informe o produto." Text="*" ValidationGroup="regra" /></p>
                    <p>Valor do produto vendido: <asp:TextBox ID="txtVlProdVend" runat="server" AutoPostBack="true" OnTextChanged="txtVlProdVend_TextChanged" /></p>
                    <p>Valor do reembolso: <asp:TextBox ID="txtVlReemb" runat="server" AutoPostBack="true" OnTextChanged="txtVlReemb_TextChanged" /></p>
                    <p>% de reembolso: <asp:TextBox ID="txtPercReemb" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvPercReemb" runat="server" ControlToValidate="txtPercReemb" ErrorMessage="Informe o percentual." Text="*" ValidationGroup="regra" /></p>
                    <p>Vigência de: <asp:TextBox ID="txtDataVigIniRole" runat="server" MaxLength="10" />
                        <asp:RequiredFieldValidator ID="rfvData" runat="server" ControlToValidate="txtDataVigIniRole" ErrorMessage="Informe o início da vigência." Text="*" ValidationGroup="regra" />
                        até: <asp:TextBox ID="txtDataVigFimRole" runat="server" MaxLength="10" />
                        <asp:RequiredFieldValidator ID="rfvtxtDataVigFimRole" runat="server" ControlToValidate="txtDataVigFimRole" ErrorMessage="Informe o fim da vigência." Text="*" ValidationGroup="regra" /></p>
                    <asp:HiddenField ID="hfReembolsoRegraID" runat="server" />
                </div>
                <asp:Button ID="btnSave" runat="server" Text="Salvar" OnClick="btnSave_Click" ValidationGroup="regra" />
                <asp:Button ID="btFechar" runat="server" Text="Fechar" CausesValidation="false" OnClientClick="this.parentNode.style.display='none';return false;" />
                <asp:Button ID="Button1" runat="server" Text="" style="display:none" CausesValidation="false" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
