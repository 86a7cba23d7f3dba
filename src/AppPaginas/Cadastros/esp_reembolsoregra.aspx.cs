/*
 * Maintains refund rules: a filter bar lists rules in grdReemb, and an edit panel creates or
 * changes one rule. Page_Init builds the three repositories from configuration. Page_Load then
 * fills two sets of combos, the filter ones (drpEstab, drpProd, drpTipoRegra) and the edit ones
 * ending in Secreto, and binds the unfiltered grid. Filter changes and paging go through filtrar,
 * which turns empty choices into % wildcards for the repository query. The hidden field
 * hfReembolsoRegraID carries the mode between postbacks: empty after btnNovo means insert, and a
 * rule id set by the grid's Visualizar command means update.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
    using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_reembolsoregra : AppBaseInfo.OncoBase
    {
        /// <summary>
        /// Serves the establishment and type lists for both combo sets, the grid list (plain or
        /// filtered), the single-rule lookup, and insert and update.
        /// </summary>
        private IReembolsoRegraRepositorio reembolsoRegraRepositorio;
        private IProdutoRepositorio produtoRepositorio;
        /// <summary>
        /// Used only to fill the market combo in the edit panel.
        /// </summary>
        private IReembolsoRegraMercado reembolsoRegraMercadoRepositorio;

        /// <summary>
        /// Page_Init runs before Page_Load, so the load and every event handler find the
        /// repositories set. The factory settings are assigned ahead of the three Get calls. A
        /// missing TipoRepositorio app setting converts to 0.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            reembolsoRegraRepositorio = RepositorioFactory.GetReembolsoRegraRepositorio();
            produtoRepositorio = RepositorioFactory.GetProdutoRepositorio();
            reembolsoRegraMercadoRepositorio = RepositorioFactory.GetReembolsoRegraMercadoRepositorio();
        }

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The combos and the grid are bound only on the first request. Postbacks do not rebind
            // them, so the selections a user makes are not reset.
            if (!IsPostBack)
            {
                CarregaDrop(drpEstabSecreto, reembolsoRegraRepositorio.listarEstab(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                CarregaDrop(drpTipoSecreto, reembolsoRegraRepositorio.listarTipo(), "tipoRoleDesc", "idTipoRole");
                CarregaDrop(drpProdSecreto, produtoRepositorio.Listar(), "itemDescricaoFull", "itemId");
                CarregaDrop(drpMercRegraSecreto, reembolsoRegraMercadoRepositorio.Listar(), "nomeMercado", "id");

                // The item goes in at index 1, so whatever item the bind leaves at index 0 stays
                // first. Todas carries the value 0, and filtrar sends it as is rather than turning
                // it into %.
                drpEstabSecreto.Items.Insert(1, new ListItem("Todas", "0"));

                //Tipo regra
                CarregaDrop(drpTipoRegra, reembolsoRegraRepositorio.listarTipo(), "tipoRoleDesc", "idTipoRole");
                CarregaDrop(drpEstab, reembolsoRegraRepositorio.listarEstab(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                CarregaDrop(drpProd, produtoRepositorio.Listar(), "itemDescricaoFull", "itemId");
                drpEstab.Items.Insert(1, new ListItem("Todas", "0"));
                carregaGridView();
            }

            // Runs on every request, postbacks included, for the two money boxes and the
            // percentage box.
            AddCurrencyScript(txtVlProdVend, txtVlReemb, txtPercReemb);
        }

        /// <summary>
        /// Binds every rule with no filter. It runs on first load and after each save, so after a
        /// save the grid shows the full list whatever the filter bar holds.
        /// </summary>
        private void carregaGridView()
        {
            grdReemb.AutoGenerateColumns = false;
            grdReemb.DataSource = reembolsoRegraRepositorio.Listar();
            grdReemb.DataBind();

        }

        /// <summary>
        /// Paging goes through filtrar, not carregaGridView, so the page change keeps the current
        /// filter values.
        /// </summary>
        protected void grdReemb_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdReemb.PageIndex = e.NewPageIndex;
            filtrar();
            grdReemb.PageIndex = e.NewPageIndex;

        }

        protected void btnfiltrar_Click(object sender, EventArgs e)
        {
            filtrar();
        }

        /// <summary>
        /// Uses the same visibility rules as drpTipoRegra_SelectedIndexChanged, but this path also
        /// sets the lblCodex caption and empties both name boxes before filtering. For type 1 or 3
        /// the filter therefore runs with the pattern "%". Any other type hides both name boxes and
        /// the filter button.
        /// </summary>
        protected void btnfiltrarTipo_Click(object sender, EventArgs e)
        {
            switch (drpTipoRegra.SelectedValue)
            {
                case ("1"):
                    lblCliente.Visible = true;
                    txtCliente.Visible = true;
                    lblCodex.Text = "Cliente:";
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    txtCliente.Text = string.Empty;
                    txtMedico.Text = string.Empty;
                    btnfiltrar.Visible = true;
                    filtrar();
                    break;
                case ("3"):
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    txtCliente.Text = string.Empty;
                    txtMedico.Text = string.Empty;
                    lblCodex.Text = "Medico:";
                    lblMedico.Visible = true;
                    txtMedico.Visible = true;
                    btnfiltrar.Visible = true;
                    filtrar();
                    break;
                default:
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    btnfiltrar.Visible = false;
                    filtrar();
                    break;
            }
        }

        /// <summary>
        /// Builds the four query arguments from the filter bar and rebinds the grid. An empty type
        /// gives tipoRegra -1 and the name pattern %. Type 1 uses the client box as a prefix, so
        /// "abc" becomes "abc%", and type 3 does the same with the doctor box. Type 2 matches any
        /// name, and any other type value leaves the pattern empty.
        /// </summary>
        private void filtrar()
        {
            string codEstabel = drpEstab.SelectedValue;
            string codProd = drpProd.SelectedValue;
            int tipoRegra;
            string cliMedReemb = string.Empty;
            if (drpTipoRegra.SelectedValue == string.Empty)
            {
                tipoRegra = -1;
                cliMedReemb = "%";
            }
            else
            {
                // Convert.ToInt32 throws FormatException if the selected type value is not
                // numeric.
                tipoRegra = Convert.ToInt32(drpTipoRegra.SelectedValue);

                switch (drpTipoRegra.SelectedValue)
                {
                    case "1":
                        cliMedReemb = txtCliente.Text + "%";
                        break;
                    case "2":
                        cliMedReemb = "%";
                        break;
                    case "3":
                        cliMedReemb = txtMedico.Text + "%";
                        break;
                }
            }

            // An empty selection becomes the % wildcard. The Todas item's 0 is not empty, so it is
            // sent unchanged.
            if (codEstabel == string.Empty)
            {
                codEstabel = "%";
            }

            if (codProd == string.Empty)
            {
                codProd = "%";
            }

            grdReemb.AutoGenerateColumns = false;
            grdReemb.DataSource = reembolsoRegraRepositorio.Listar(codEstabel, codProd, tipoRegra, cliMedReemb);
            grdReemb.DataBind();
        }

        /// <summary>
        /// Loads the rule named by the row's CommandArgument, parsed as an int, into the edit panel
        /// and opens the panel. An unknown id returns and leaves the panel as it was.
        /// trataHabilitaCampo(false) locks the establishment, type, product and market combos, so
        /// an edit keeps those four as stored.
        /// </summary>
        protected void grdReemb_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                ReembolsoRegra c = reembolsoRegraRepositorio.getUnique(Convert.ToInt32(e.CommandArgument.ToString()));

                if (c == null)
                    return;

                // Setting the hidden field switches btnSave to the update path.
                hfReembolsoRegraID.Value = Convert.ToString(c.idRole);
                txtIdRole.Text = Convert.ToString(c.idRole);
                drpEstabSecreto.SelectedValue = c.cod_estabel;
                drpTipoSecreto.SelectedValue = Convert.ToString(c.idTipoRole);
                txtCliMedDesc.Text = c.cliMedDesc;
                drpProdSecreto.SelectedValue = c.itemId;
                // Money is shown in the current culture's currency format. btnSave strips "R$"
                // from these boxes before parsing them back.
                txtVlProdVend.Text = c.vlProdVend.ToString("c");
                txtVlReemb.Text = c.vlReemb.ToString("c");
                txtPercReemb.Text = c.percReemb.ToString("n2");
                // Dates are shown as day/month/year, and btnSave reads them back with
                // Convert.ToDateTime under the current culture.
                txtDataVigIniRole.Text = c.dataVigIniRole.ToString("dd/MM/yyyy");
                txtDataVigFimRole.Text = c.dataVigFimRole.ToString("dd/MM/yyyy");
                drpMercRegraSecreto.SelectedValue = Convert.ToString(c.mercadoRegraID);
                txtCliMedDesc.Visible = true;
                trataHabilitaCampo(false);
                ShowHidePanel(true);
            }
        }

        protected void imgFechaPanel_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        private void ShowHidePanel(bool flag)
        {
            panelInsert.Visible = flag;
        }

        /// <summary>
        /// Opens the panel for a new rule. The cleared hidden field makes btnSave insert, and the
        /// key combos are unlocked. The three numeric boxes start at 0,00, written with a comma as
        /// the decimal separator. The description box stays hidden until drpTipoSecreto picks a
        /// client or doctor type.
        /// </summary>
        protected void btnNovo_Click(object sender, EventArgs e)
        {
            ShowHidePanel(true);
            Clean(txtCliMedDesc, txtVlProdVend, txtVlReemb, txtPercReemb, txtDataVigIniRole, txtDataVigFimRole);

            hfReembolsoRegraID.Value = "";

            txtCliMedDesc.Visible = false;
            trataHabilitaCampo(true);
            txtPercReemb.Text = "0,00";
            txtVlProdVend.Text = "0,00";
            txtVlReemb.Text = "0,00";
        }

        /// <summary>
        /// True enables the four combos that identify a rule, for a new rule; false disables them
        /// while an existing rule is shown.
        /// </summary>
        private void trataHabilitaCampo(bool habilita)
        {
            drpEstabSecreto.Enabled = habilita;
            drpTipoSecreto.Enabled = habilita;
            drpProdSecreto.Enabled = habilita;
            drpMercRegraSecreto.Enabled = habilita;
        }

        /// <summary>
        /// Reads the edit panel into a new ReembolsoRegra. It inserts the rule, or updates the rule
        /// whose id is in hfReembolsoRegraID, and then rebinds the grid unfiltered.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ReembolsoRegra c = new ReembolsoRegra();

            // All conversions run before the save. A bad number or date is reported in the alert,
            // and no save is attempted.
            try
            {
                c.cod_estabel = drpEstabSecreto.SelectedValue;
                c.idTipoRole = Convert.ToInt32(drpTipoSecreto.SelectedValue);
                c.cliMedDesc = txtCliMedDesc.Text;
                c.itemId = drpProdSecreto.SelectedValue;

                // Removes the currency symbol that the "c" format adds, so "R$ 10,00" becomes "
                // 10,00". The stripped text is written back to the box, so it stays stripped even
                // when a later conversion fails.
                txtVlProdVend.Text = txtVlProdVend.Text.Replace("R$", "");
                c.vlProdVend = Convert.ToDecimal(txtVlProdVend.Text);
                txtVlReemb.Text = txtVlReemb.Text.Replace("R$", "");
                c.vlReemb = Convert.ToDecimal(txtVlReemb.Text);
                // The percentage box carries no currency symbol, so it is parsed directly.
                c.percReemb = Convert.ToDecimal(txtPercReemb.Text);
                c.dataVigIniRole = Convert.ToDateTime(txtDataVigIniRole.Text);
                c.dataVigFimRole = Convert.ToDateTime(txtDataVigFimRole.Text);
                c.mercadoRegraID = Convert.ToInt32(drpMercRegraSecreto.SelectedValue);
            }
            catch (FormatException)
            {
                Alert("Informe valores e datas válidos.", CtlAlertOnco.Mark.ErrorMark);
                return;
            }

            if (hfReembolsoRegraID.Value == "")
            {

                // A failed Incluir or Modificar is reported in the alert; the grid reloads either way.
                try
                {                   
                    reembolsoRegraRepositorio.Incluir(c);
                }
                catch (Exception ex)
                {
                    Alert("Erro ao incluir a regra: " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                }
            }
            else
            {
                // On the update path the id comes only from the hidden field, which the grid's
                // Visualizar command sets.
                c.idRole = Convert.ToInt32(hfReembolsoRegraID.Value);

                try
                {
                    reembolsoRegraRepositorio.Modificar(c);
                }
                catch (Exception ex)
                {
                    Alert("Erro ao alterar a regra: " + ex.Message, CtlAlertOnco.Mark.ErrorMark);
                }

            }

            carregaGridView();
        }

        /// <summary>
        /// The same visibility rules as the filter type combo, but with no filtering, so changing
        /// type in the edit panel toggles the filter fields; a client or doctor type also shows the
        /// description box.
        /// </summary>
        protected void drpTipoSecreto_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtCliMedDesc.Visible = drpTipoSecreto.SelectedValue == "1" || drpTipoSecreto.SelectedValue == "3";
            switch (drpTipoSecreto.SelectedValue)
            {
                case ("1"):
                    lblCliente.Visible = true;
                    txtCliente.Visible = true;
                    lblCodex.Text = "Cliente:";
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    txtCliente.Text = string.Empty;
                    txtMedico.Text = string.Empty;
                    btnfiltrar.Visible = true;
                    break;
                case ("3"):
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    txtCliente.Text = string.Empty;
                    txtMedico.Text = string.Empty;
                    lblCodex.Text = "Medico:";
                    lblMedico.Visible = true;
                    txtMedico.Visible = true;
                    btnfiltrar.Visible = true;
                    break;
                default:
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    btnfiltrar.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Switches the visible name box to match the chosen type and filters at once. Unlike
        /// btnfiltrarTipo_Click, it keeps the text in the name boxes and the lblCodex caption.
        /// </summary>
        protected void drpTipoRegra_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (drpTipoRegra.SelectedValue)
            {
                case ("1"):
                    lblCliente.Visible = true;
                    txtCliente.Visible = true;
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    btnfiltrar.Visible = true;
                    filtrar();
                    break;
                case ("3"):
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    lblMedico.Visible = true;
                    txtMedico.Visible = true;
                    btnfiltrar.Visible = true;
                    filtrar();
                    break;
                default:
                    lblCliente.Visible = false;
                    txtCliente.Visible = false;
                    lblMedico.Visible = false;
                    txtMedico.Visible = false;
                    btnfiltrar.Visible = false;
                    filtrar();
                    break;
            }
        }

        /// <summary>
        /// A positive sold-product value zeroes the percentage, so only one of the two is kept. An
        /// empty or non-numeric box zeroes nothing.
        /// </summary>
        protected void txtVlProdVend_TextChanged(object sender, EventArgs e)
        {
            if(decimal.TryParse(txtVlProdVend.Text.Replace("R$", ""), out decimal valor) && valor > 0)
            {
                txtPercReemb.Text = "0,00";
            }
        }

        /// <summary>
        /// Mirrors txtVlProdVend_TextChanged. A positive refund value resets the sold-product value
        /// to 0,00. Empty or non-numeric text changes nothing.
        /// </summary>
        protected void txtVlReemb_TextChanged(object sender, EventArgs e)
        {
            if(decimal.TryParse(txtVlReemb.Text.Replace("R$", ""), out decimal valor) && valor > 0)
            {
                txtVlProdVend.Text = "0,00";
            }
        }
    }
}
