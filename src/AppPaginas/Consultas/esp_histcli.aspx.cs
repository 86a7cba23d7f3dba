/*
 * A page that lists customer history records filtered by period, establishment, product and a
 * typed search term, and exports the same list as an Excel file. Page_Init configures the
 * repository factory from the "defaultConnection" connection string and the TipoRepositorio
 * setting, then obtains the four repositories the handlers use. On first load it fills the
 * dropdowns, presets the period to the last 60 days and binds the grid. Filtering, paging and the
 * export all query through ObterDados, so they share the current filter values. A pop-up panel
 * searches customers by name, and choosing one refilters the main grid for that customer.
 */
using System;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using OnConect.Dominio;
using JALLENIX.Onco.AppBaseInfo;
using OnConect.Repositorio.Factory;
using System.Web.UI;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_histcli : OncoBase
    {
        /// <summary>
        /// Assigned in Page_Init on every request, before any load or click handler reads them.
        /// </summary>
        IEstabelecimentoRepositorio estabelecimentoRepositorio;
        IProdutoRepositorio produtoRepositorio;
        IHistClienteRepositorio histClienteRepositorio;
        IClienteRepositorio clienteRepositorio;
        
        #region Eventos

        protected void Page_Init(object sender, EventArgs e)
        {
            //Define o provedor do banco de dados, que vai acessar a base.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;

            //Define a string de conexão com o banco.
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;

            //Define o tipo do repositorio que será acessado o banco.
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);

            //Instancia classe que realiza a comunicação com o objeto de estabelecimento.
            estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();

            produtoRepositorio = OnConect.Repositorio.Factory.RepositorioFactory.GetProdutoRepositorio();

            histClienteRepositorio = RepositorioFactory.GetHistClienteRepositorio();

            clienteRepositorio = RepositorioFactory.GetClienteRepositorio();
        }



        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Dropdowns and default dates are set only on the first request, so postbacks keep the
            // user's choices.
            if (!IsPostBack)
            {
                CarregaDrop(drpEstab, estabelecimentoRepositorio.Listar(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                CarregaDrop(drpProd, produtoRepositorio.Listar(), "itemDescricaoFull", "itemId");
                
                dtAt.DataInicio = DateTime.Now.AddDays(-60);
                dtAt.DataTermino = DateTime.Now;
                
                filtrar();
            }
            // Runs on every load so the export button causes a full postback, which the file
            // download needs.
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(btxls);
        }
        private void filtrar()
        {
            grdHistCli.AutoGenerateColumns = false;
            grdHistCli.DataSource = ObterDados();
            grdHistCli.DataBind();

        }
        private void filtrarBusca()
        {
            String nm = txtBuscaNome.Text;
            // Spaces become wildcards. For example, "ana silva" becomes "%ana%silva%", so the
            // words match in that order with any text between them. An empty name is passed on
            // unchanged.
            if (nm != "")
            {
                nm = "%" + nm.Replace(" ", "%") + "%";
            }
            
            grdBuscaCli.AutoGenerateColumns = false;
            grdBuscaCli.DataSource = clienteRepositorio.Listar(nm);
            grdBuscaCli.DataBind();

        }

        protected void grdHistCli_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The index is set before rebinding so the requested page is shown. The list is
            // queried again from the repository on each page change.
            grdHistCli.PageIndex = e.NewPageIndex;
            filtrar();
            grdHistCli.PageIndex = e.NewPageIndex;
        }

        protected void btncli_Click(object sender, EventArgs e)
        {
            filtrarBusca();
            ShowHidePanel(true);
        }

        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;
        }

        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }
        protected void grdBuscaCli_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Selecionar"))
            {
                // "erpId" must be one of drpTipoBusca's values. The row's command argument becomes
                // the search term, so the main grid then lists that customer's history.
                drpTipoBusca.SelectedValue = "erpId";
                txtBusca.Text = e.CommandArgument.ToString();
                filtrar();
                ShowHidePanel(false);
            }
        }

        protected void grdBuscaCli_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdBuscaCli.PageIndex = e.NewPageIndex;
            filtrarBusca();
            grdBuscaCli.PageIndex = e.NewPageIndex;
        }

        protected void btBuscaNome_Click(object sender, EventArgs e)
        {
            filtrarBusca();

        }
        protected void btnfiltrar_Click(object sender, EventArgs e)
        {
            filtrar();
        }

        protected void grdHistCli_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("info"))
            {
                // The row's command argument is shown as the text of the order note alert.
                Alert("Observeção do pedido",e.CommandArgument.ToString(), CtlAlertOnco.Mark.None);
            }
        }

        protected void btxls_Click(object sender, EventArgs e)
        {
            // The list is queried again with the current filters instead of being read from the
            // grid, so the file holds every row, not just the visible page.
            var dados = ExportExcel.CreateDataSet<HistCliente>(ObterDados());
            ExportExcel.ExportDataSetToExcel(dados, "Historico.xls");
        }

        private List<HistCliente> ObterDados()
        {
            DateTime inicio = Convert.ToDateTime(dtAt.DataInicio);
            DateTime final = Convert.ToDateTime(dtAt.DataTermino);
            String loja = drpEstab.SelectedValue;
            String prod = drpProd.SelectedValue;
            // On a DropDownList, Text returns the selected value. Only the search term is trimmed,
            // and the other filters are passed as they are, even when empty.
            String tpBusca = drpTipoBusca.Text;
            String busca = txtBusca.Text.Trim();

            return histClienteRepositorio.Listar(inicio, final, loja, prod, tpBusca, busca);
        }

        #endregion

    }
}
