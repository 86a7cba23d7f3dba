/*
 * Lists reservation orders filtered by period, establishment, product, issuer and business unit,
 * and exports the same filtered list to Excel. Page_Init configures the repository factory and
 * takes the repositories. The first load fills the four filter lists and binds the grid through
 * filtrar, which the filter button and paging call again. The export button rebinds the grid and
 * then queries the repository once more for the rows it writes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using System.Configuration;
using JALLENIX.Onco.AppControles;
using AjaxControlToolkit;
using JALLENIX.Onco.AppBaseInfo;


namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_reservas_con : OncoBase
    {
        private IEstabelecimentoRepositorio estabelecimentoRepositorio;
        private IPedidoReservaRepositorio pedidoReservaRepositorio;
        private IProdutoRepositorio produtoRepositorio;
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;
        private IUnidadeNegocioRepositorio unidadeNegocioRepositorio;
        private IUFCapitalTransportadoraRepositorio ufCapitalTransportadoraRepositorio;


        protected void Page_Init(object sender, EventArgs e)
        {
            // The factory settings are assigned through the type and must be set before the Get
            // calls that build repositories from them.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            pedidoReservaRepositorio = RepositorioFactory.GetPedidoReservaRepositorio();
            produtoRepositorio = RepositorioFactory.GetProdutoRepositorio();
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
            unidadeNegocioRepositorio = RepositorioFactory.GetUnidadeNegocioRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Filter lists are filled only on first load; on postbacks their items and
                // selections come back from view state.
                this.CarregaDrop(this.drpEstab, estabelecimentoRepositorio.Listar(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                this.CarregaDrop(this.drpProd, produtoRepositorio.Listar(), "itemDescricaoFull", "itemId");
                this.CarregaDrop(this.drpEmissor, usuarioKraftRepositorio.Listar(), "usuarioNome", "usuarioId");
                this.CarregaDrop(this.drpUnidadeNegocio, unidadeNegocioRepositorio.Listar(), "unidadeNegocioDescricao", "unidadeNegocioId");
                grdReservas.AutoGenerateColumns = false;

                filtrar();
            }
            // This sits outside the IsPostBack check, so btnxls is registered on every request;
            // the full postback lets its handler write the file response.
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(this.btnxls);
                
            
        }

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHideMenu(this.imbFiltros, this.pnlFiltros);
        }





        private void filtrar()
        {
            // DropDownList.Text returns the selected value. The period must be numeric, or
            // Convert.ToInt32 throws.
            string _estabelecimentoId = this.drpEstab.Text;
            string _itemId = this.drpProd.Text;
            int _mes = Convert.ToInt32(this.drpPeriodo.Text);
            string _usuarioID = this.drpEmissor.Text;
            string _unidadeNegocioID = this.drpUnidadeNegocio.Text;
              
            this.grdReservas.AutoGenerateColumns = false; 
            this.grdReservas.DataSource = pedidoReservaRepositorio.Listar(_mes, _estabelecimentoId, _itemId, _usuarioID, _unidadeNegocioID);
            this.grdReservas.DataBind();
            
            
        }

        protected void grdReservas_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before rebinding so that the grid shows that page.
            this.grdReservas.PageIndex = e.NewPageIndex;
            this.filtrar();
            this.grdReservas.PageIndex = e.NewPageIndex;

        }

        protected void btnfiltrar_Click(object sender, EventArgs e)
        {
            this.filtrar();
        }


        // exportar excel
        protected void btnxls_Click(object sender, EventArgs e)
        {
            // Reads the same filters as filtrar and exports every matching row as Reservas.xls
            // through ExportExcel, not only the grid's current page.
            string _estabelecimentoId = this.drpEstab.Text;
            string _itemId = this.drpProd.Text;
            int _mes = Convert.ToInt32(this.drpPeriodo.Text);
            string _usuarioID = this.drpEmissor.Text;
            string _unidadeNegocioID = this.drpUnidadeNegocio.Text;


            this.filtrar();
            ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<PedidoReserva>(pedidoReservaRepositorio.Listar(_mes, _estabelecimentoId, _itemId, _usuarioID, _unidadeNegocioID)), "Reservas.xls"); //filtro
        }
    }
}
