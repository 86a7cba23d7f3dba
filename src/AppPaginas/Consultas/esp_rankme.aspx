<%@ Page Title="Ranking e metas" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Consultas.esp_rankme" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="uppFiltros" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="load" runat="server" AssociatedUpdatePanelID="uppFiltros">
                <ProgressTemplate>Carregando...</ProgressTemplate>
            </asp:UpdateProgress>
            <div class="filtrosHeader">
                <asp:ImageButton ID="imbFiltros" runat="server" ImageUrl="~/Imagens/Colapse.png" ToolTip="Ocultar filtros" OnClick="imbFiltros_Click" />
                <asp:Label ID="lblFiltrosHeader" runat="server" Text="Ranking e metas de vendas" CssClass="titulo" />
            </div>

            <asp:Panel ID="PnlDetalhes" runat="server" Visible="false" CssClass="popup">
                <div class="popupHeader">
                    <asp:Label ID="Label5" runat="server" Text="Detalhes" />
                    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Imagens/close.png" AlternateText="Fechar" OnClick="imbGridCloseFollow_Click" />
                </div>
                <asp:Panel ID="pnlOperaCell" runat="server">
                    <p>
                        <asp:Label ID="lblDrillCell" runat="server" />
                        <asp:DropDownList ID="drpTipoVisCell" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpTipoVisCell_SelectedIndexChanged">
                            <asp:ListItem Value="0" Text="Por emissor" />
                            <asp:ListItem Value="1" Text="Por dia" />
                        </asp:DropDownList>
                        <asp:ImageButton ID="btnExportarExcelViscell" runat="server" ImageUrl="~/Imagens/excel.png" AlternateText="Exportar para Excel" OnClick="ExportarExcelViscell_Click" />
                    </p>
                    <p>
                        <asp:Image ID="imgTeam" runat="server" AlternateText="" />
                        Conta: <asp:Label ID="lblConta" runat="server" />
                        <asp:Label ID="lblvalor" runat="server" />
                    </p>
                    <asp:GridView ID="grdOperaCell" runat="server" AutoGenerateColumns="false" OnRowCommand="grdOperaCell_RowCommand" EmptyDataText="Nenhum emissor nesta conta.">
                        <Columns>
                            <asp:BoundField DataField="codigo" HeaderText="Emissor" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                            <asp:BoundField DataField="nome" HeaderText="Nome" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                            <asp:BoundField DataField="faturado" HeaderText="Faturado líquido" DataFormatString="{0:n2}" />
                            <asp:BoundField DataField="meta" HeaderText="Meta" DataFormatString="{0:n2}" />
                            <asp:BoundField DataField="percentual" HeaderText="% da meta" DataFormatString="{0:n2}" />
                            <asp:TemplateField HeaderText="Ver emissor">
                                <ItemTemplate>
                                    <asp:LinkButton ID="lnkEmissor" runat="server" CommandName="Selecionar" CommandArgument='<%# Eval("codigo") %>' Text="Selecionar" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Panel ID="pnlCellDrill" runat="server" Visible="false">
                        <asp:GridView ID="grdCelulaDay" runat="server" AutoGenerateColumns="false" Visible="false" EmptyDataText="Nenhum movimento no mês.">
                            <Columns>
                                <asp:BoundField DataField="dia" HeaderText="Dia" DataFormatString="{0:dd/MM/yyyy}" />
                                <asp:BoundField DataField="faturado" HeaderText="Faturado" DataFormatString="{0:n2}" />
                                <asp:BoundField DataField="devolvido" HeaderText="Devolvido" DataFormatString="{0:n2}" />
                                <asp:BoundField DataField="liquido" HeaderText="Líquido" DataFormatString="{0:n2}" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="pnlDrillStat" runat="server">
                    <p><asp:Label ID="lblDrillType" runat="server" /></p>
                    <asp:GridView ID="grdStatusDetalhe" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdStatusDetalhe_RowDataBound" EmptyDataText="Nenhum pedido.">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:ImageButton ID="Select" runat="server" ImageUrl="~/Imagens/lupa.png" AlternateText="Detalhes" CommandArgument='<%# Eval("pedidoId") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="pedidoId" HeaderText="Pedido" />
                            <asp:BoundField DataField="opData" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy}" />
                            <asp:BoundField DataField="itemDescricao" HeaderText="Produto" />
                            <asp:BoundField DataField="valor" HeaderText="Valor" DataFormatString="{0:n2}" />
                        </Columns>
                    </asp:GridView>
                </asp:Panel>
            </asp:Panel>

            <asp:Panel ID="pnlFiltros" runat="server">
                <asp:Panel ID="pnlOperador" runat="server">
                    <asp:Label ID="lblmes" runat="server" Text="Mês:" AssociatedControlID="drpMes" />
                    <asp:DropDownList ID="drpMes" runat="server">
                        <asp:ListItem Value="1" Text="Janeiro" />
                        <asp:ListItem Value="2" Text="Fevereiro" />
                        <asp:ListItem Value="3" Text="Março" />
                        <asp:ListItem Value="4" Text="Abril" />
                        <asp:ListItem Value="5" Text="Maio" />
                        <asp:ListItem Value="6" Text="Junho" />
                        <asp:ListItem Value="7" Text="Julho" />
                        <asp:ListItem Value="8" Text="Agosto" />
                        <asp:ListItem Value="9" Text="Setembro" />
                        <asp:ListItem Value="10" Text="Outubro" />
                        <asp:ListItem Value="11" Text="Novembro" />
                        <asp:ListItem Value="12" Text="Dezembro" />
                    </asp:DropDownList>
                    <asp:Label ID="Lblanio" runat="server" Text="Ano:" AssociatedControlID="drpAno" />
                    <asp:DropDownList ID="drpAno" runat="server">
                        <asp:ListItem Value="2020" Text="2020" />
                        <asp:ListItem Value="2021" Text="2021" />
                        <asp:ListItem Value="2022" Text="2022" />
                        <asp:ListItem Value="2023" Text="2023" />
                        <asp:ListItem Value="2024" Text="2024" />
                        <asp:ListItem Value="2025" Text="2025" />
                        <asp:ListItem Value="2026" Text="2026" />
                        <asp:ListItem Value="2027" Text="2027" />
                        <asp:ListItem Value="2028" Text="2028" />
                        <asp:ListItem Value="2029" Text="2029" />
                        <asp:ListItem Value="2030" Text="2030" />
                        <asp:ListItem Value="2031" Text="2031" />
                        <asp:ListItem Value="2032" Text="2032" />
                        <asp:ListItem Value="2033" Text="2033" />
                        <asp:ListItem Value="2034" Text="2034" />
                        <asp:ListItem Value="2035" Text="2035" />
                    </asp:DropDownList>
                    <asp:Label ID="lblUserLog" runat="server" Text="Emissor:" AssociatedControlID="drpEmissor" />
                    <asp:DropDownList ID="drpEmissor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpEmissor_SelectedIndexChanged" />
                    <asp:Label ID="lblMerc" runat="server" Text="Mercado:" />
                    <asp:Label ID="lblMercado" runat="server" />
                </asp:Panel>
            </asp:Panel>

            <table class="totais">
                <tr>
                    <td rowspan="3"><asp:Image ID="imgOper" runat="server" ImageUrl="~/ImagemCliente/operador.png" AlternateText="" /></td>
                    <td colspan="4"><asp:Label ID="LblUserName" runat="server" CssClass="titulo" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="LbltotalFat" runat="server" Text="Total faturado:" /> <asp:Label ID="lblVtotalFat" runat="server" /></td>
                    <td><asp:Label ID="LbltotalDev" runat="server" Text="Total devolvido:" /> <asp:Label ID="lblVtotalDev" runat="server" /></td>
                    <td><asp:Label ID="lblLiquid" runat="server" Text="Total líquido:" /> <asp:Label ID="lblVliquid" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Image ID="imgFlag" runat="server" ImageUrl="~/ImagemCliente/flag.png" AlternateText="" /> <asp:Label ID="LblMeta" runat="server" Text="Meta:" /> <asp:Label ID="lblVmeta" runat="server" /></td>
                    <td><asp:Label ID="LblPeraT" runat="server" Text="Meta atingida:" /> <asp:Label ID="lblPercReached" runat="server" /></td>
                    <td><asp:Image ID="imgMetaStat" runat="server" Visible="false" AlternateText="Meta superada" /></td>
                </tr>
            </table>

            <p><asp:Label ID="lblDesenp" runat="server" Text="Pedidos por status" CssClass="titulo" /></p>
            <asp:GridView ID="grdStats" runat="server" AutoGenerateColumns="false" OnRowCommand="grdStats_RowCommand" EmptyDataText="Nenhum pedido no mês.">
                <Columns>
                    <asp:BoundField DataField="status" HeaderText="Status" />
                    <asp:BoundField DataField="quantidade" HeaderText="Pedidos" />
                    <asp:BoundField DataField="valor" HeaderText="Valor" DataFormatString="{0:n2}" />
                    <asp:TemplateField HeaderText="Detalhar">
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkStatus" runat="server" CommandName="Selecionar" CommandArgument='<%# Eval("status") %>' Text="Selecionar" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>

            <p>
                <asp:Label ID="lblvisao" runat="server" Text="Visão:" AssociatedControlID="drpVisao" />
                <asp:DropDownList ID="drpVisao" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpVisao_SelectedIndexChanged">
                    <asp:ListItem Value="1" Text="Contas de vendas" />
                    <asp:ListItem Value="2" Text="Por dia" />
                    <asp:ListItem Value="3" Text="Por produto" />
                </asp:DropDownList>
                <asp:ImageButton ID="btnExportarExcel" runat="server" ImageUrl="~/Imagens/excel.png" AlternateText="Exportar para Excel" OnClick="exportarExcel_Click" />
            </p>

            <asp:Panel ID="pnlListConta" runat="server">
                <asp:GridView ID="grdListConta" runat="server" AutoGenerateColumns="false" OnRowCommand="grdListConta_RowCommand" EmptyDataText="Nenhuma conta de vendas neste mercado.">
                    <Columns>
                        <asp:BoundField DataField="codigo" HeaderText="Conta" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                        <asp:BoundField DataField="nome" HeaderText="Nome" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                        <asp:BoundField DataField="faturado" HeaderText="Faturado líquido" />
                        <asp:BoundField DataField="meta" HeaderText="Meta" />
                        <asp:BoundField DataField="percentual" HeaderText="% da meta" DataFormatString="{0:n2}" />
                        <asp:TemplateField HeaderText="Detalhar">
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkConta" runat="server" CommandName="Selecionar" CommandArgument='<%# Eval("codigo") + "|" + Eval("faturado") + "|" + Eval("meta") %>' Text="Selecionar" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <p>
                    <asp:Label ID="lblVLRtotalFatLeg" runat="server" Text="Total faturado:" /> <asp:Label ID="lblVLRtotalFat" runat="server" />
                    <asp:Label ID="LabellblVLRtotalFatMeta" runat="server" Text="Total da meta:" /> <asp:Label ID="lblVLRtotalMeta" runat="server" />
                    <asp:Label ID="LblMetaAting" runat="server" Text="Meta atingida:" /> <asp:Label ID="LblVLRMetaAting" runat="server" />
                    <asp:Image ID="Imgchamp" runat="server" AlternateText="" />
                </p>
            </asp:Panel>
            <asp:Panel ID="pnlPayDay" runat="server" Visible="false">
                <asp:GridView ID="grdPayDay" runat="server" AutoGenerateColumns="false" EmptyDataText="Nenhum movimento no mês.">
                    <Columns>
                        <asp:BoundField DataField="dia" HeaderText="Dia" DataFormatString="{0:dd/MM/yyyy}" />
                        <asp:BoundField DataField="faturado" HeaderText="Faturado" DataFormatString="{0:n2}" />
                        <asp:BoundField DataField="devolvido" HeaderText="Devolvido" DataFormatString="{0:n2}" />
                        <asp:BoundField DataField="liquido" HeaderText="Líquido" DataFormatString="{0:n2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlOperaProd" runat="server" Visible="false">
                <asp:GridView ID="grdOperaProd" runat="server" AutoGenerateColumns="false" EmptyDataText="Nenhum movimento no mês.">
                    <Columns>
                        <asp:BoundField DataField="itemId" HeaderText="Produto" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                        <asp:BoundField DataField="itemDescricao" HeaderText="Descrição" HtmlEncode="false" ConvertEmptyStringToNull="false" />
                        <asp:BoundField DataField="faturado" HeaderText="Faturado" DataFormatString="{0:n2}" />
                        <asp:BoundField DataField="devolvido" HeaderText="Devolvido" DataFormatString="{0:n2}" />
                        <asp:BoundField DataField="liquido" HeaderText="Líquido" DataFormatString="{0:n2}" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
