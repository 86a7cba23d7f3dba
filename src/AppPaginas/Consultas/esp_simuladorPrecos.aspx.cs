/*
 * A price simulator page that lists states and sends the user back to where they came from.
 * Page_Load configures the static repository factory on every request and then takes the state
 * repository. On the first request only, it also records the referring path in view state and
 * fills the state combo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using OnConect.Repositorio.Factory;
using OnConect.Dominio;
using JALLENIX.Onco.AppBaseInfo;

namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_simuladorPrecos : OncoBase
    {
        #region Variaveis
        private IUfRepositorio iUfRepositorio;
        #endregion
        #region Métodos
        protected void Page_Load(object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;

            RepositorioFactory.ConnectionString = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(System.Configuration.
                  ConfigurationManager.AppSettings["TipoRepositorio"]);

            iUfRepositorio = RepositorioFactory.GetUfRepositorio();

            if (!IsPostBack)
            {
                // Stored only on first load so later postbacks keep the page the user came from; a
                // direct visit with no referrer returns to the price table query.
                ViewState.Add("PaginaAnterior", Request.UrlReferrer != null ? Request.UrlReferrer.AbsolutePath : "~/AppPaginas/Consultas/esp_tabelaPrecoMobile.aspx");
                CarregaComboxUF();
            }
        }
        protected void CarregaComboxUF()
        {
            // Grouping on id and name removes duplicate states. The display text joins both parts,
            // so id X with name Y shows as "X - Y". Items are sorted by id.
            var source = from UF in iUfRepositorio.Listar("001")
                         group UF by new
                         {
                             UF.ufId,
                             UF.estadoNome,
                         } into g
                         select new UF
                         {
                             ufId = g.Key.ufId,
                             estadoNome = g.Key.ufId + " - " + g.Key.estadoNome
                         };

            ddlUF.DataValueField = "ufId";
            ddlUF.DataTextField = "estadoNome";
            ddlUF.DataSource = source.OrderBy(c => c.ufId);
            ddlUF.DataBind();
            // The placeholder is inserted after binding, so index 0 is never a state.
            ddlUF.Items.Insert(0, "Selecione...");
            ddlUF.SelectedIndex = 0;
            ddlUF.Enabled = true;
        }
        #endregion

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }
        protected void ShowHideMenu(ImageButton oImb, Panel oPnl)
        {
            // Flips the panel's visibility. The icon and tooltip are then chosen from the new
            // state, not the old one.
            oPnl.Visible = (oPnl.Visible == true) ? false : true;
            oImb.ImageUrl = (oPnl.Visible == true) ? "~/Imagens/Colapse.png" : "~/Imagens/Expand.png";
            oImb.ToolTip = (oPnl.Visible == true) ? GetResourceValue("lblContrair") : GetResourceValue("lblExpandir");
        }
        protected void btnPesquisa_Click(object sender, EventArgs e)
        {
            // Redirects to the path stored on the first request, which survives postbacks in view
            // state.
            Response.Redirect(this.ViewState["PaginaAnterior"].ToString());
        }
    }
}
