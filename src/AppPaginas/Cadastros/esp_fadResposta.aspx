<%@ Page Title="Aprovação de devolução" Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_fadResposta" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Aprovação de devolução</title>
    <link href="~/Estilos/Onco.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="Corpo" runat="server">
        <asp:ScriptManager ID="smMaster" runat="server" />
        <onco:CtlAlertOnco ID="CtlAlertOnco" runat="server" />
        <onco:CtlOptionOnco ID="CtlOptionOnco" runat="server" />
        <div class="conteudo">
            <asp:Panel ID="pnlGrid" runat="server" Visible="false">
                <div class="popupHeader">
                    <asp:Label ID="lblGridHeader" runat="server" Text="Aprovação de devolução" CssClass="titulo" />
                    <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
                </div>
                <asp:Panel ID="pnlBusca" runat="server">
                    <asp:Label ID="lbltitulo" runat="server" Text="Nota fiscal" CssClass="titulo" />
                    <table>
                        <tr>
                            <td><asp:Label ID="lblEstaIn" runat="server" Text="Estabelecimento:" AssociatedControlID="txtEstabIn" /></td>
                            <td><asp:TextBox ID="txtEstabIn" runat="server" Width="60px" /></td>
                            <td><asp:Label ID="lblPedidoIn" runat="server" Text="Pedido:" AssociatedControlID="txtPedidoIn" /></td>
                            <td><asp:TextBox ID="txtPedidoIn" runat="server" Width="100px" /></td>
                            <td><asp:Label ID="lblNfIn" runat="server" Text="Nota fiscal:" AssociatedControlID="txtNfIn" /></td>
                            <td><asp:TextBox ID="txtNfIn" runat="server" Width="100px" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblSerieIn" runat="server" Text="Série:" AssociatedControlID="txtSerieIn" /></td>
                            <td><asp:TextBox ID="txtSerieIn" runat="server" Width="60px" /></td>
                            <td><asp:Label ID="lblUserIn" runat="server" Text="Usuário:" AssociatedControlID="txtUserIn" /></td>
                            <td><asp:TextBox ID="txtUserIn" runat="server" Width="100px" /></td>
                            <td><asp:Label ID="lbldata" runat="server" Text="Emissão:" AssociatedControlID="txtDataNf" /></td>
                            <td><asp:TextBox ID="txtDataNf" runat="server" Width="100px" /></td>
                        </tr>
                    </table>

                    <asp:Label ID="lblHead1" runat="server" Text="Cliente" CssClass="titulo" />
                    <table>
                        <tr>
                            <td><asp:Label ID="lblRazao" runat="server" Text="Razão social:" AssociatedControlID="txtrazao" /></td>
                            <td colspan="3"><asp:TextBox ID="txtrazao" runat="server" Width="400px" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblEndereco" runat="server" Text="Endereço:" AssociatedControlID="txtEnd" /></td>
                            <td><asp:TextBox ID="txtEnd" runat="server" Width="300px" /></td>
                            <td><asp:Label ID="lblBairro" runat="server" Text="Bairro:" AssociatedControlID="txtBairro" /></td>
                            <td><asp:TextBox ID="txtBairro" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblCidade" runat="server" Text="Cidade:" AssociatedControlID="txtCidade" /></td>
                            <td><asp:TextBox ID="txtCidade" runat="server" /></td>
                            <td><asp:Label ID="lblestado" runat="server" Text="UF:" AssociatedControlID="txtUf" /></td>
                            <td><asp:TextBox ID="txtUf" runat="server" Width="40px" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblCep" runat="server" Text="CEP:" AssociatedControlID="txtcep" /></td>
                            <td><asp:TextBox ID="txtcep" runat="server" Width="100px" /></td>
                            <td><asp:Label ID="lblTransp" runat="server" Text="Transportadora:" AssociatedControlID="txtTransporta" /></td>
                            <td><asp:TextBox ID="txtTransporta" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblObsNf" runat="server" Text="Observação da NF:" AssociatedControlID="txtObsNF" /></td>
                            <td colspan="3"><asp:TextBox ID="txtObsNF" runat="server" Width="400px" /></td>
                        </tr>
                    </table>

                    <asp:Label ID="Label3" runat="server" Text="Itens devolvidos" CssClass="titulo" />
                    <asp:GridView ID="gridDevo" runat="server" AutoGenerateColumns="false" EmptyDataText="Nenhum item devolvido.">
                        <Columns>
                            <asp:BoundField DataField="fadCodItem" HeaderText="Código" />
                            <asp:BoundField DataField="fadDescItem" HeaderText="Descrição" />
                            <asp:BoundField DataField="fadDtValidLote" HeaderText="Validade do lote" DataFormatString="{0:dd/MM/yyyy}" />
                            <asp:BoundField DataField="fadLote" HeaderText="Lote" />
                            <asp:BoundField DataField="fadQtdOrig" HeaderText="Qtd. NF" />
                            <asp:BoundField DataField="fadQtdDevolucao" HeaderText="Qtd. devolução" />
                            <asp:BoundField DataField="fadPrecoUnit" HeaderText="Preço unitário" DataFormatString="{0:n2}" />
                            <asp:BoundField DataField="fadTotalDevolucao" HeaderText="Total devolução" DataFormatString="{0:n2}" />
                            <asp:BoundField DataField="fadNatOp" HeaderText="Natureza de operação" />
                        </Columns>
                    </asp:GridView>
                    <p>
                        <asp:Label ID="lblNfTot" runat="server" Text="Total da NF:" AssociatedControlID="txtTotalNf" />
                        <asp:TextBox ID="txtTotalNf" runat="server" Width="120px" />
                        <asp:Label ID="lblValorTotal" runat="server" Text="Total da devolução:" />
                        <asp:Label ID="lblGrandTotal" runat="server" />
                    </p>
                    <p>
                        <asp:Label ID="lblObs" runat="server" Text="Observação:" AssociatedControlID="txtObs" /><br />
                        <asp:TextBox ID="txtObs" runat="server" TextMode="MultiLine" Rows="3" Width="500px" />
                    </p>

                    <table>
                        <tr>
                            <td><asp:CheckBox ID="ckSeloOk" runat="server" /> <asp:Label ID="lblSeloOk" runat="server" Text="Selo conferido" AssociatedControlID="ckSeloOk" /></td>
                            <td><asp:CheckBox ID="ckCartaConf" runat="server" /> <asp:Label ID="lblCarta" runat="server" Text="Carta de correção" AssociatedControlID="ckCartaConf" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMotivo" runat="server" Text="Motivo:" AssociatedControlID="drpMotDevo" /></td>
                            <td><asp:DropDownList ID="drpMotDevo" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblDest" runat="server" Text="Destinatários:" AssociatedControlID="txtMailDest" /></td>
                            <td><asp:TextBox ID="txtMailDest" runat="server" Width="400px" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMailDestCc" runat="server" Text="Cópia para:" AssociatedControlID="txtMailDestCc" /></td>
                            <td><asp:TextBox ID="txtMailDestCc" runat="server" Width="400px" /></td>
                        </tr>
                    </table>

                    <label for="txtObsGen">Justificativa:</label><br />
                    <asp:TextBox ID="txtObsGen" runat="server" TextMode="MultiLine" Rows="3" Width="500px" />
                    <table>
                        <tr>
                            <td><asp:Label ID="lblUsuAut" runat="server" Text="Usuário aprovador:" AssociatedControlID="txtUsuAut" /></td>
                            <td><asp:TextBox ID="txtUsuAut" runat="server" /></td>
                            <td><asp:Label ID="lblSenhaAut" runat="server" Text="Senha:" AssociatedControlID="txtSenhaAut" /></td>
                            <td><asp:TextBox ID="txtSenhaAut" runat="server" TextMode="Password" /></td>
                        </tr>
                    </table>
                    <asp:Button ID="btnSalvar" runat="server" Text="Aprovar" OnClick="btnSalvar_Click" />
                    <asp:Button ID="btnCancelar" runat="server" Text="Reprovar" OnClick="btnCancelar_Click" />
                </asp:Panel>
            </asp:Panel>
        </div>
    </form>
</body>
</html>
