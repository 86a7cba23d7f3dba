/*
 * Shows the records returned by the ControleDevolucao repository's Listar in grdFadControle, and
 * shows or hides two panels. Page_Init sets the factory's provider and connection from the
 * defaultConnection string and its repository type from the TipoRepositorio setting, then requests
 * the repository that Page_Load binds on every request. The click handlers only show or hide the
 * filter panel and the pnlPopModelo popup.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;


namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_Mylestones : OncoBase 
    {
        private IControleDevolucaoRepositorio controleDevolucaoRepositorio;
        private UsuarioKraft userAtivo;

        protected void Page_Init(Object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            // If the TipoRepositorio setting is missing, Convert.ToInt32 receives null and returns
            // 0, so the enum member with value 0 is chosen.
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            controleDevolucaoRepositorio = RepositorioFactory.GetControleDevolucaoRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no IsPostBack check, each button click also rebuilds the grid from the
            // repository, with columns generated from the properties of the returned objects.
            grdFadControle.AutoGenerateColumns = true;
            grdFadControle.DataSource = controleDevolucaoRepositorio.Listar();
            grdFadControle.DataBind();
            
        }


        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }
        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelPop(false);
        }
        private void ShowHidePanelPop(bool flag)
        {
            pnlPopModelo.Visible = flag;
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            ShowHidePanelPop(true);
        }
    } 
}    
