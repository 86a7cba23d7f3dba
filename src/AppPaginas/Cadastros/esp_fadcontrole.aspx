<%@ Page Title="Controle de devoluções" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.esp_fadcontrole" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="uppFiltros" runat="server">
    <Triggers>
        <asp:PostBackTrigger ControlID="btnxls" />
        <asp:PostBackTrigger ControlID="grvAnexo" />
    </Triggers>
    <ContentTemplate>
        <onco:CtlAlertOnco ID="ControlAlertOnco" runat="server" />
        <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
            <ProgressTemplate>Carregando...</ProgressTemplate>
        </asp:UpdateProgress>

        <div class="filtrosHeader">
            <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
            <asp:Label ID="lblFiltrosHeader" runat="server" Text="Controle de devoluções" />
        </div>
        <asp:Panel ID="pnlFiltros" runat="server" CssClass="filtros">
            <asp:Label ID="lblRegistro" runat="server" Text="Registro:" AssociatedControlID="txtregistro" />
            <asp:TextBox ID="txtregistro" runat="server" Width="80px" />
            <asp:Label ID="lblNumeroPedido" runat="server" Text="Pedido (exportação):" AssociatedControlID="txtNumeroPedido" />
            <asp:TextBox ID="txtNumeroPedido" runat="server" Width="100px" />
            <asp:Button ID="btnfiltrar" runat="server" Text="Filtrar" OnClick="btnfiltrar_Click" />
            <asp:Button ID="btnxls" runat="server" Text="Exportar para Excel" OnClick="btxls_Click" />
            <asp:Button ID="btnAddNew" runat="server" Text="Nova devolução" OnClick="btnAddNew_Click" />
        </asp:Panel>

        <asp:GridView ID="grdFads" runat="server" AutoGenerateColumns="false" EmptyDataText="Nenhuma devolução encontrada." OnRowCommand="grdFads_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkVisualizar" runat="server" CommandName="Visualizar" CommandArgument='<%# Eval("fadId") %>' Text="Visualizar" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="fadId" HeaderText="Registro" />
                <asp:BoundField DataField="fadDataEmiss" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
                <asp:BoundField DataField="usuarioId" HeaderText="Usuário" />
                <asp:BoundField DataField="estabelecimentoId" HeaderText="Estab." />
                <asp:BoundField DataField="nr_pedCli" HeaderText="Pedido" />
                <asp:BoundField DataField="nr_nota_fis" HeaderText="NF" />
                <asp:BoundField DataField="serie" HeaderText="Série" />
                <asp:BoundField DataField="fadTotalDev" HeaderText="Total" DataFormatString="{0:n2}" />
                <asp:TemplateField HeaderText="Selo">
                    <ItemTemplate><asp:Image ID="imgSelo" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadSelo")) %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Gerência">
                    <ItemTemplate><asp:Image ID="imgGen" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadAut_Gen"), (string)Eval("fadAut_GenResp")) %>' ToolTip='<%# Eval("fadAut_GenResp") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Processo">
                    <ItemTemplate><asp:Image ID="imgProc" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadAut_Proc"), (string)Eval("fadAut_ProcResp")) %>' ToolTip='<%# Eval("fadAut_ProcResp") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Técnica">
                    <ItemTemplate><asp:Image ID="imgTec" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadAut_Tecno"), (string)Eval("fadAut_TecnoResp")) %>' ToolTip='<%# Eval("fadAut_TecnoResp") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Recebimento">
                    <ItemTemplate><asp:Image ID="imgRec" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadAut_Rec"), (string)Eval("fadAut_RecResp")) %>' ToolTip='<%# Eval("fadAut_RecResp") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Expedição">
                    <ItemTemplate><asp:Image ID="imgExp" runat="server" ImageUrl='<%# RetornaImagem((bool)Eval("fadAut_Exp"), (string)Eval("fadAut_ExpResp")) %>' ToolTip='<%# Eval("fadAut_ExpResp") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="E-mail">
                    <ItemTemplate><asp:ImageButton ID="imbMail" runat="server" CommandName="mail" CommandArgument='<%# Eval("fadId") %>' ImageUrl='<%# RetornaImagemMail((bool)Eval("fadMail")) %>' /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>

        <asp:Panel ID="pnlGrid" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="lblGridHeader" runat="server" Text="Devolução" />
                <asp:ImageButton ID="imbGridClose" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridClose_Click" />
            </div>
            <asp:Panel ID="pnlBusca" runat="server" CssClass="popupBody">
                <asp:Label ID="lbltitulo" runat="server" Text="Nota fiscal" />
                <asp:Button ID="btnRefresh" runat="server" Text="Buscar nota fiscal" OnClick="btnRefresh_Click" />
                <asp:Button ID="btnAddFollow" runat="server" Text="Follow-up" OnClick="btnAddFollow_Click" />
                <asp:Button ID="btnAddAnexo" runat="server" Text="Anexos" OnClick="btnAddAnexo_Click" />
                <table>
                    <tr>
                        <td><asp:Label ID="lblfadid" runat="server" Text="Registro:" AssociatedControlID="txtFadId" /></td>
                        <td><asp:TextBox ID="txtFadId" runat="server" Width="80px" /></td>
                        <td><asp:Label ID="lblEstaIn" runat="server" Text="Estabelecimento:" AssociatedControlID="txtEstabIn" /></td>
                        <td><asp:TextBox ID="txtEstabIn" runat="server" Width="60px" /></td>
                        <td><asp:Label ID="lblPedidoIn" runat="server" Text="Pedido:" AssociatedControlID="txtPedidoIn" /></td>
                        <td><asp:TextBox ID="txtPedidoIn" runat="server" Width="100px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblNfIn" runat="server" Text="Nota fiscal:" AssociatedControlID="txtNfIn" /></td>
                        <td><asp:TextBox ID="txtNfIn" runat="server" Width="100px" /></td>
                        <td><asp:Label ID="lblSerieIn" runat="server" Text="Série:" AssociatedControlID="txtSerieIn" /></td>
                        <td><asp:TextBox ID="txtSerieIn" runat="server" Width="60px" /></td>
                        <td><asp:Label ID="lblUserIn" runat="server" Text="Usuário:" AssociatedControlID="txtUserIn" /></td>
                        <td><asp:TextBox ID="txtUserIn" runat="server" Width="100px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lbldata" runat="server" Text="Emissão:" AssociatedControlID="txtDataNf" /></td>
                        <td><asp:TextBox ID="txtDataNf" runat="server" Width="100px" /></td>
                        <td><asp:Label ID="lbltipoDev" runat="server" Text="Tipo de devolução:" AssociatedControlID="drpTipoDev" /></td>
                        <td colspan="3">
                            <asp:DropDownList ID="drpTipoDev" runat="server">
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Total" Value="T" />
                                <asp:ListItem Text="Parcial" Value="P" />
                                <asp:ListItem Text="Recusa" Value="R" />
                            </asp:DropDownList>
                        </td>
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

                <asp:Label ID="Label3" runat="server" Text="Itens da nota fiscal" CssClass="titulo" />
                <asp:Button ID="btnSelecNfs" runat="server" Text="Devolução total" OnClick="btnSelecNfs_Click" />
                <asp:GridView ID="gridDevo" runat="server" AutoGenerateColumns="false" OnRowDataBound="gridDevo_RowDataBound" OnRowEditing="gridDevo_RowEditing" OnRowUpdating="gridDevo_RowUpdating">
                    <Columns>
                        <asp:BoundField DataField="itemId" HeaderText="Código" HtmlEncode="false" />
                        <asp:BoundField DataField="itemDescricao" HeaderText="Descrição" HtmlEncode="false" />
                        <asp:BoundField DataField="dataValidadeLote" HeaderText="Validade do lote" />
                        <asp:BoundField DataField="lote" HeaderText="Lote" HtmlEncode="false" />
                        <asp:BoundField DataField="quantidadeSaldo" HeaderText="Saldo" />
                        <asp:TemplateField HeaderText="Qtd. devolução">
                            <ItemTemplate>
                                <asp:TextBox ID="txtquantidade" runat="server" Width="60px" AutoPostBack="true" OnTextChanged="txtQuantidade_TextChanged" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="precoUnitario" HeaderText="Preço unitário" DataFormatString="{0:0.00}" />
                        <asp:TemplateField HeaderText="Total devolução">
                            <ItemTemplate><asp:Label ID="lblTotal" runat="server" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="natOperacao" HeaderText="Natureza de operação" HtmlEncode="false" />
                        <asp:BoundField DataField="quantidade" HeaderText="Qtd. NF" />
                        <asp:BoundField DataField="valorTotalItem" HeaderText="Total do item" DataFormatString="{0:n2}" />
                        <asp:BoundField DataField="quantidadeDevolucao" HeaderText="" />
                    </Columns>
                </asp:GridView>
                <p>
                    <asp:Label ID="lblNfTot" runat="server" Text="Total da NF:" AssociatedControlID="txtTotalNf" />
                    <asp:TextBox ID="txtTotalNf" runat="server" Width="120px" />
                    <asp:Label ID="lblValorTotal" runat="server" Text="Total da devolução:" />
                    <asp:Label ID="lblGrandTotal" runat="server" Text="0,00" />
                </p>
                <p>
                    <asp:Label ID="lblObs" runat="server" Text="Observação:" AssociatedControlID="txtObs" /><br />
                    <asp:TextBox ID="txtObs" runat="server" TextMode="MultiLine" Rows="3" Width="500px" />
                </p>

                <asp:Panel ID="pnlStatus" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="lblGer" runat="server" Text="Gerência" /></td>
                            <td><asp:Label ID="lblProc" runat="server" Text="Processo" /></td>
                            <td><asp:Label ID="lblTec" runat="server" Text="Técnica" /></td>
                            <td><asp:Label ID="lblRec" runat="server" Text="Recebimento" /></td>
                            <td><asp:Label ID="lblExp" runat="server" Text="Expedição" /></td>
                        </tr>
                        <tr>
                            <td><asp:Image ID="ImgApvGen" runat="server" /> <asp:Label ID="lblgenTxt" runat="server" /></td>
                            <td><asp:Image ID="ImgApvProc" runat="server" /> <asp:Label ID="lblprocTxt" runat="server" /></td>
                            <td><asp:Image ID="ImgApvTec" runat="server" /> <asp:Label ID="lbltecTxt" runat="server" /></td>
                            <td><asp:Image ID="ImgApvRec" runat="server" /> <asp:Label ID="lblRecTxt" runat="server" /></td>
                            <td><asp:Image ID="ImgApvExp" runat="server" /> <asp:Label ID="lblexpTxt" runat="server" /></td>
                        </tr>
                    </table>
                </asp:Panel>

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
                        <td><asp:Label ID="lblDest" runat="server" Text="Destinatários (separados por ;):" AssociatedControlID="txtMailDest" /></td>
                        <td><asp:TextBox ID="txtMailDest" runat="server" Width="400px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblMailDestCc" runat="server" Text="Cópia para (separados por ;):" AssociatedControlID="txtMailDestCc" /></td>
                        <td><asp:TextBox ID="txtMailDestCc" runat="server" Width="400px" /></td>
                    </tr>
                </table>

                <asp:Panel ID="pnlSac" runat="server">
                    Etapa:
                    <asp:DropDownList ID="drpStage" runat="server">
                        <asp:ListItem Text="Manter etapa atual" Value="0" />
                        <asp:ListItem Text="Gerência" Value="1" />
                        <asp:ListItem Text="Processo" Value="2" />
                        <asp:ListItem Text="Técnica" Value="3" />
                        <asp:ListItem Text="Recebimento" Value="4" />
                        <asp:ListItem Text="Expedição" Value="5" />
                        <asp:ListItem Text="Finalizar" Value="6" />
                    </asp:DropDownList>
                </asp:Panel>

                <asp:Button ID="btnSalvarAlter" runat="server" Text="Salvar Alterações" OnClick="btnSalvarAlter_Click" />
                <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            </asp:Panel>
        </asp:Panel>

        <asp:Panel ID="pnlBuscaNf" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="Label1" runat="server" Text="Buscar nota fiscal" />
                <asp:ImageButton ID="imbGridCloseNf" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridCloseNF_Click" />
            </div>
            <div class="popupBody">
                <asp:Label ID="Label2" runat="server" Text="Informe os filtros e escolha a nota fiscal." />
                <table>
                    <tr>
                        <td><asp:Label ID="lblEstab" runat="server" Text="Estabelecimento:" AssociatedControlID="drpEstab" /></td>
                        <td><asp:DropDownList ID="drpEstab" runat="server" /></td>
                        <td><asp:Label ID="lblbuscaped" runat="server" Text="Pedido:" AssociatedControlID="txtBuscaPed" /></td>
                        <td><asp:TextBox ID="txtBuscaPed" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblNf" runat="server" Text="Nota fiscal:" AssociatedControlID="txtBuscaNfs" /></td>
                        <td><asp:TextBox ID="txtBuscaNfs" runat="server" /></td>
                        <td><asp:Label ID="lblserie" runat="server" Text="Série:" AssociatedControlID="txtSerie" /></td>
                        <td><asp:TextBox ID="txtSerie" runat="server" Width="60px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblProduto" runat="server" Text="Produto:" AssociatedControlID="drpProd" /></td>
                        <td><asp:DropDownList ID="drpProd" runat="server" /></td>
                        <td><asp:Label ID="lblclienteERP" runat="server" Text="Cliente (código ERP):" AssociatedControlID="TxtclienteERP" /></td>
                        <td><asp:TextBox ID="TxtclienteERP" runat="server" /></td>
                    </tr>
                </table>
                <asp:Button ID="btnBusca" runat="server" Text="Buscar" OnClick="btnBusca_Click" />
                <asp:GridView ID="grdHistCli" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" EmptyDataText="Nenhuma nota fiscal encontrada."
                    OnPageIndexChanging="grdHistCli_PageIndexChanging" OnRowCommand="grdHistCli_RowCommand">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkSelecionar" runat="server" CommandName="Selecionar" Text="Selecionar"
                                    CommandArgument='<%# Eval("estabelecimentoId") + "|" + Eval("nr_nota_fis") + "|" + Eval("serie") + "|" + Eval("nr_pedCli") + "|False|False|False|False||False||False|" %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="estabelecimentoId" HeaderText="Estab." />
                        <asp:BoundField DataField="nr_pedCli" HeaderText="Pedido" />
                        <asp:BoundField DataField="nr_nota_fis" HeaderText="NF" />
                        <asp:BoundField DataField="serie" HeaderText="Série" />
                        <asp:BoundField DataField="dataEmissao" HeaderText="Emissão" DataFormatString="{0:dd/MM/yyyy}" />
                        <asp:BoundField DataField="clienteErp" HeaderText="Cliente ERP" />
                        <asp:BoundField DataField="clienteRazao" HeaderText="Cliente" />
                        <asp:BoundField DataField="valorTotalNf" HeaderText="Total da NF" DataFormatString="{0:c}" />
                    </Columns>
                </asp:GridView>
            </div>
        </asp:Panel>

        <asp:Panel ID="pnlPopFollow" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="Label5" runat="server" Text="Follow-up" />
                <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridCloseFollow_Click" />
            </div>
            <div class="popupBody">
                <asp:Label ID="Label4" runat="server" Text="Registre a ocorrência." />
                <table>
                    <tr>
                        <td><asp:Label ID="lblsubject" runat="server" Text="Assunto:" AssociatedControlID="txtFollowSub" /></td>
                        <td><asp:TextBox ID="txtFollowSub" runat="server" Width="400px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOcorrencia" runat="server" Text="Ocorrência:" AssociatedControlID="txtOcorrencia" /></td>
                        <td><asp:TextBox ID="txtOcorrencia" runat="server" TextMode="MultiLine" Rows="4" Width="400px" /></td>
                    </tr>
                </table>
                <asp:Button ID="btnRegFollow" runat="server" Text="Registrar follow-up" OnClick="btnRegFollow_Click" />
                <asp:Button ID="btnRegFollowApv" runat="server" Text="Aprovar etapa" OnClick="btnRegFollowApv_Click" />
                <asp:Button ID="btnRegFollowRpv" runat="server" Text="Reprovar etapa" OnClick="btnRegFollowRpv_Click" />
                <asp:GridView ID="grdFollow" runat="server" AutoGenerateColumns="false" EmptyDataText="Nenhum follow-up registrado." OnRowDataBound="grdFollow_RowDataBound">
                    <Columns>
                        <asp:TemplateField>
                            <HeaderTemplate><asp:CheckBox ID="chlAll" runat="server" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="dataFollow" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
                        <asp:BoundField DataField="usuarioId" HeaderText="Usuário" />
                        <asp:BoundField DataField="assuntoFollow" HeaderText="Assunto" />
                        <asp:BoundField DataField="textoFollow" HeaderText="Mensagem" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="btnRegFollow1" runat="server" Text="Enviar selecionados por e-mail" OnClick="btnRegFollow_Click1" />
            </div>
        </asp:Panel>

        <asp:Panel ID="pnlAnexo" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="Label7" runat="server" Text="Anexos" />
                <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="btnCloseAnexo_Click" />
            </div>
            <div class="popupBody">
                <asp:HiddenField ID="hfIdtRegistro" runat="server" />
                <asp:GridView ID="grvAnexo" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDeleting="grvAnexo_RowDeleting" OnRowCommand="grvAnexo_RowCommand">
                    <Columns>
                        <asp:TemplateField HeaderText="Arquivo">
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkDownload" runat="server" Text='<%# Eval("nomeAnexo") %>' CommandArgument='<%# Eval("caminhoAnexo") %>' OnClick="DownloadFile" />
                            </ItemTemplate>
                            <FooterTemplate><asp:FileUpload ID="fuAnexo" runat="server" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="dataAnexo" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
                        <asp:TemplateField>
                            <ItemTemplate><asp:LinkButton ID="lnkExcluir" runat="server" CommandName="Delete" Text="Excluir" /></ItemTemplate>
                            <FooterTemplate><asp:Button ID="btnAnexar" runat="server" CommandName="Insert" Text="Anexar" /></FooterTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:HiddenField ID="hdfTempFolder" runat="server" />
            </div>
        </asp:Panel>

        <asp:Panel ID="pnlMailSend" runat="server" Visible="false" CssClass="popup">
            <div class="popupHeader">
                <asp:Label ID="Label6" runat="server" Text="Enviar follow-up por e-mail" />
                <asp:ImageButton ID="btnCloseFollowMail" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="btnCloseFollowMail_Click" />
            </div>
            <div class="popupBody">
                <asp:Image ID="imgMail" runat="server" ImageUrl="~/ImagemCliente/mailTrue.png" AlternateText="" />
                <asp:Label ID="lblcomDev" runat="server" Text="Comunicado de devolução" />
                <table>
                    <tr>
                        <td><asp:Label ID="lbldestinatario" runat="server" Text="Destinatários (separados por ;):" AssociatedControlID="txtDestFollowMail" /></td>
                        <td><asp:TextBox ID="txtDestFollowMail" runat="server" Width="400px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblMailSubject" runat="server" Text="Assunto:" AssociatedControlID="txtMailSubject" /></td>
                        <td><asp:TextBox ID="txtMailSubject" runat="server" Width="400px" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblMailBody" runat="server" Text="Mensagem:" AssociatedControlID="txtMailBody" /></td>
                        <td><asp:TextBox ID="txtMailBody" runat="server" TextMode="MultiLine" Rows="5" Width="400px" /></td>
                    </tr>
                </table>
                <asp:Button ID="btnFollowSendMail" runat="server" Text="Enviar" OnClick="btnFollowSendMail_Click" />
            </div>
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
</asp:Content>
