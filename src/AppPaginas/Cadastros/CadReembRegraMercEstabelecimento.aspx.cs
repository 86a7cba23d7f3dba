/*
 * Maintains market reimbursement rules and the establishments linked to each. A drop-down lists
 * the rules, and changing it refreshes a grid of the chosen rule's establishments. The edit and
 * add buttons open a pop-up whose two-sided associator shows linked establishments on the right
 * and the rest on the left. The hidden field hfRegraMercado carries the rule being edited across
 * postbacks, and btnAssociar_Click reads it to choose between inserting a new rule and updating an
 * existing one. Repositories come from a static factory that Page_Init configures on every
 * request.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using OnConect.Repositorio.Factory;
using OnConect.Dominio;
using System.Xml.XPath;
using System.Xml.Xsl;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using SAMWeb;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class CadReembRegraMercEstabelecimento : OncoBase
    {
        #region Variaveis
        IControleDevolucaoRepositorio controleDevolucaoRepositorio;
        IReembolsoRegraMercado reembolsoRegraMercado;
        UsuarioKraft userAtivo;
        #endregion
        #region Métodos
        protected void Page_Init(object sender, EventArgs e)
        {
            // Configures the shared factory from the defaultConnection connection string and the
            // TipoRepositorio app setting, and only then requests repositories. A missing app
            // setting converts to 0 before the cast to the enum.
            RepositorioFactory.ProviderName = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;

            RepositorioFactory.ConnectionString = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;

            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(System.Configuration.
                  ConfigurationManager.AppSettings["TipoRepositorio"]);

            controleDevolucaoRepositorio = RepositorioFactory.GetControleDevolucaoRepositorio();
            reembolsoRegraMercado = RepositorioFactory.GetReembolsoRegraMercadoRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rule list is bound only on the first request. On postbacks the drop-down keeps
            // its items through view state.
            if (!IsPostBack)
            {
                CarregaDrop(drpMercadoRegraFiltro, reembolsoRegraMercado.Listar(), "nomeMercado", "id");
            }
        }
        #region REGION DE CONTROLE DO PAINEL...
        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelPop(false);
        }
        private void ShowHidePanelPop(bool flag)
        {
            pnlPopModelo.Visible = flag;
        }
        #endregion
        #endregion

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            int idMercado = 0;

            // With the empty placeholder selected, nothing happens. Otherwise the id is copied to
            // the hidden field, so a later save updates this rule instead of inserting a new one.
            if (drpMercadoRegraFiltro.SelectedValue != "")
            {
                idMercado = Convert.ToInt32(drpMercadoRegraFiltro.SelectedValue);
                hfRegraMercado.Value = drpMercadoRegraFiltro.SelectedValue;
                ReembolsoRegraMercado regraMercado = reembolsoRegraMercado.Listar(idMercado);
                txtRegraMercado.Text = regraMercado.nomeMercado;

                // The right side gets the establishments linked to the rule, and the left side
                // gets those not linked.
                BindLadoDireito(idMercado);
                BindLadoEsquerdo(idMercado);
                ShowHidePanelPop(true);
            }
        }
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            ShowHidePanelPop(true);
            txtRegraMercado.Text = "";
            // A new rule has no id yet, so the linked side is bound with 0 and the free side with
            // -1.
            BindLadoDireito(0);
            BindLadoEsquerdo(-1);
            // An empty hidden field marks the save as an insert; ddlMercadoFiltro_Changed and
            // btnEdit_Click fill it with the chosen rule id for updates.
            hfRegraMercado.Value = "";

        }
        protected void btnAssociar_Click(object sender, EventArgs e)
        {
            // The associator's right-side values arrive as one '|'-joined string. For example,
            // "12|7|" splits into "12" and "7", and the trailing empty entry is dropped.
            string[] estabelecimentoIds = ucEstabelecimentos.ValuesDireita.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            ReembolsoRegraMercado regraMercado = new ReembolsoRegraMercado();
            int estabelecimentoId = 0;

            // An empty hidden field means the pop-up was opened by the add button.
            if (hfRegraMercado.Value == "")
            {
                regraMercado.nomeMercado = txtRegraMercado.Text;
                int idMercadoInserido = reembolsoRegraMercado.Incluir(regraMercado);


                // Links are written only when the insert returns a positive id. If it doesn't,
                // nothing is linked, but the pop-up still closes below.
                if (idMercadoInserido > 0)
                {
                    foreach (string s in estabelecimentoIds)
                    {
                        estabelecimentoId = Convert.ToInt32(s);
                        reembolsoRegraMercado.IncluirRegraMercadoEstabelecimento(idMercadoInserido, estabelecimentoId);
                    }
                }
            }
            else
            {
                int mercadoRegraId = Convert.ToInt32(hfRegraMercado.Value);
                regraMercado.nomeMercado = txtRegraMercado.Text;
                regraMercado.id = mercadoRegraId;

                // Updating replaces the links wholesale: the rule is renamed, all its links are
                // deleted, and the current right side is re-added. An empty right side leaves the
                // rule with no establishments. A non-numeric id makes Convert.ToInt32 throw.
                reembolsoRegraMercado.AlteraRegraMercado(regraMercado);
                reembolsoRegraMercado.DeletarRegraMercadoEstabelecimento(regraMercado);

                foreach (string s in estabelecimentoIds)
                {
                    estabelecimentoId = Convert.ToInt32(s);
                    reembolsoRegraMercado.IncluirRegraMercadoEstabelecimento(mercadoRegraId, estabelecimentoId);
                }
            }

            // Both branches end here. The drop-down is reloaded so an added or renamed rule shows
            // up, and the grid is rebound.
            ShowHidePanelPop(false);
            CarregaDrop(drpMercadoRegraFiltro, reembolsoRegraMercado.Listar(), "nomeMercado", "id");
            CarregaGridView();
        }

        protected void ddlMercadoFiltro_Changed(object sender, EventArgs e)
        {
            // The hidden field mirrors the selection. Choosing the placeholder empties it, so the
            // next save from the pop-up inserts a new rule.
            hfRegraMercado.Value = drpMercadoRegraFiltro.SelectedValue;

            if (drpMercadoRegraFiltro.SelectedValue != "")
            {
                btnEdit.Visible = true;
            }
            else
            {
                btnEdit.Visible = false;
            }

            CarregaGridView();
        }

        private void CarregaGridView()
        {
            int idMercado = 0;

            // The placeholder maps to id 0 for the grid query.
            if (drpMercadoRegraFiltro.SelectedValue != "")
            {
                idMercado = Convert.ToInt32(drpMercadoRegraFiltro.SelectedValue);
            }

            List<Estabelecimento> estabelecimentos = reembolsoRegraMercado.ListarEstabelecimento(idMercado);

            grdEstabelecimentosMercado.AutoGenerateColumns = false;
            grdEstabelecimentosMercado.DataSource = estabelecimentos;
            grdEstabelecimentosMercado.DataBind();
        }

        protected void grdEstabelecimentosMercado_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page index is set before binding so the new page is shown, and set again after
            // binding.
            grdEstabelecimentosMercado.PageIndex = e.NewPageIndex;
            CarregaGridView();
            grdEstabelecimentosMercado.PageIndex = e.NewPageIndex;
        }
        private void BindLadoEsquerdo(int idMercado)
        {
            ucEstabelecimentos.LbEsquerda.DataValueField = "estabelecimentoId";
            ucEstabelecimentos.LbEsquerda.DataTextField = "estabelecimentoRazaoSocial";
            ucEstabelecimentos.LbEsquerda.DataSource = reembolsoRegraMercado.ListarEstabelecimentoNaoAssociado(idMercado);
            ucEstabelecimentos.LbEsquerda.DataBind();

            ucEstabelecimentos.RefreshValues();
        }
        private void BindLadoDireito(int idMercado)
        {
            ucEstabelecimentos.LbDireita.DataValueField = "estabelecimentoId";
            ucEstabelecimentos.LbDireita.DataTextField = "estabelecimentoRazaoSocial";
            ucEstabelecimentos.LbDireita.DataSource = reembolsoRegraMercado.ListarEstabelecimento(idMercado);
            ucEstabelecimentos.LbDireita.DataBind();

            ucEstabelecimentos.RefreshValues();
        }
        protected void btnDeletar_Click(object sender, EventArgs e)
        {

        }

    }
}
