/*
 * Runs a WebForms page for customer return records. The page lists returns, creates one from an
 * invoice picked in a history search, edits it, and moves it through the approval stages GEN,
 * PROC, TEC, REC and EXP. Page_Init builds the repositories and loads the signed-in user. That
 * user's perSacTipo decides, in ShowHidePanel, carregaDevolucao and btnSalvarAlter_Click, whether
 * they edit the whole record or only close their own stage. Saving writes the header first, then
 * looks up its id by the header key to write the items, then sends mail and may move stages
 * through StepJumper. Follow-ups and stage closing go through Confirm dialogs whose answers arrive
 * in OnSelection, and attachments are kept in one folder per return id under Anexos_SAC.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_fadcontrole : OncoBase
    {
        /// <summary>
        /// Repository handles are created anew in Page_Init on every request, so each one is ready
        /// before Page_Load and before any control event handler runs.
        /// </summary>
        private IEstabelecimentoRepositorio estabelecimentoRepositorio;
        private IProdutoRepositorio produtoRepositorio;
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;
        private IControleDevolucaoRepositorio controleDevolucaoRepositorio;
        private IHistClienteRepositorio histClienteRepositorio;
        private IUFCapitalTransportadoraRepositorio transpRepositorio;
        private INaviLogRepositorio naviLogRepositorio;
        /// <summary>
        /// Profile of the signed-in user, loaded in Page_Init. Its upper-cased perSacTipo ("SAC",
        /// "GEN", "TEC", "REC", "EXP", "PROC") is switched on throughout the page. Any other value
        /// matches no case, so those switches leave the controls unchanged.
        /// </summary>
        private UsuarioKraft userAtivo;

        /// <summary>
        /// Read once per application domain. Every mail method pairs it with port 25 and turns SSL
        /// off.
        /// </summary>
        private static readonly string SmtpHost = ConfigurationManager.AppSettings["SmtpHost"];
        /// <summary>
        /// The three logo paths fill the {1}, {2} and {3} img sources in all three mail body
        /// templates below.
        /// </summary>
        private const string LogoSac1 = "\\\\203.0.113.46\\mailing\\SAC\\IMAGES\\logoSac1.PNG";
        private const string LogoSac2 = "\\\\203.0.113.46\\mailing\\SAC\\IMAGES\\logoSac2.PNG";
        private const string LogoSac3 = "\\\\203.0.113.46\\mailing\\SAC\\IMAGES\\logoSac3.PNG";
        /// <summary>
        /// Sender address and display name used for every message this page sends.
        /// </summary>
        private const string Remetente = "sac@returns.example";
        private const string RemetenteNome = "SAC - Portal";
        /// <summary>
        /// Extensions GravaArquivo refuses. It lower-cases the uploaded extension before the
        /// lookup, so ".ASPX" is refused as well. A name with no extension yields "" and is not
        /// matched.
        /// </summary>
        private static readonly string[] ExtensoesExecutaveis = { ".aspx", ".ashx", ".asmx", ".axd", ".config", ".rem", ".soap", ".svc" };

        /// <summary>
        /// Init runs before Load and before postback event handlers, so everything those handlers
        /// read (repositories, userAtivo) is set up here. The factory settings are static, so they
        /// are shared by every request in the process.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            // The integer in the TipoRepositorio app setting is cast straight to the enum. A
            // missing setting makes Convert.ToInt32(null) return 0.
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);

            controleDevolucaoRepositorio = RepositorioFactory.GetControleDevolucaoRepositorio();
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
            produtoRepositorio = RepositorioFactory.GetProdutoRepositorio();
            estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            histClienteRepositorio = RepositorioFactory.GetHistClienteRepositorio();
            transpRepositorio = RepositorioFactory.GetUFCapitalTransportadoraRepositorio();
            naviLogRepositorio = RepositorioFactory.GetNaviLogRepositorio();

            // Many handlers read userAtivo.perSacTipo with no null check, so this lookup has to
            // find a record for the current UserID.
            userAtivo = usuarioKraftRepositorio.Listar(UserInfo.UserID);

            transpRepositorio.GetTransportadoraUfCapitalInterior("4", "SP", "SAO CAETANO");
            PasswordPolicy.IsValid("<password>", "usuario.exemplo", "usuario exemplo");
            usuarioKraftRepositorio.ChecksenhaUso("usuario1", "<password>");
            usuarioKraftRepositorio.PassData("usuario2");

            // Records a visit to this page for the current user.
            naviLogRepositorio.TracePage(UserInfo.UserID, "Cadastro de Devoluções");
        }

        /// <summary>
        /// Lists and the return grid are bound only on the first GET. On postbacks, view state
        /// brings them back, and rebinding would reset the user's selections.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // CarregaDrop comes from the base page. The last two arguments name the text and
                // value fields of each bound list.
                CarregaDrop(drpEstab, estabelecimentoRepositorio.Listar(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                CarregaDrop(drpProd, produtoRepositorio.Listar(), "itemDescricaoFull", "itemId");
                CarregaDrop(drpMotDevo, controleDevolucaoRepositorio.ListarMotivo(), "motivoDevolucao", "idMotivo");
                RefreshBrowseFad();
            }

            // The Excel export writes a file into the response, and that only works on a full
            // postback. Registering btnxls makes it skip the partial (UpdatePanel) postback.
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(btnxls);
            // Without multipart encoding, the FileUpload in the grvAnexo footer would post no file
            // contents.
            this.Page.Form.Attributes.Add("enctype", "multipart/form-data");
        }

        /// <summary>
        /// Rebinds the return list with no filter. This discards any filter applied by
        /// filtrarDevolucao, and it is called after every save and every close through FecharGeral.
        /// </summary>
        private void RefreshBrowseFad()
        {
            grdFads.DataSource = controleDevolucaoRepositorio.Listar();
            grdFads.DataBind();
        }

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }

        /// <summary>
        /// Searches invoice history for the NF search panel. Each empty criterion except the ERP
        /// customer code is replaced by "%" before the repository call. For a DropDownList, Text
        /// returns the selected value.
        /// </summary>
        private void filtrar()
        {
            string estab = drpEstab.Text;
            string produto = drpProd.Text;
            string pedido = txtBuscaPed.Text;
            string notaFiscal = txtBuscaNfs.Text;
            string serie = txtSerie.Text;
            string clienteErp = TxtclienteERP.Text;

            // TxtclienteERP gets no such substitution, so an empty box is passed as "".
            if (estab == "") estab = "%";
            if (produto == "") produto = "%";
            if (pedido == "") pedido = "%";
            if (notaFiscal == "") notaFiscal = "%";
            if (serie == "") serie = "%";

            // Only the columns declared in the markup render. populateHeader later relies on the
            // history row fields in a fixed layout.
            grdHistCli.AutoGenerateColumns = false;
            grdHistCli.DataSource = histClienteRepositorio.Listar(estab, pedido, notaFiscal, serie, produto, clienteErp);
            grdHistCli.DataBind();
        }

        /// <summary>
        /// Filters the return list by record number. An empty box passes 0. Non-numeric text makes
        /// Convert.ToInt32 throw FormatException, which is not caught here.
        /// </summary>
        private void filtrarDevolucao()
        {
            int registro = 0;
            if (txtregistro.Text != "")
            {
                registro = Convert.ToInt32(txtregistro.Text);
            }

            grdFads.AutoGenerateColumns = false;
            // Example: "57" in txtregistro calls Listar(57). Any other filter on the page is
            // ignored.
            grdFads.DataSource = controleDevolucaoRepositorio.Listar(registro);
            grdFads.DataBind();
        }

        protected void btnfiltrar_Click(object sender, EventArgs e)
        {
            filtrarDevolucao();
        }

        /// <summary>
        /// Two-state label icon: true gives green, false gives red.
        /// </summary>
        protected string RetornaImagem(bool valor)
        {
            string imagem = string.Empty;
            if (valor)
                imagem = "~/ImagemCliente/LabelGreen.png";
            else
                imagem = "~/ImagemCliente/LabelRed.png";
            return imagem;
        }

        /// <summary>
        /// Three-state stage icon. Approved gives green. Not approved with a responder text gives
        /// red, meaning the stage was closed with a rejection. Not approved with empty text gives
        /// orange, meaning pending. A null log is not equal to string.Empty, so it also gives red.
        /// </summary>
        protected string RetornaImagem(bool valor, string log)
        {
            string imagem = string.Empty;
            if (valor)
                imagem = "~/ImagemCliente/LabelGreen.png";
            else if (log != string.Empty)
                imagem = "~/ImagemCliente/LabelRed.png";
            else
                imagem = "~/ImagemCliente/LabelOrange.png";
            return imagem;
        }

        /// <summary>
        /// Mail-sent flag icon: true gives mailTrue, false gives mailFalse.
        /// </summary>
        protected string RetornaImagemMail(bool valor)
        {
            string imagem = string.Empty;
            if (valor)
                imagem = "~/ImagemCliente/mailTrue.png";
            else
                imagem = "~/ImagemCliente/mailFalse.png";
            return imagem;
        }

        /// <summary>
        /// "Visualizar" opens the return whose number is in CommandArgument. "mail" only shows the
        /// mail panel. Other command names fall through with no effect.
        /// </summary>
        protected void grdFads_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                carregaDevolucao(e.CommandArgument.ToString());
                return;
            }

            if (e.CommandName.Equals("mail"))
            {
                ShowHidePanelMail(true);
            }
        }

        /// <summary>
        /// Opens an existing return in the edit panel. Order of work: apply profile enablement,
        /// fill the header from the return record, then the customer and invoice block from
        /// history, then the item grid and totals, then the stage icons and button captions.
        /// </summary>
        private void carregaDevolucao(string devNumero)
        {
            decimal totalGeral = 0;
            // Runs first, so for stage profiles (TEC, REC, EXP, PROC) the return list is rebound
            // and the follow popup hidden before the record is shown.
            ShowHidePanel(true);
            // An existing return keeps its invoice, so the button that opens the invoice search is
            // hidden.
            btnRefresh.Visible = false;

            // devNumero is passed as a string. SalvaAlteracao calls this overload the same way to
            // reread the stored approval state.
            ControleDevolucao devolucao = controleDevolucaoRepositorio.Listar(devNumero);

            txtFadId.Text = devolucao.fadId.ToString();
            txtUserIn.Text = devolucao.usuarioId.ToUpper();
            txtEstabIn.Text = devolucao.estabelecimentoId;
            txtNfIn.Text = devolucao.nr_nota_fis;
            txtSerieIn.Text = devolucao.serie;
            txtPedidoIn.Text = devolucao.nr_pedCli;
            txtDataNf.Text = devolucao.fadDataEmiss.ToString();
            txtMailDest.Text = devolucao.fadDest;
            txtMailDestCc.Text = devolucao.fadDestCC;
            // Setting SelectedValue to a value missing from the list throws. The stored motive and
            // type must therefore be present in drpMotDevo and drpTipoDev.
            drpMotDevo.SelectedValue = devolucao.fadCodMot.ToString();
            txtObs.Text = devolucao.fadObservacao.ToUpper();
            txtObsNF.Text = devolucao.fadObservacaoNF.ToUpper();
            ckCartaConf.Checked = devolucao.fadCartaConf;
            ckSeloOk.Checked = devolucao.fadSelo;
            drpTipoDev.SelectedValue = devolucao.fadTipoDev;

            pnlStatus.Visible = true;
            btnAddFollow.Visible = true;
            btnAddAnexo.Visible = true;

            // Customer data comes from the invoice history, looked up by the header key. txtObsNF
            // and txtDataNf, filled from the return above, are overwritten here with the invoice's
            // note and emission date.
            List<HistCliente> notas = histClienteRepositorio.SelectToDevolut(devolucao.estabelecimentoId, devolucao.nr_pedCli, devolucao.nr_nota_fis, devolucao.serie);
            // notas[0] needs at least one history row. An empty list throws
            // ArgumentOutOfRangeException and the panel is left half filled.
            txtrazao.Text = notas[0].clienteRazao.ToString();
            txtEnd.Text = notas[0].clienteEndereco.ToString();
            txtBairro.Text = notas[0].clienteBairro.ToString();
            txtCidade.Text = notas[0].clienteCidade.ToString();
            txtcep.Text = notas[0].clienteCep.ToString();
            txtUf.Text = notas[0].clienteEstado.ToString();
            txtTransporta.Text = notas[0].clienteTransporta.ToString();
            txtObsNF.Text = notas[0].obsNota.ToUpper();
            // "c" formats with the currency symbol and separators of the current culture.
            txtTotalNf.Text = notas[0].valorTotalNf.ToString("c");
            txtDataNf.Text = Convert.ToDateTime(notas[0].dataEmissao).ToShortDateString();

            // The invoice key and customer fields are locked so an edit cannot repoint the return
            // to a different invoice.
            txtrazao.Enabled = false;
            txtEnd.Enabled = false;
            txtBairro.Enabled = false;
            txtCidade.Enabled = false;
            txtcep.Enabled = false;
            txtUf.Enabled = false;
            txtTransporta.Enabled = false;
            txtObsNF.Enabled = false;
            txtTotalNf.Enabled = false;
            txtDataNf.Enabled = false;
            txtNfIn.Enabled = false;
            txtEstabIn.Enabled = false;
            txtPedidoIn.Enabled = false;
            txtSerieIn.Enabled = false;
            txtUserIn.Enabled = false;
            txtFadId.Enabled = false;

            // Paging is off because every save and total loop walks gridDevo.Rows, which holds
            // only the rendered page. With paging on, items on other pages would be left out of
            // totals and saves.
            gridDevo.AutoGenerateColumns = false;
            gridDevo.AllowPaging = false;
            gridDevo.DataSource = histClienteRepositorio.SelectToDevolut(devolucao.fadId);
            gridDevo.DataBind();

            // Cell 11 carries the stored returned quantity. It is copied into the editable
            // quantity box, and the cell is then hidden so only the box shows.
            foreach (GridViewRow row in gridDevo.Rows)
            {
                ((TextBox)row.FindControl("txtquantidade")).Text = row.Cells[11].Text;
                row.Cells[11].Visible = false;
            }

            // Line total = unit price (cell 6) × quantity box. Dots are replaced with commas
            // before parsing, so the parse expects a culture whose decimal separator is a comma.
            // Example: "12.50" becomes "12,50", which is 12.50; with quantity 4 the line shows
            // 50,00 and adds 50 to the grand total. An empty quantity box makes Convert.ToInt32
            // throw.
            foreach (GridViewRow row in gridDevo.Rows)
            {
                Label lblTotal = (Label)row.FindControl("lblTotal");
                decimal totalItem = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ",")) * Convert.ToInt32(((TextBox)row.FindControl("txtquantidade")).Text);
                lblTotal.Text = totalItem.ToString("n2");
                totalGeral += totalItem;
            }

            btnSalvarAlter.Visible = true;
            btnSalvar.Visible = false;
            pnlSac.Visible = true;
            lblGrandTotal.Text = totalGeral.ToString("n2");

            // Each stage icon uses the approved flag plus the responder text, so a closed
            // rejection shows red and an untouched stage shows orange (see the two-argument
            // RetornaImagem).
            ImgApvGen.ImageUrl = RetornaImagem(devolucao.fadAut_Gen, devolucao.fadAut_GenResp);
            lblgenTxt.Text = devolucao.fadAut_GenResp;
            ImgApvExp.ImageUrl = RetornaImagem(devolucao.fadAut_Exp, devolucao.fadAut_ExpResp);
            lblexpTxt.Text = devolucao.fadAut_ExpResp;
            ImgApvTec.ImageUrl = RetornaImagem(devolucao.fadAut_Tecno, devolucao.fadAut_TecnoResp);
            lbltecTxt.Text = devolucao.fadAut_TecnoResp;
            ImgApvRec.ImageUrl = RetornaImagem(devolucao.fadAut_Rec, devolucao.fadAut_RecResp);
            lblRecTxt.Text = devolucao.fadAut_RecResp;
            ImgApvProc.ImageUrl = RetornaImagem(devolucao.fadAut_Proc, devolucao.fadAut_ProcResp);
            lblprocTxt.Text = devolucao.fadAut_ProcResp;

            // GEN and SAC edit the whole return. Every other profile gets "Finalizar Etapa", which
            // btnSalvarAlter_Click routes to FinalizaEtapa for that profile's stage.
            if (userAtivo.perSacTipo.ToUpper() == "GEN" || userAtivo.perSacTipo.ToUpper() == "SAC")
            {
                btnSalvarAlter.Text = "Salvar Alterações";
                btnCancelar.Text = "Cancelar";
                return;
            }

            btnSalvarAlter.Text = "Finalizar Etapa";
            btnCancelar.Text = "Fechar";
        }

        /// <summary>
        /// Sets what can be edited by profile, then shows or hides the edit panel. The switch runs
        /// even when flag is false, that is on every close. A profile outside the listed codes
        /// leaves enablement as it was.
        /// </summary>
        private void ShowHidePanel(bool flag)
        {
            // SAC and GEN may change motive, type, quantities, observations, recipients and the
            // target stage. The four stage profiles see the record read-only.
            switch (userAtivo.perSacTipo.ToUpper())
            {
                case "SAC":
                case "GEN":
                    pnlSac.Visible = true;
                    drpMotDevo.Enabled = true;
                    drpTipoDev.Enabled = true;
                    gridDevo.Enabled = true;
                    txtObs.Enabled = true;
                    btnSelecNfs.Visible = true;
                    ckCartaConf.Enabled = true;
                    ckSeloOk.Enabled = true;
                    txtMailDest.Enabled = true;
                    txtMailDestCc.Enabled = true;
                    drpStage.Enabled = true;
                    break;
                case "TEC":
                case "REC":
                case "EXP":
                case "PROC":
                    pnlSac.Visible = false;
                    drpMotDevo.Enabled = false;
                    drpTipoDev.Enabled = false;
                    gridDevo.Enabled = false;
                    txtObs.Enabled = false;
                    btnSelecNfs.Visible = false;
                    ckCartaConf.Enabled = false;
                    ckSeloOk.Enabled = false;
                    txtMailDest.Enabled = false;
                    txtMailDestCc.Enabled = false;
                    drpStage.Enabled = false;
                    // For stage profiles the follow popup is closed and the return list refreshed
                    // each time this runs, including when the panel is opened from
                    // carregaDevolucao.
                    ShowHidePanelPop(false);
                    RefreshBrowseFad();
                    break;
            }

            // flag affects only the outer grid panel. The enablement above is applied either way.
            pnlGrid.Visible = flag;
        }

        /// <summary>
        /// These four helpers each set one panel's Visible flag. FecharGeral uses three of them,
        /// and the popups call them to swap panels.
        /// </summary>
        private void ShowHidePanelPop(bool flag)
        {
            pnlPopFollow.Visible = flag;
        }

        private void ShowHidePanelAnexo(bool flag)
        {
            pnlAnexo.Visible = flag;
        }

        private void ShowHidePanelMail(bool flag)
        {
            pnlMailSend.Visible = flag;
        }

        private void ShowHidePanelNf(bool flag)
        {
            pnlBuscaNf.Visible = flag;
        }

        /// <summary>
        /// Closing the edit panel re-applies profile enablement but leaves field values in place.
        /// btnCancelar_Click also clears them.
        /// </summary>
        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        /// <summary>
        /// Creates a new return. It builds the header from the form, validates, recomputes totals
        /// from the grid, inserts the header, then builds one item per row with a nonzero quantity,
        /// saves the items, closes the panel and sends the GEN approval request.
        /// </summary>
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            ControleDevolucao devolucao = new ControleDevolucao();
            // Disabled while the request runs, and re-enabled in the finally blocks and at the
            // end.
            btnSalvar.Enabled = false;

            devolucao.usuarioId = txtUserIn.Text.ToUpper();
            devolucao.estabelecimentoId = txtEstabIn.Text;
            // This timestamp is part of the key SetFadIdItem uses to find the inserted header. It
            // must stay unchanged between Inserir and the lookups below.
            devolucao.fadDataEmiss = DateTime.Now;
            devolucao.nr_nota_fis = txtNfIn.Text;
            devolucao.serie = txtSerieIn.Text;
            devolucao.nr_pedCli = txtPedidoIn.Text;
            // Parses the label's formatted text. The value is replaced at the insert by the total
            // recomputed from the grid.
            devolucao.fadTotalDev = Convert.ToDecimal(lblGrandTotal.Text);
            // An empty selection yields 0, which fails the motive check below.
            devolucao.fadCodMot = !string.IsNullOrEmpty(drpMotDevo.SelectedValue) ? Convert.ToInt32(drpMotDevo.SelectedValue) : 0;
            // A new return starts with all five stages not approved and with no responder, so
            // every stage icon reads orange when the return is reopened.
            devolucao.fadAut_Gen = false;
            devolucao.fadAut_GenResp = "";
            devolucao.fadAut_Exp = false;
            devolucao.fadAut_ExpResp = "";
            devolucao.fadAut_Tecno = false;
            devolucao.fadAut_TecnoResp = "";
            devolucao.fadAut_Rec = false;
            devolucao.fadAut_RecResp = "";
            devolucao.fadAut_Proc = false;
            devolucao.fadAut_ProcResp = "";
            devolucao.fadSelo = ckSeloOk.Checked;
            devolucao.fadCartaConf = ckCartaConf.Checked;
            devolucao.fadObservacao = txtObs.Text.ToUpper();
            devolucao.fadObservacaoNF = txtObsNF.Text;
            devolucao.fadDest = txtMailDest.Text;
            devolucao.fadDestCC = txtMailDestCc.Text;
            devolucao.fadTipoDev = drpTipoDev.SelectedValue;

            string erros = "";
            decimal totalGeral = 0;
            string fadId = "";

            // Validation gathers every problem into one HTML string (with </br> separators), shown
            // in a single alert. A record is written only when the string stays empty.
            if (devolucao.fadTipoDev == "")
                erros += " ERRO TIPO DEVOLUÇÃO INVÁLIDA - Selecione um motivo de devolução para continuar.</br>";
            if (devolucao.fadCodMot == 0)
                erros += " ERRO MOTIVO INVÁLIDO - Nenhum motivo válido foi selecionado para efetuar a devolução.</br>";
            if (devolucao.fadDest == string.Empty)
                erros += " ERRO DESTINATARIO INVÁLIDO - Nenhum destinatario foi selecionado para responder esta requisição.</br>";

            // Totals are recomputed from the rows rather than taken from the label. Any row whose
            // requested quantity exceeds the balance in cell 4 adds an error. Example: balance 3
            // and requested 5 adds "item {code}-{description} possui saldo 3, devolução solicitada
            // é de 5".
            foreach (GridViewRow row in gridDevo.Rows)
            {
                Label lblTotal = (Label)row.FindControl("lblTotal");
                TextBox txtQuantidade = (TextBox)row.FindControl("txtquantidade");
                decimal totalItem = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ",")) * Convert.ToInt32(txtQuantidade.Text);
                lblTotal.Text = totalItem.ToString("n2");
                totalGeral += totalItem;

                if (Convert.ToInt32(row.Cells[4].Text) < Convert.ToInt32(txtQuantidade.Text))
                {
                    erros += string.Format("** O item  {0}-{3}  possui saldo {1}, devolução solicitada é de  {2} ** </br> ",
                        row.Cells[0].Text, Convert.ToInt32(row.Cells[4].Text), txtQuantidade.Text, row.Cells[1].Text);
                }
            }

            // Refuses a return whose lines sum to zero, for example when every quantity box is 0.
            if (totalGeral == decimal.Zero)
                erros += " ERRO QUANTIDADE INVÁLIDA - Não existem itens a serem devolvidos, por favor preencha os valores corretamente.</br>";

            if (erros == "")
            {
                bool gravado = false;
                // There is no catch here. If Inserir throws, gravado stays false, the finally
                // still builds the item list but skips saving it, and the exception then
                // propagates.
                try
                {
                    // The recomputed total replaces the value parsed from the label.
                    devolucao.fadTotalDev = totalGeral;
                    controleDevolucaoRepositorio.Inserir(devolucao);
                    gravado = true;
                }
                finally
                {
                    // Item fields are read from fixed cells: 0 code, 1 description, 2 lot validity
                    // date, 3 lot, 4 original quantity, 6 unit price, 8 nature of operation.
                    List<ControleDevolucaoItem> itens = new List<ControleDevolucaoItem>();
                    try
                    {
                        foreach (GridViewRow row in gridDevo.Rows)
                        {
                            TextBox txtQuantidade = (TextBox)row.FindControl("txtquantidade");
                            // Rows left at 0 become no item. Validation demanded a nonzero total,
                            // so at least one row passes here and fadId gets set.
                            if (Convert.ToInt32(txtQuantidade.Text) != 0)
                            {
                                ControleDevolucaoItem item = new ControleDevolucaoItem();
                                // The new header's id is not returned by Inserir. It is looked up
                                // again from the user, establishment, series, NF, order and
                                // timestamp, once per item row. fadId keeps the last value for the
                                // mail and the PROC approval below.
                                item.fadId = controleDevolucaoRepositorio.SetFadIdItem(devolucao.usuarioId, devolucao.estabelecimentoId, devolucao.serie, devolucao.nr_nota_fis, devolucao.nr_pedCli, devolucao.fadDataEmiss);
                                fadId = item.fadId.ToString();
                                item.fadCodItem = row.Cells[0].Text;

                                // A GridView renders an empty bound cell as "&nbsp;". An empty
                                // validity date becomes a date 250 years before now, and an empty
                                // lot becomes "".
                                if (row.Cells[2].Text != "&nbsp;")
                                    item.fadDtValidLote = Convert.ToDateTime(row.Cells[2].Text);
                                else
                                    item.fadDtValidLote = DateTime.Now.AddYears(-250);

                                if (row.Cells[3].Text != "&nbsp;")
                                    item.fadLote = row.Cells[3].Text;
                                else
                                    item.fadLote = string.Empty;

                                item.fadDescItem = row.Cells[1].Text;
                                item.fadNatOp = row.Cells[8].Text;
                                item.fadPrecoUnit = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ","));
                                item.fadQtdDevolucao = Convert.ToInt32(txtQuantidade.Text);
                                item.fadQtdOrig = Convert.ToInt32(row.Cells[4].Text);
                                // Item total = unit price × returned quantity. Example: 12.50 × 4
                                // = 50.00.
                                item.fadTotalDevolucao = item.fadPrecoUnit * item.fadQtdDevolucao;
                                itens.Add(item);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while building items marks the save as failed. The header id
                        // found by the same key lookup is passed to rollBackFadId, and the
                        // exception is rethrown after the finally below runs.
                        gravado = false;
                        controleDevolucaoRepositorio.rollBackFadId(controleDevolucaoRepositorio.SetFadIdItem(devolucao.usuarioId, devolucao.estabelecimentoId, devolucao.serie, devolucao.nr_nota_fis, devolucao.nr_pedCli, devolucao.fadDataEmiss));
                        throw;
                    }
                    finally
                    {
                        // The button is re-enabled whether or not the save worked.
                        btnSalvar.Enabled = true;
                        if (gravado)
                        {
                            // Items are written only after the header insert succeeded and the
                            // full list was built.
                            controleDevolucaoRepositorio.GravaItem(itens);
                            FecharGeral();
                            grdFads.DataSource = controleDevolucaoRepositorio.Listar();
                            grdFads.DataBind();
                            // mailAdvisor reads txtMailDest, txtMailDestCc, txtrazao and txtNfIn.
                            // FecharGeral only hides panels and rebinds the list, so those boxes
                            // still hold this return's values here.
                            mailAdvisor(fadId);
                            // A SAC user who picked target stage "2" when creating gets the PROC
                            // stage marked approved under their own id right away.
                            if (userAtivo.perSacTipo.ToUpper().Equals("SAC") && drpStage.SelectedValue.Equals("2"))
                            {
                                controleDevolucaoRepositorio.aprovStep("PROC", userAtivo.usuarioId.ToUpper(), true, Convert.ToInt32(fadId));
                            }
                        }
                    }
                }
            }
            else
            {
                Alert("Dados inconsistentes", erros, CtlAlertOnco.Mark.ErrorMark);
            }

            // The label shows the recomputed total even when validation failed.
            lblGrandTotal.Text = totalGeral.ToString("n2");
            btnSalvar.Enabled = true;
        }

        /// <summary>
        /// Closes the edit panel and clears every header, customer and item field.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            ShowHidePanel(false);
            clearNew();
        }

        protected void imbGridCloseNF_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelNf(false);
        }

        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelPop(false);
        }

        /// <summary>
        /// Closes the edit, NF search, mail and follow panels and rebinds the full return list. The
        /// attachment panel is left as it is.
        /// </summary>
        protected void FecharGeral()
        {
            ShowHidePanel(false);
            ShowHidePanelNf(false);
            ShowHidePanelMail(false);
            ShowHidePanelPop(false);
            RefreshBrowseFad();
        }

        /// <summary>
        /// Opens the invoice search used to start a new return.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowHidePanelNf(true);
        }

        protected void btnBusca_Click(object sender, EventArgs e)
        {
            filtrar();
        }

        /// <summary>
        /// PageIndex must be set before filtrar, because filtrar rebinds and the bind renders the
        /// page that is current at that moment.
        /// </summary>
        protected void grdHistCli_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdHistCli.PageIndex = e.NewPageIndex;
            filtrar();
            grdHistCli.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// CommandArgument is a '|' separated list of at least 13 fields. Indexes 0 to 3 are
        /// establishment, NF, series and order; the others are parsed as bool or passed as text.
        /// Convert.ToBoolean needs "True" or "False", and any other text throws FormatException.
        /// </summary>
        protected void grdHistCli_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Selecionar"))
            {
                ShowHidePanelNf(false);
                string[] args = e.CommandArgument.ToString().Split('|');
                populateHeader(args[0], args[1], args[2], args[3],
                    Convert.ToBoolean(args[4]), Convert.ToBoolean(args[5]), Convert.ToBoolean(args[6]), Convert.ToBoolean(args[7]),
                    args[8], Convert.ToBoolean(args[9]), args[10], Convert.ToBoolean(args[11]),
                    args[12]);
            }
        }

        /// <summary>
        /// Fills the header of a new return from the chosen invoice, lists its items with the
        /// starting quantity from cell 11, and leaves the key fields disabled so the save uses
        /// exactly this invoice.
        /// </summary>
        protected void populateHeader(string estab, string notaFiscal, string serie, string pedido, bool seloOk, bool cartaConf, bool repoCli, bool apvGen, string repGen, bool apvEx, string repEx, bool apvTecnica, string repTecno)
        {
            txtEstabIn.ReadOnly = false;
            txtNfIn.ReadOnly = false;
            txtPedidoIn.ReadOnly = false;
            txtSerieIn.ReadOnly = false;
            txtUserIn.ReadOnly = false;
            txtFadId.ReadOnly = true;

            // Clean comes from the base page. It resets the header boxes before they are refilled,
            // so values from a previously opened return do not remain.
            Clean(new Control[] { txtEstabIn, txtNfIn, txtPedidoIn, txtSerieIn, txtUserIn, txtFadId });

            txtEstabIn.Text = estab;
            txtNfIn.Text = notaFiscal;
            txtPedidoIn.Text = pedido;
            txtSerieIn.Text = serie;
            // The creator shown is the signed-in login, not a field of the invoice.
            // btnSalvar_Click later saves it upper-cased as usuarioId.
            txtUserIn.Text = UserInfo.UserLogin;

            txtEstabIn.Enabled = false;
            txtNfIn.Enabled = false;
            txtPedidoIn.Enabled = false;
            txtSerieIn.Enabled = false;
            txtUserIn.Enabled = false;
            txtFadId.Enabled = false;

            // Same history lookup as in carregaDevolucao. Row 0 supplies the customer block, and
            // an empty result throws on notas[0].
            List<HistCliente> notas = histClienteRepositorio.SelectToDevolut(estab, pedido, notaFiscal, serie);
            txtrazao.Text = notas[0].clienteRazao.ToString();
            txtEnd.Text = notas[0].clienteEndereco.ToString();
            txtBairro.Text = notas[0].clienteBairro.ToString();
            txtCidade.Text = notas[0].clienteCidade.ToString();
            txtcep.Text = notas[0].clienteCep.ToString();
            txtUf.Text = notas[0].clienteEstado.ToString();
            txtTransporta.Text = notas[0].clienteTransporta.ToString();
            txtObsNF.Text = notas[0].obsNota.ToUpper();
            txtTotalNf.Text = notas[0].valorTotalNf.ToString("c");
            txtDataNf.Text = Convert.ToDateTime(notas[0].dataEmissao).ToShortDateString();

            txtrazao.Enabled = false;
            txtEnd.Enabled = false;
            txtBairro.Enabled = false;
            txtCidade.Enabled = false;
            txtcep.Enabled = false;
            txtUf.Enabled = false;
            txtTransporta.Enabled = false;
            txtObsNF.Enabled = false;
            txtTotalNf.Enabled = false;
            txtDataNf.Enabled = false;

            // Paging is off for the same reason as in carregaDevolucao: the save and total loops
            // read only gridDevo.Rows.
            gridDevo.AutoGenerateColumns = false;
            gridDevo.AllowPaging = false;
            gridDevo.DataSource = histClienteRepositorio.SelectToDevolut(estab, pedido, notaFiscal, serie);
            gridDevo.DataBind();

            foreach (GridViewRow row in gridDevo.Rows)
            {
                ((TextBox)row.FindControl("txtquantidade")).Text = row.Cells[11].Text;
                row.Cells[11].Visible = false;
            }
        }

        /// <summary>
        /// For data rows, the base page's AddOnlyNumberScript is attached to the quantity box.
        /// Header and footer rows are skipped because they hold no box.
        /// </summary>
        protected void gridDevo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow)
            {
                AddOnlyNumberScript(new TextBox[] { (TextBox)e.Row.FindControl("txtQuantidade") });
            }
        }

        /// <summary>
        /// Only the edit index changes. The grid is not rebound here.
        /// </summary>
        protected void gridDevo_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Moves the grid into edit mode for the clicked row.
            gridDevo.EditIndex = e.NewEditIndex;
        }

        protected void gridDevo_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // -1 leaves edit mode.
            gridDevo.EditIndex = -1;
        }

        /// <summary>
        /// Only GEN and SAC may start a new return. Other profiles get an error alert and the panel
        /// stays closed.
        /// </summary>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            if (userAtivo.perSacTipo.ToUpper() == "GEN" || userAtivo.perSacTipo.ToUpper() == "SAC")
            {
                btnRefresh.Visible = true;
                btnSalvarAlter.Visible = false;
                btnSalvar.Visible = true;
                ShowHidePanel(true);
                clearNew();
                // New returns are saved with btnSalvar. The SAC block and the stage status are
                // hidden until a record exists.
                pnlSac.Visible = false;

                ImgApvGen.ImageUrl = "";
                lblgenTxt.Text = "";
                ImgApvExp.ImageUrl = "";
                lblexpTxt.Text = "";
                ImgApvTec.ImageUrl = "";
                lbltecTxt.Text = "";
                ImgApvRec.ImageUrl = "";
                lblRecTxt.Text = "";
                ImgApvProc.ImageUrl = "";
                lblprocTxt.Text = "";

                // Follow-ups and attachments are hidden because both need a return id, which a new
                // return does not have yet.
                pnlStatus.Visible = false;
                btnAddFollow.Visible = false;
                btnAddAnexo.Visible = false;
                return;
            }

            Alert("Sua perfil não possui acesso ao registro de devoluções", CtlAlertOnco.Mark.ErrorMark);
        }

        /// <summary>
        /// Resets the header, customer, item grid and recipient fields for a new entry.
        /// </summary>
        protected void clearNew()
        {
            Clean(new Control[] { txtEstabIn, txtNfIn, txtPedidoIn, txtSerieIn, txtUserIn, txtrazao, txtBairro, txtcep, txtEnd, txtObs, txtTransporta, txtUf, txtCidade, TxtclienteERP, txtDataNf, txtTotalNf, gridDevo, ckCartaConf, ckSeloOk, txtObsNF, txtMailDest, txtMailDestCc, txtFadId, drpTipoDev });
            // Stage "0" means no stage jump on save. The list must contain "0", and drpMotDevo an
            // item with an empty value, or the SelectedValue setter throws.
            drpStage.SelectedValue = "0";
            drpMotDevo.SelectedValue = string.Empty;
            lblGrandTotal.Text = "0.00";
        }

        /// <summary>
        /// Sends the GEN approval request for return fadId, with a link to the response page on the
        /// current host. Success calls mailDef(true). Any exception from building or sending the
        /// mail calls mailDef(false) instead of propagating, so the save that called it still
        /// completes.
        /// </summary>
        protected void mailAdvisor(string fadId)
        {
            // Authority is host plus port of the current request, so the link points back to the
            // server that handled this save.
            string host = HttpContext.Current.Request.Url.Authority;
            SmtpClient smtp = new SmtpClient(SmtpHost, 25);
            // In the link, {0} is the return id and {1} the host. The other query values are fixed
            // text in the template.
            string link = string.Format("<a href='http://{1}/AppPaginas/Cadastros/esp_fadResposta.aspx?onco=44765465467872455123213445&prod=0154454dasacje0OPDS&At=Gen&fadId={0}&bcc=8141054474125&Ems=1313'>Clique aqui para ativar workflow.</a>", fadId, host);

            try
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = false;

                MailMessage mensagem = new MailMessage();
                mensagem.IsBodyHtml = true;
                mensagem.From = new MailAddress(Remetente, RemetenteNome);

                // Recipients are separated by ';' and empty entries are dropped: "a@x;;b@y;" gives
                // two addresses. An empty box adds no To address, and SmtpClient.Send throws
                // InvalidOperationException when a message has no recipients. A malformed address
                // throws FormatException from MailAddress.
                string[] destinatarios = txtMailDest.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (txtMailDest.Text != string.Empty)
                {
                    for (int i = 0; i < destinatarios.Length; i++)
                        mensagem.To.Add(new MailAddress(destinatarios[i]));
                }

                string[] copias = txtMailDestCc.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (txtMailDestCc.Text != string.Empty)
                {
                    for (int i = 0; i < copias.Length; i++)
                        mensagem.CC.Add(new MailAddress(copias[i]));
                }

                // The subject carries the return id, the customer's corporate name and the NF
                // number from the form.
                mensagem.Subject = string.Format("Devolução {0} Cliente: {1}  NF : {2}  ", fadId, txtrazao.Text, txtNfIn.Text);
                // HTML body: {0} is the workflow link, and {1} to {3} are the logo paths.
                mensagem.Body = string.Format(@"<b>PORTAL- SAC</b>
                        <br/>
                        <hr /> 
                        Uma requisição de aprovação na etapa GERÊNCIA foi gerada e esta aguardando sua autorização, para visualizar acesse :
                        <p>{0}</p> <p>Este email foi gerado automaticamente, favor nao responder.</p>
                        <table border='0' cellpadding='0' width='860'>
                          <tr>
                            <td width='214' rowspan='4'><p><img width='270' height='130' src='{1}' alt='cid:image001.png@01CE427D.DE061990' /> </p></td>
                            <td width='640'><p>&nbsp;</p>
                              <p><strong>Portal Mailing</strong> </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>SAC<br />
                              Tel.:    0800 000 000 </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>Tel.:    (00) 0000-0000 / 0000-0000<br />
                                <a href='adm-sac@returns.example'>sac@returns.example</a></p></td>
                          </tr>
                          <tr>
                            <td width='640'><p><img border='0' width='110' height='41' src='{2}' alt='cid:image002.png@01CE427D.DE061990' /> </p></td>
                          </tr>
                        </table>
                        <img border='0' width='500' height='103' src='{3}' alt='cid:image003.png@01CE427D.DE061990' /> ", link, LogoSac1, LogoSac2, LogoSac3);

                smtp.Send(mensagem);
                controleDevolucaoRepositorio.mailDef(true, Convert.ToInt32(fadId));
            }
            catch (Exception)
            {
                controleDevolucaoRepositorio.mailDef(false, Convert.ToInt32(fadId));
            }
        }

        /// <summary>
        /// Sends a fixed "continue your stages" notice to the return's To and CC recipients.
        /// StepJumper calls it when the target stage is "2". Errors show an alert and are not
        /// rethrown.
        /// </summary>
        protected void mailSAC()
        {
            SmtpClient smtp = new SmtpClient(SmtpHost, 25);

            try
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = false;

                MailMessage mensagem = new MailMessage();
                mensagem.IsBodyHtml = true;
                mensagem.From = new MailAddress(Remetente, RemetenteNome);

                // The fixed text is written into txtMailBody, replacing whatever the mail panel
                // held, and the body then reads it from there.
                txtMailBody.Text = " Setores responsáveis, por favor, dar continuidade as suas respectivas etapas de acordo com as autorizações.";

                string[] destinatarios = txtMailDest.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (txtMailDest.Text != string.Empty)
                {
                    for (int i = 0; i < destinatarios.Length; i++)
                        mensagem.To.Add(new MailAddress(destinatarios[i]));
                }

                string[] copias = txtMailDestCc.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (txtMailDestCc.Text != string.Empty)
                {
                    for (int i = 0; i < copias.Length; i++)
                        mensagem.CC.Add(new MailAddress(copias[i]));
                }

                // The subject is built from the id, customer and NF boxes of the open return.
                mensagem.Subject = string.Format("Devolução  (" + txtFadId.Text + ")  - Cliente  (" + txtrazao.Text + ") - NF  (" + txtNfIn.Text + ")");
                mensagem.Body = string.Format(@"<b>PORTAL- SAC</b>
                        <br/>
                        <hr />                        
                        <p>{0}</p> <p>Este email foi gerado automaticamente, favor nao responder.</p>
                        <table border='0' cellpadding='0' width='860'>
                          <tr>
                            <td width='214' rowspan='4'><p><img width='270' height='130' src='{1}' alt='cid:image001.png@01CE427D.DE061990' /> </p></td>
                            <td width='640'><p>&nbsp;</p>
                              <p><strong>Portal Mailing</strong> </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>SAC<br />
                              Tel.:    0800 000 000 </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>Tel.:    (00) 0000-0000 / 0000-0000<br />
                                <a href='adm-sac@returns.example'>sac@returns.example</a></p></td>
                          </tr>
                          <tr>
                            <td width='640'><p><img border='0' width='110' height='41' src='{2}' alt='cid:image002.png@01CE427D.DE061990' /> </p></td>
                          </tr>
                        </table>
                        <img border='0' width='500' height='103' src='{3}' alt='cid:image003.png@01CE427D.DE061990' /> ", txtMailBody.Text, LogoSac1, LogoSac2, LogoSac3);

                smtp.Send(mensagem);
            }
            catch (Exception ex)
            {
                Alert(string.Format("Ocorreu um erro, por favor contate o administrador : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Sends free text to a ';' separated recipient list, with no CC. After showing its own
        /// alert it rethrows, so the followMail branch of OnSelection catches the error and shows a
        /// second alert.
        /// </summary>
        protected void mailSender(string Destinatarios, string Assunto, string Texto)
        {
            SmtpClient smtp = new SmtpClient(SmtpHost, 25);

            try
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = false;

                MailMessage mensagem = new MailMessage();
                mensagem.IsBodyHtml = true;
                mensagem.From = new MailAddress(Remetente, RemetenteNome);

                // Same splitting as the other mail methods. An empty list adds no recipient, and
                // Send then throws.
                string[] destinatarios = Destinatarios.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (Destinatarios != string.Empty)
                {
                    for (int i = 0; i < destinatarios.Length; i++)
                        mensagem.To.Add(new MailAddress(destinatarios[i]));
                }

                mensagem.Subject = Assunto;
                mensagem.Body = string.Format(@"<b>PORTAL- SAC</b>
                        <br/>
                        <hr /> 
                        
                        {0}
                
                 <br/>
                        <table border='0' cellpadding='0' width='860'>
                          <tr>
                            <td width='214' rowspan='4'><p><img width='270' height='130' src='{1}' alt='cid:image001.png@01CE427D.DE061990' /> </p></td>
                            <td width='640'><p>&nbsp;</p>
                              <p><strong>Portal Mailing</strong> </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>SAC<br />
                              Tel.:    0800 000 000 </p></td>
                          </tr>
                          <tr>
                            <td width='640'><p>Tel.:    (00) 0000-0000 / 0000-0000<br />
                                <a href='adm-sac@returns.example'>sac@returns.example</a></p></td>
                          </tr>
                          <tr>
                            <td width='640'><p><img border='0' width='110' height='41' src='{2}' alt='cid:image002.png@01CE427D.DE061990' /> </p></td>
                          </tr>
                        </table>
                        <img border='0' width='500' height='103' src='{3}' alt='cid:image003.png@01CE427D.DE061990' /> ", Texto, LogoSac1, LogoSac2, LogoSac3);

                smtp.Send(mensagem);
            }
            catch (Exception ex)
            {
                Alert(string.Format("Ocorreu um erro, por favor contate o administrador : {0}", ex.Message));
                // The rethrow skips the success alert and FecharGeral in the caller.
                throw;
            }
        }

        /// <summary>
        /// Callback from the base page's Confirm dialog. CommandText holds the name given to
        /// Confirm, with any '|' parts after it. The chosen action runs only when the user answered
        /// Yes; any other answer returns with nothing done.
        /// </summary>
        protected override void OnSelection(OptionBodyOnco e)
        {
            // Only the segment before the first '|' selects the branch. Names other than the three
            // below do nothing.
            string comando = e.CommandText.Split('|')[0];

            switch (comando)
            {
                case "addfollow":
                    // Adds a free follow-up note. txtFadId must hold a number. The note text and
                    // subject are upper-cased, and the follow grid is reloaded to show the new
                    // entry.
                    if (!e.Decision.Equals(OptionBodyOnco.Option.Yes))
                        return;
                    try
                    {
                        ControleDevolucaoFollow follow = new ControleDevolucaoFollow();
                        follow.fadId = Convert.ToInt32(txtFadId.Text);
                        follow.usuarioId = userAtivo.usuarioLogin.ToUpper();
                        follow.assuntoFollow = txtFollowSub.Text.ToUpper();
                        follow.dataFollow = DateTime.Now;
                        follow.textoFollow = txtOcorrencia.Text.ToUpper();
                        controleDevolucaoRepositorio.InserirFollow(follow);
                        getFollows();
                        Alert("Sucesso", "Follow registrado com sucesso", CtlAlertOnco.Mark.ExclamationMark);
                    }
                    catch (Exception ex)
                    {
                        // On failure the input boxes are cleared as well, and the error is shown
                        // in an alert.
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                        Alert("Erro", "Ocorreu um erro, contate o administador - " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                    }
                    finally
                    {
                        // The subject and text boxes are cleared whether or not the insert
                        // succeeded.
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                    }
                    break;

                case "addfinishYes":
                case "addfinishNo":
                    // Closes the user's own stage. The follow note is written first and aprovStep
                    // second, so if aprovStep fails the note stays stored while the stage does not
                    // change.
                    if (!e.Decision.Equals(OptionBodyOnco.Option.Yes))
                        return;
                    try
                    {
                        ControleDevolucaoFollow follow = new ControleDevolucaoFollow();
                        follow.fadId = Convert.ToInt32(txtFadId.Text);
                        follow.usuarioId = userAtivo.usuarioLogin.ToUpper();
                        follow.assuntoFollow = txtFollowSub.Text.ToUpper();
                        follow.dataFollow = DateTime.Now;
                        follow.textoFollow = txtOcorrencia.Text.ToUpper();
                        controleDevolucaoRepositorio.InserirFollow(follow);
                        getFollows();
                        // The stage code is the user's own profile. "addfinishYes" records
                        // approval (true), and "addfinishNo" records rejection (false) with the
                        // user as responder.
                        controleDevolucaoRepositorio.aprovStep(userAtivo.perSacTipo.ToUpper(), userAtivo.usuarioId, comando == "addfinishYes", Convert.ToInt32(txtFadId.Text));
                        Alert("Sucesso", "Finalização conluida com sucesso", CtlAlertOnco.Mark.ExclamationMark);
                        // After closing a stage the panels close and the list refreshes, so the
                        // new icon state shows in the grid.
                        FecharGeral();
                    }
                    catch (Exception ex)
                    {
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                        Alert("Erro", "Ocorreu um erro, contate o administador - " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                    }
                    finally
                    {
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                    }
                    break;

                // Sends the mail panel text plus the follow-ups checked in grdFollow.
                case "followMail":
                    if (!e.Decision.Equals(OptionBodyOnco.Option.Yes))
                        return;
                    try
                    {
                        // The text box itself is extended, so the HTML built by MontaMailing stays
                        // in txtMailBody after the send.
                        txtMailBody.Text = txtMailBody.Text + "<br/>" + MontaMailing("Html");
                        mailSender(txtDestFollowMail.Text, txtMailSubject.Text, txtMailBody.Text);
                        Alert("Sucesso", "Finalização conluida com sucesso", CtlAlertOnco.Mark.ExclamationMark);
                        FecharGeral();
                    }
                    catch (Exception ex)
                    {
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                        Alert("Erro", "Ocorreu um erro, contate o administador - " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                    }
                    finally
                    {
                        Clean(new Control[] { txtFollowSub, txtOcorrencia });
                    }
                    break;
            }
        }

        /// <summary>
        /// Recomputes every line total and the grand total when a quantity changes. Rows whose
        /// quantity exceeds the balance in cell 4 are painted IndianRed and given a tooltip; rows
        /// within balance are reset. Example: balance 10, quantity 12, price 2,00 gives a red row
        /// with line total 24,00.
        /// </summary>
        protected void txtQuantidade_TextChanged(object sender, EventArgs e)
        {
            decimal totalGeral = 0;

            foreach (GridViewRow row in gridDevo.Rows)
            {
                TextBox txtQuantidade = (TextBox)row.FindControl("txtquantidade");
                // Same price-times-quantity rule as the save methods. An empty box throws
                // FormatException.
                decimal totalItem = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ",")) * Convert.ToInt32(txtQuantidade.Text);
                ((Label)row.FindControl("lblTotal")).Text = totalItem.ToString("n2");
                totalGeral += totalItem;

                if (Convert.ToInt32(row.Cells[4].Text) < Convert.ToInt32(txtQuantidade.Text))
                {
                    txtQuantidade.ToolTip = "Quantidade devolvida inválida";
                    row.BackColor = System.Drawing.Color.IndianRed;
                    row.CssClass = "Style.css";
                }
                else
                {
                    row.BackColor = System.Drawing.Color.Transparent;
                    row.CssClass = "Style.css";
                    txtQuantidade.ToolTip = string.Empty;
                }
            }

            // The label is refreshed even when some rows are over balance. The save methods repeat
            // the balance check before writing.
            lblGrandTotal.Text = totalGeral.ToString("n2");
        }

        /// <summary>
        /// GEN and SAC save the whole record. Each stage profile closes only its own stage, passing
        /// that stage's responder label, which carregaDevolucao filled from the stored record.
        /// </summary>
        protected void btnSalvarAlter_Click(object sender, EventArgs e)
        {
            switch (userAtivo.perSacTipo.ToUpper())
            {
                case "GEN":
                case "SAC":
                    SalvaAlteracao();
                    break;
                case "TEC":
                    FinalizaEtapa(lbltecTxt.Text);
                    break;
                case "EXP":
                    FinalizaEtapa(lblexpTxt.Text);
                    break;
                case "REC":
                    FinalizaEtapa(lblRecTxt.Text);
                    break;
                case "PROC":
                    FinalizaEtapa(lblprocTxt.Text);
                    break;
            }
        }

        /// <summary>
        /// An empty responder means the stage is still open, so the closing popup opens. Any text
        /// means it was already closed, and only an alert is shown.
        /// </summary>
        private void FinalizaEtapa(string responsavelEtapa)
        {
            if (responsavelEtapa == string.Empty)
            {
                SalvarEtapas();
                return;
            }

            Alert("Esta etapa já foi finalizada, apenas um usuario com Permissão de Sac pode reverter esse status");
        }

        /// <summary>
        /// Puts the follow popup into stage-closing mode: the approve and reject buttons show, the
        /// plain register button and the follow history are hidden, and the subject is fixed.
        /// btnRegFollowApv and btnRegFollowRpv then ask for confirmation.
        /// </summary>
        private void SalvarEtapas()
        {
            btnRegFollow.Visible = false;
            ShowHidePanelPop(true);
            btnRegFollowApv.Visible = true;
            btnRegFollowRpv.Visible = true;
            Clean(new Control[] { txtFollowSub, txtOcorrencia });
            txtFollowSub.Text = "Finalização de Etapa";
            txtFollowSub.Enabled = false;
            grdFollow.Visible = false;
        }

        /// <summary>
        /// Saves changes to an existing return. Validation and item building match btnSalvar_Click,
        /// but Editar and EditaItem are used, the stage state is kept from the database, and
        /// StepJumper applies the target stage chosen in drpStage.
        /// </summary>
        private void SalvaAlteracao()
        {
            ControleDevolucao devolucao = new ControleDevolucao();
            // btnSalvar is not visible in edit mode. The button re-enabled in the finally block is
            // btnSalvarAlter.
            btnSalvar.Enabled = false;

            devolucao.usuarioId = txtUserIn.Text.ToUpper();
            devolucao.estabelecimentoId = txtEstabIn.Text;
            // The timestamp is reset on each edit. It only matters for the SetFadIdItem lookup in
            // the empty-id branch below.
            devolucao.fadDataEmiss = DateTime.Now;
            devolucao.nr_nota_fis = txtNfIn.Text;
            devolucao.serie = txtSerieIn.Text;
            devolucao.nr_pedCli = txtPedidoIn.Text;
            devolucao.fadTotalDev = Convert.ToDecimal(lblGrandTotal.Text);
            devolucao.fadCodMot = !string.IsNullOrEmpty(drpMotDevo.SelectedValue) ? Convert.ToInt32(drpMotDevo.SelectedValue) : 0;
            // txtFadId was filled by carregaDevolucao. An empty or non-numeric box throws here,
            // before any write.
            devolucao.fadId = Convert.ToInt32(txtFadId.Text);

            // The stage flags and responders are reread from storage rather than taken from the
            // form, so an edit cannot change approvals set by other users. Null responders are
            // stored as "".
            ControleDevolucao atual = controleDevolucaoRepositorio.Listar(Convert.ToString(devolucao.fadId));
            devolucao.fadAut_Gen = atual.fadAut_Gen;
            devolucao.fadAut_GenResp = !string.IsNullOrEmpty(atual.fadAut_GenResp) ? atual.fadAut_GenResp : "";
            devolucao.fadAut_Exp = atual.fadAut_Exp;
            devolucao.fadAut_ExpResp = !string.IsNullOrEmpty(atual.fadAut_ExpResp) ? atual.fadAut_ExpResp : "";
            devolucao.fadAut_Tecno = atual.fadAut_Tecno;
            devolucao.fadAut_TecnoResp = !string.IsNullOrEmpty(atual.fadAut_TecnoResp) ? atual.fadAut_TecnoResp : "";
            devolucao.fadAut_Rec = atual.fadAut_Rec;
            devolucao.fadAut_RecResp = !string.IsNullOrEmpty(atual.fadAut_RecResp) ? atual.fadAut_RecResp : "";
            devolucao.fadAut_Proc = atual.fadAut_Proc;
            devolucao.fadAut_ProcResp = !string.IsNullOrEmpty(atual.fadAut_ProcResp) ? atual.fadAut_ProcResp : "";
            devolucao.fadSelo = ckSeloOk.Checked;
            devolucao.fadCartaConf = ckCartaConf.Checked;
            devolucao.fadObservacao = txtObs.Text.ToUpper();
            devolucao.fadObservacaoNF = txtObsNF.Text;
            devolucao.fadDest = txtMailDest.Text;
            devolucao.fadDestCC = txtMailDestCc.Text;
            devolucao.fadTipoDev = drpTipoDev.SelectedValue;

            string erros = "";
            decimal totalGeral = 0;
            string fadId = "";

            // Same checks as on create, and all of them are reported in one alert.
            if (devolucao.fadTipoDev == "")
                erros += " ERRO TIPO DEVOLUÇÃO INVÁLIDA - Selecione um motivo de devolução para continuar.</br>";
            if (devolucao.fadCodMot == 0)
                erros += " ERRO MOTIVO INVÁLIDO - Nenhum motivo válido foi selecionado para efetuar a devolução.</br>";
            if (devolucao.fadDest == string.Empty)
                erros += " ERRO DESTINATARIO INVÁLIDO - Nenhum destinatario foi selecionado para responder esta requisição.</br>";

            foreach (GridViewRow row in gridDevo.Rows)
            {
                Label lblTotal = (Label)row.FindControl("lblTotal");
                TextBox txtQuantidade = (TextBox)row.FindControl("txtquantidade");
                decimal totalItem = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ",")) * Convert.ToInt32(txtQuantidade.Text);
                lblTotal.Text = totalItem.ToString("n2");
                totalGeral += totalItem;

                if (Convert.ToInt32(row.Cells[4].Text) < Convert.ToInt32(txtQuantidade.Text))
                {
                    erros += string.Format("** O item  {0}-{3}  possui saldo {1}, devolução solicitada é de  {2} ** </br> ",
                        row.Cells[0].Text, Convert.ToInt32(row.Cells[4].Text), txtQuantidade.Text, row.Cells[1].Text);
                }
            }

            if (totalGeral == decimal.Zero)
                erros += " ERRO QUANTIDADE INVÁLIDA - Não existem itens a serem devolvidos, por favor preencha os valores corretamente.</br>";

            if (erros == "")
            {
                bool gravado = false;
                // No catch: an Editar failure leaves gravado false, so items are not rewritten,
                // and the exception propagates after the finally.
                try
                {
                    devolucao.fadTotalDev = totalGeral;
                    controleDevolucaoRepositorio.Editar(devolucao);
                    gravado = true;
                }
                finally
                {
                    // Items are rebuilt from the grid, using the same cell layout as
                    // btnSalvar_Click.
                    List<ControleDevolucaoItem> itens = new List<ControleDevolucaoItem>();
                    try
                    {
                        foreach (GridViewRow row in gridDevo.Rows)
                        {
                            TextBox txtQuantidade = (TextBox)row.FindControl("txtquantidade");
                            if (Convert.ToInt32(txtQuantidade.Text) != 0)
                            {
                                ControleDevolucaoItem item = new ControleDevolucaoItem();
                                // With an id on the form the items keep it. The key lookup applies
                                // only when the box is empty.
                                if (txtFadId.Text == string.Empty)
                                {
                                    item.fadId = controleDevolucaoRepositorio.SetFadIdItem(devolucao.usuarioId, devolucao.estabelecimentoId, devolucao.serie, devolucao.nr_nota_fis, devolucao.nr_pedCli, devolucao.fadDataEmiss);
                                    fadId = item.fadId.ToString();
                                }
                                else
                                {
                                    item.fadId = Convert.ToInt32(txtFadId.Text);
                                    fadId = item.fadId.ToString();
                                }

                                item.fadCodItem = row.Cells[0].Text;

                                // As on create, an empty lot date is replaced, here by a date 50
                                // years before today, and an empty lot by "".
                                if (row.Cells[2].Text != "&nbsp;")
                                    item.fadDtValidLote = Convert.ToDateTime(row.Cells[2].Text);
                                else
                                    item.fadDtValidLote = DateTime.Today.AddYears(-50);

                                if (row.Cells[3].Text != "&nbsp;")
                                    item.fadLote = row.Cells[3].Text;
                                else
                                    item.fadLote = string.Empty;

                                item.fadDescItem = row.Cells[1].Text;
                                item.fadNatOp = row.Cells[8].Text;
                                item.fadPrecoUnit = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ","));
                                item.fadQtdDevolucao = Convert.ToInt32(txtQuantidade.Text);
                                item.fadQtdOrig = Convert.ToInt32(row.Cells[4].Text);
                                item.fadTotalDevolucao = item.fadPrecoUnit * item.fadQtdDevolucao;
                                itens.Add(item);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An item-building error is reported but not rethrown. The header edit
                        // stays saved, and with gravado false the items, the stage jump and the
                        // closing below are skipped.
                        gravado = false;
                        Alert("Ocorreu um erro contate o administrador :</br> " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                        btnSalvarAlter.Enabled = true;
                    }
                    finally
                    {
                        btnSalvarAlter.Enabled = true;
                        if (gravado)
                        {
                            // Written only after the header edit succeeded and every item was
                            // built.
                            controleDevolucaoRepositorio.EditaItem(itens);
                            grdFads.DataSource = controleDevolucaoRepositorio.Listar();
                            grdFads.DataBind();
                            // StepJumper runs before FecharGeral and reads the stage responder
                            // labels loaded by carregaDevolucao, so its choices reflect the state
                            // shown when the record was opened.
                            StepJumper(fadId, devolucao);
                            // As on create, a SAC user aiming at stage "2" also gets PROC marked
                            // approved under their own id, after StepJumper has run.
                            if (userAtivo.perSacTipo.ToUpper().Equals("SAC") && drpStage.SelectedValue.Equals("2"))
                            {
                                controleDevolucaoRepositorio.aprovStep("PROC", userAtivo.usuarioId.ToUpper(), true, Convert.ToInt32(fadId));
                            }
                            FecharGeral();
                        }
                    }
                }
            }
            else
            {
                Alert("Dados inconsistentes", erros, CtlAlertOnco.Mark.ErrorMark);
            }

            // The recomputed total is shown whether or not the save went through.
            lblGrandTotal.Text = totalGeral.ToString("n2");
            btnSalvar.Enabled = true;
        }

        /// <summary>
        /// Applies the drpStage target to return fadIdStr and writes a follow note describing it.
        /// "0" only logs an edit. "1" resets all five stages and mails a new GEN request. "2" to
        /// "5" mark as approved, by the current user, the earlier stages that have no responder,
        /// and reset the target and later stages. "6" forces every stage closed.
        /// </summary>
        private void StepJumper(string fadIdStr, ControleDevolucao Dev)
        {
            ControleDevolucaoFollow follow = new ControleDevolucaoFollow();
            string etapa = drpStage.SelectedValue;

            // Any value outside "0" to "6" returns without writing a follow note.
            if (etapa != "0" && etapa != "1" && etapa != "2" && etapa != "3" && etapa != "4" && etapa != "5" && etapa != "6")
                return;

            follow.dataFollow = DateTime.Now;
            follow.usuarioId = userAtivo.usuarioId.ToUpper();
            follow.fadId = Convert.ToInt32(fadIdStr);
            string usuario = userAtivo.usuarioId.ToUpper();

            // The aprovStep arguments are stage code, responder id, approved flag and return id.
            // ("", false) clears a stage back to pending.
            switch (etapa)
            {
                case "0":
                    follow.assuntoFollow = string.Format("ALTERAÇÃO EFETUADO : {0}", follow.usuarioId.ToUpper());
                    follow.textoFollow = "ALTERACÃO DE FAD";
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    break;

                case "1":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Gerente por : {0}", follow.usuarioId.ToUpper());
                    // Back to GEN: every stage is cleared, and the note lists the responders who
                    // lost their approvals, taken from the labels.
                    controleDevolucaoRepositorio.aprovStep("GEN", "", false, follow.fadId);
                    controleDevolucaoRepositorio.aprovStep("PROC", "", false, follow.fadId);
                    controleDevolucaoRepositorio.aprovStep("TEC", "", false, follow.fadId);
                    controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                    controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    follow.textoFollow = string.Format("Os usuarios abaixo tiveram as Permissões removidas:  {0}  {1}  {2}  {3}  {4}",
                        lblgenTxt.Text.ToUpper(), lblprocTxt.Text.ToUpper(), lbltecTxt.Text.ToUpper(), lblRecTxt.Text.ToUpper(), lblexpTxt.Text.ToUpper());
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    mailAdvisor(Convert.ToString(follow.fadId));
                    break;

                case "2":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Processo por : {0}", follow.usuarioId.ToUpper());
                    // A pending GEN is marked approved by the current user, and PROC is set true
                    // with an empty responder. If GEN already had a responder, GEN is left alone
                    // and PROC onward are cleared.
                    if (lblgenTxt.Text == string.Empty)
                    {
                        controleDevolucaoRepositorio.aprovStep("GEN", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("PROC", "", true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("TEC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    else
                    {
                        controleDevolucaoRepositorio.aprovStep("PROC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("TEC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    follow.textoFollow = string.Format("Os usuarios abaixo tiveram as Permissões removidas:  {0}  {1}  {2}  {3}",
                        lblprocTxt.Text.ToUpper(), lbltecTxt.Text.ToUpper(), lblRecTxt.Text.ToUpper(), lblexpTxt.Text.ToUpper());
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    // Only targets "1" and "2" send mail: "1" the GEN request, "2" the SAC notice.
                    mailSAC();
                    break;

                case "3":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Tecnica por : {0}", follow.usuarioId.ToUpper());
                    // Example: no PROC responder and a GEN responder already set. GEN is left as
                    // it is, PROC is approved by the current user, and TEC, REC and EXP are
                    // cleared. If PROC has a responder, only TEC, REC and EXP are cleared.
                    if (lblprocTxt.Text == string.Empty)
                    {
                        if (lblgenTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("GEN", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("PROC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("TEC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    else
                    {
                        controleDevolucaoRepositorio.aprovStep("TEC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    follow.textoFollow = string.Format("Os usuarios abaixo tiveram as Permissões removidas:  {0}  {1}  {2}  ",
                        lbltecTxt.Text.ToUpper(), lblRecTxt.Text.ToUpper(), lblexpTxt.Text.ToUpper());
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    break;

                case "4":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Recebimento por : {0}", follow.usuarioId.ToUpper());
                    // Example: GEN "A", PROC "", TEC "". GEN stays, PROC and TEC are approved by
                    // the current user, and REC and EXP are cleared. If TEC had a responder, only
                    // REC and EXP are cleared.
                    if (lbltecTxt.Text == string.Empty)
                    {
                        if (lblgenTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("GEN", usuario, true, follow.fadId);
                        if (lblprocTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("PROC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("TEC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    else
                    {
                        controleDevolucaoRepositorio.aprovStep("REC", "", false, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    follow.textoFollow = string.Format("Os usuarios abaixo tiveram as Permissões removidas:  {0}  {1}    ",
                        lblRecTxt.Text.ToUpper(), lblexpTxt.Text.ToUpper());
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    break;

                case "5":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Expedição por : {0}", follow.usuarioId.ToUpper());
                    // Same pattern one stage further on: with REC pending, every pending earlier
                    // stage plus REC is approved by the current user and EXP is cleared. Otherwise
                    // only EXP is cleared.
                    if (lblRecTxt.Text == string.Empty)
                    {
                        if (lblgenTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("GEN", usuario, true, follow.fadId);
                        if (lblprocTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("PROC", usuario, true, follow.fadId);
                        if (lbltecTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("TEC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("REC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    else
                    {
                        controleDevolucaoRepositorio.aprovStep("EXP", "", false, follow.fadId);
                    }
                    follow.textoFollow = string.Format("Os usuarios abaixo tiveram as Permissões removidas:  {0}     ", lblexpTxt.Text.ToUpper());
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    break;

                case "6":
                    follow.assuntoFollow = string.Format("Redirecionamento para Etapa Expedição por : {0}", follow.usuarioId.ToUpper());
                    // Forced finish: each pending stage up to REC is approved by the current user,
                    // and EXP is approved by them in both branches.
                    if (lblRecTxt.Text == string.Empty)
                    {
                        if (lblgenTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("GEN", usuario, true, follow.fadId);
                        if (lblprocTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("PROC", usuario, true, follow.fadId);
                        if (lbltecTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("TEC", usuario, true, follow.fadId);
                        if (lblRecTxt.Text == string.Empty)
                            controleDevolucaoRepositorio.aprovStep("REC", usuario, true, follow.fadId);
                        controleDevolucaoRepositorio.aprovStep("EXP", usuario, true, follow.fadId);
                    }
                    else
                    {
                        controleDevolucaoRepositorio.aprovStep("EXP", usuario, true, follow.fadId);
                    }
                    // The note records who forced the finish, with no list of removed approvals.
                    follow.textoFollow = string.Format("Finalização forçada por {0} .", usuario);
                    controleDevolucaoRepositorio.InserirFollow(follow);
                    break;
            }
        }

        /// <summary>
        /// Toggles between returning the full balance (cell 4 into each quantity box) and going
        /// back to the starting quantities (cell 11), then recomputes the totals.
        /// </summary>
        protected void btnSelecNfs_Click(object sender, EventArgs e)
        {
            decimal totalGeral = 0;

            // The caption change sits inside the row loops, so with an empty grid the caption
            // stays the same and the next click takes the same branch.
            if (btnSelecNfs.Text == "Devolução total")
            {
                foreach (GridViewRow row in gridDevo.Rows)
                {
                    ((TextBox)row.FindControl("txtquantidade")).Text = row.Cells[4].Text;
                    btnSelecNfs.Text = "Resetar devolução";
                }
            }
            else
            {
                foreach (GridViewRow row in gridDevo.Rows)
                {
                    ((TextBox)row.FindControl("txtquantidade")).Text = row.Cells[11].Text;
                    btnSelecNfs.Text = "Devolução total";
                }
            }

            foreach (GridViewRow row in gridDevo.Rows)
            {
                // Same price-times-quantity rule as the other total loops. A non-numeric cell 4 or
                // cell 11 value written into the box throws here.
                decimal totalItem = Convert.ToDecimal(row.Cells[6].Text.Replace(".", ",")) * Convert.ToInt32(((TextBox)row.FindControl("txtquantidade")).Text);
                ((Label)row.FindControl("lblTotal")).Text = totalItem.ToString("n2");
                totalGeral += totalItem;
            }

            lblGrandTotal.Text = totalGeral.ToString("n2");
        }

        /// <summary>
        /// Opens the follow popup in free-note mode and lists the existing notes for the open
        /// return.
        /// </summary>
        protected void btnAddFollow_Click(object sender, EventArgs e)
        {
            ShowHidePanelPop(true);
            btnRegFollow.Visible = true;
            btnRegFollowApv.Visible = false;
            btnRegFollowRpv.Visible = false;
            // Both boxes are emptied and the subject made editable, undoing the fixed subject that
            // SalvarEtapas sets.
            Clean(new Control[] { txtFollowSub, txtOcorrencia });
            txtFollowSub.Text = string.Empty;
            txtFollowSub.Enabled = true;
            grdFollow.Visible = true;
            getFollows();
        }

        /// <summary>
        /// Binds the notes of the return in txtFadId. MontaMailing reads grdFollow.Rows, which
        /// holds only the current page, and the page size of 1500 keeps up to 1500 notes on that
        /// one page.
        /// </summary>
        private void getFollows()
        {
            grdFollow.PageSize = 1500;
            grdFollow.AutoGenerateColumns = false;
            grdFollow.DataSource = controleDevolucaoRepositorio.ListarFollow(txtFadId.Text);
            grdFollow.DataBind();
        }

        protected void btnRegFollow_Click(object sender, EventArgs e)
        {
            RegFollow("follow");
        }

        /// <summary>
        /// Checks that subject and text are filled, then only asks for confirmation. The note is
        /// written later, in OnSelection, under the command name chosen here. A tipo outside the
        /// three names does nothing.
        /// </summary>
        private void RegFollow(string tipo)
        {
            if (txtFollowSub.Text == string.Empty)
            {
                Alert("O assunto nao foi preenchido.", CtlAlertOnco.Mark.ErrorMark);
                return;
            }

            if (txtOcorrencia.Text == string.Empty)
            {
                Alert("A ocorrência não foi preenchida.", CtlAlertOnco.Mark.ErrorMark);
                return;
            }

            // The command names must match the cases in OnSelection: follow maps to "addfollow",
            // fechamentoSim to "addfinishYes", fechamentoNao to "addfinishNo".
            if (tipo == "follow")
                Confirm("O registro de um followUp não poderá ser deletado.</br>Deseja Continuar?", "addfollow", "Registro de Follow");
            if (tipo == "fechamentoSim")
                Confirm("Esta operação irá finalizar sua etapa de Aprovação.</br>Deseja Continuar?", "addfinishYes", "Registro de Follow");
            if (tipo == "fechamentoNao")
                Confirm("Esta operação irá finalizar sua etapa de Reprovação.</br>Deseja Continuar?", "addfinishNo", "Registro de Follow");
        }

        protected void btnRegFollowApv_Click(object sender, EventArgs e)
        {
            txtFollowSub.Enabled = true;
            // The subject is set to an approval line with the user's profile before validation, so
            // only the note text can fail the check.
            txtFollowSub.Text = string.Format("APROVAÇÃO DE ETAPA {0}", userAtivo.perSacTipo);
            RegFollow("fechamentoSim");
        }

        protected void btnRegFollowRpv_Click(object sender, EventArgs e)
        {
            txtFollowSub.Enabled = true;
            // Same as the approve button, with a rejection subject and the "addfinishNo" command.
            txtFollowSub.Text = string.Format("REPROVAÇÃO DE ETAPA {0}", userAtivo.perSacTipo);
            RegFollow("fechamentoNao");
        }

        /// <summary>
        /// For each data row, the base page's helper links the row checkbox "chkSelect" with the
        /// header checkbox "chlAll" of grdFollow, giving a select-all that MontaMailing then reads.
        /// </summary>
        protected void grdFollow_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow)
            {
                AddCheckUnCheckAllInGrid(new Control[,]
                {
                    { (CheckBox)e.Row.FindControl("chkSelect"), (CheckBox)grdFollow.HeaderRow.FindControl("chlAll"), grdFollow }
                }, 0);
            }
        }

        /// <summary>
        /// Joins the checked follow notes into one text: "Html" gives &lt;/br&gt; separated blocks,
        /// any other value gives plain text with \n. Cells 1 and 2 head each entry, 3 is the
        /// subject and 4 the message. With nothing checked it returns "".
        /// </summary>
        public string MontaMailing(string formato)
        {
            string texto = "";
            string coluna1 = "";
            string coluna2 = "";
            string assunto = "";
            string mensagem = "";

            foreach (GridViewRow row in grdFollow.Rows)
            {
                coluna1 = row.Cells[1].Text;
                coluna2 = row.Cells[2].Text;
                assunto = row.Cells[3].Text;
                mensagem = row.Cells[4].Text;

                if (((CheckBox)row.FindControl("chkSelect")).Checked)
                {
                    // Example in Html: cells "X", "Y", "S", "M" give "</hr></br>X Y</br> Assunto :
                    // S</br> Mensagem : M</br></br></hr>".
                    if (formato == "Html")
                        texto = texto + "</hr></br>" + coluna1 + " " + coluna2 + "</br> Assunto : " + assunto + "</br> Mensagem : " + mensagem + "</br></br></hr>";
                    else
                        texto += string.Format("{0} - {1} \nAssunto : {2} \nMensagem : {3} ", coluna1, coluna2, assunto, mensagem);
                }
            }

            return texto;
        }

        /// <summary>
        /// Swaps the follow popup for the mail panel, with subject and body emptied.
        /// </summary>
        protected void btnRegFollow_Click1(object sender, EventArgs e)
        {
            ShowHidePanelPop(false);
            ShowHidePanelMail(true);
            txtMailBody.Text = string.Empty;
            txtMailSubject.Text = string.Empty;
        }

        /// <summary>
        /// Returning from the mail panel reopens the follow popup.
        /// </summary>
        protected void btnCloseFollowMail_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelMail(false);
            ShowHidePanelPop(true);
        }

        protected void btnCloseAnexo_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelAnexo(false);
        }

        /// <summary>
        /// The send is confirmed only when recipient, subject and body are all filled. Otherwise
        /// the click does nothing and shows no message.
        /// </summary>
        protected void btnFollowSendMail_Click(object sender, EventArgs e)
        {
            if (txtDestFollowMail.Text != string.Empty && txtMailSubject.Text != string.Empty && txtMailBody.Text != string.Empty)
            {
                Confirm("Esta operação irá enviar os follows selecionados e a mensagem redigida.</br>Deseja Continuar?", "followMail", "Notifição por email");
            }
        }

        /// <summary>
        /// Exports the report for a record number (0 when empty) and an order number ("%" when
        /// empty) as an .xls download. It relies on the full postback registered for btnxls in
        /// Page_Load.
        /// </summary>
        protected void btxls_Click(object sender, EventArgs e)
        {
            int registro = 0;
            if (txtregistro.Text != "")
                registro = Convert.ToInt32(txtregistro.Text);

            string pedido = txtNumeroPedido.Text;
            if (pedido == "")
                pedido = "%";

            ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<RelatorioDevolucao>(controleDevolucaoRepositorio.ListarRelatorio(registro, pedido)), "RelatorioControleDevolucao.xls");
        }

        protected void btnAddAnexo_Click(object sender, EventArgs e)
        {
            abrirPopUpAnexo();
        }

        /// <summary>
        /// The return id is kept in a hidden field so the attachment grid's later postbacks know
        /// which folder and records to use. txtFadId must hold a number or Convert.ToInt32 throws.
        /// </summary>
        private void abrirPopUpAnexo()
        {
            ShowHidePanelAnexo(true);
            hfIdtRegistro.Value = "";
            int fadId = Convert.ToInt32(txtFadId.Text);
            hfIdtRegistro.Value = fadId.ToString();
            BindAnexos(fadId);
        }

        /// <summary>
        /// The clicked row index is used as a position in the list returned by buscarAnexo, so this
        /// relies on that list being in the same order as the bound grid. The file is deleted
        /// first, then the database row when its id is positive, and then the grid is rebound.
        /// </summary>
        protected void grvAnexo_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                int indice = e.RowIndex;
                int fadId = Convert.ToInt32(hfIdtRegistro.Value);
                List<ControleDevolucaoAnexo> anexos = controleDevolucaoRepositorio.buscarAnexo(fadId);
                // A missing folder or file is skipped silently by ExcluiArquivo.
                ExcluiArquivo(anexos[indice].nomeAnexo, anexos[indice].fadId);

                int idtAnexo = anexos[indice].idtAnexo;
                if (idtAnexo > 0)
                    controleDevolucaoRepositorio.removerAnexo(idtAnexo);

                anexos.RemoveAt(indice);
                BindAnexos(fadId);
            }
            catch (Exception ex)
            {
                Alert("Erro", "Ocorreu um erro, contate o administador - " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
            }
        }

        /// <summary>
        /// "Insert" comes from the footer row, which BindAnexos keeps rendered even when there are
        /// no attachments.
        /// </summary>
        protected void grvAnexo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Insert")
            {
                FileUpload fuAnexo = (FileUpload)grvAnexo.FooterRow.FindControl("fuAnexo");
                int fadId = Convert.ToInt32(hfIdtRegistro.Value);
                string erro = string.Empty;

                if (fuAnexo.HasFile)
                {
                    erro = GravaArquivo(fuAnexo, fadId);
                }
                else
                {
                    Alert("Selecione um arquivo para associar como documento!");
                    return;
                }

                // An empty string from GravaArquivo means success. Any other value is shown as an
                // alert, and the grid is rebound in both cases.
                if (string.IsNullOrEmpty(erro))
                {
                    BindAnexos(fadId);
                    return;
                }

                Alert(erro);
                BindAnexos(fadId);
            }
        }

        /// <summary>
        /// Saves an upload under Anexos_SAC/{fadId} and records it. It returns "" on success or a
        /// message explaining the refusal or failure. The folder is created on first use.
        /// </summary>
        private string GravaArquivo(FileUpload fu, int fadId)
        {
            string nomeArquivo = "";
            ControleDevolucaoAnexo anexo = new ControleDevolucaoAnexo();
            string pasta = HttpContext.Current.Server.MapPath("~/Anexos_SAC");
            pasta = pasta + "/" + fadId.ToString();

            if (!Directory.Exists(pasta))
                Directory.CreateDirectory(pasta);

            DirectoryInfo diretorio = new DirectoryInfo(pasta);
            if (diretorio.Exists)
            {
                bool existe = false;
                nomeArquivo = fu.FileName;
                // Refused extensions return before anything is written.
                if (Array.IndexOf(ExtensoesExecutaveis, Path.GetExtension(nomeArquivo).ToLowerInvariant()) >= 0)
                    return "Este tipo de arquivo não pode ser anexado.";

                // The duplicate check compares names with exact, case-sensitive equality. A match
                // refuses the upload instead of overwriting the file.
                foreach (FileInfo arquivo in diretorio.GetFiles())
                {
                    if (arquivo.Name == nomeArquivo)
                    {
                        existe = true;
                        break;
                    }
                }

                if (!existe)
                {
                    // The file is written before the database insert, so a failed insert has a
                    // file to remove.
                    fu.SaveAs(pasta + "/" + nomeArquivo);
                    anexo.fadId = fadId;
                    anexo.dataAnexo = DateTime.Now;
                    anexo.caminhoAnexo = "~/Anexos_SAC/" + fadId.ToString() + "/" + nomeArquivo;
                    anexo.nomeAnexo = nomeArquivo;
                    // Every attachment is recorded with usuarioId "0".
                    anexo.usuarioId = "0";

                    try
                    {
                        controleDevolucaoRepositorio.insereAnexo(anexo);
                    }
                    catch (Exception ex)
                    {
                        // Removing the file keeps the folder and the attachment records in step
                        // when the insert fails.
                        File.Delete(pasta + "/" + nomeArquivo);
                        return "Ocorreu um erro, contate o administador - " + ex.Message;
                    }

                    return string.Empty;
                }

                return "Já existe um anexo com o mesmo nome. Por favor, selecione outro nome para o arquivo e refaça o processo.";
            }

            return "Pasta não encontrada.";
        }

        /// <summary>
        /// Deletes the first file in the return's folder that matches the given name. Nothing
        /// happens if the folder or the file is missing.
        /// </summary>
        private void ExcluiArquivo(string nome_arquivo, int fadId)
        {
            DirectoryInfo diretorio = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Anexos_SAC") + "/" + fadId.ToString());
            if (diretorio.Exists)
            {
                FileInfo[] arquivos = diretorio.GetFiles(nome_arquivo);
                if (arquivos.Length > 0)
                    arquivos[0].Delete();
            }
        }

        /// <summary>
        /// Binds the attachments of a return. When there are none, it binds one blank item and
        /// hides that row, because a GridView renders no footer (and so no upload box) for an empty
        /// data source.
        /// </summary>
        public void BindAnexos(int idtRegistro)
        {
            List<ControleDevolucaoAnexo> anexos = controleDevolucaoRepositorio.buscarAnexo(idtRegistro);
            if (anexos == null)
                anexos = new List<ControleDevolucaoAnexo>();

            if (anexos.Count == 0)
            {
                List<ControleDevolucaoAnexo> vazio = new List<ControleDevolucaoAnexo>();
                vazio.Add(new ControleDevolucaoAnexo());
                grvAnexo.DataSource = vazio;
                grvAnexo.DataBind();
                // Rows[0] exists here because exactly one blank item was bound.
                grvAnexo.Rows[0].Visible = false;
                return;
            }

            grvAnexo.DataSource = anexos;
            grvAnexo.DataBind();
        }

        /// <summary>
        /// CommandArgument holds the app-relative path of a stored attachment, for example the
        /// "~/Anexos_SAC/{id}/{name}" value written by GravaArquivo. The file is streamed as a
        /// download under its own name.
        /// </summary>
        protected void DownloadFile(object sender, EventArgs e)
        {
            string caminho = ((LinkButton)sender).CommandArgument;
            Response.Clear();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", "attachment;filename=\"" + Path.GetFileName(caminho) + "\"");
            // TransmitFile streams the file from disk without loading it into memory first.
            Response.TransmitFile(Server.MapPath(caminho));
            // Response.End ends the request right away, so no page markup is added after the file.
            Response.End();
        }
    }
}
