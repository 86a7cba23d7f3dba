/*
 * A price table lookup page that reads the whole price list once and then works on it in memory.
 * On the first request the list is fetched, kept in view state under ListaTabelaPrecoMobile, bound
 * to the grid, and used to build the product and establishment combos. Later postbacks read it
 * back from view state for paging, filtering and clearing. Filtrar narrows that stored list by the
 * combos and the typed item id. A grid row command fetches a single item from the repository and
 * fills the detail panel. Because the list lives in view state, its items must be serializable,
 * and it travels with each postback.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using OnConect.Repositorio.Factory;
using OnConect.Dominio;
using JALLENIX.Onco.AppBaseInfo;
using System.Web.Services;
using System.Linq;

namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_tabelaPrecoMobile : OncoBase
    {
        #region "Variaveis"
        ITabelaPrecoMobileRepositorio iTabelaPrecoMobileRepositorio;
        /// <summary>
        /// Set only by CarregaListaPrecos on the first request and null on postbacks. Code that
        /// runs on postbacks reads the view state copy instead.
        /// </summary>
        List<TabelaPrecoMobile> ListaTabelaPrecoMobile;
        #endregion

        #region "Métodos"
        protected void grdItensPreco_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdItensPreco.PageIndex = e.NewPageIndex;
            // Rebinds the kept list with the filter fields applied, so paging keeps the filter.
            CarregaGridPrecos();
            Filtrar();
            // The page index is set again after Filtrar has rebound the grid.
            grdItensPreco.PageIndex = e.NewPageIndex;
        }
        #endregion

        #region METODOS DE AÇÕES...

        protected void Page_Init(object sender, EventArgs e)
        {
            // Configures the shared factory from the defaultConnection connection string and the
            // TipoRepositorio app setting before the repository is requested.
            RepositorioFactory.ProviderName = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;

            RepositorioFactory.ConnectionString = System.Configuration.
                   ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;

            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(System.Configuration.
                  ConfigurationManager.AppSettings["TipoRepositorio"]);

            iTabelaPrecoMobileRepositorio = RepositorioFactory.GetTabelaPrecoMobileRepositorio();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Order matters. The list must be loaded first, because the grid reads it from
                // view state and both combos read the field.
                CarregaListaPrecos();
                CarregaGridPrecos();
                CarregaComboxProdutos();
                CarregaComboxEstabelecimento();
            }
        }
        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelDetalhe(false);
        }
        #endregion

        #region GRID
        protected void CarregaGridPrecos()
        {
            grdItensPreco.DataSource = null;
            grdItensPreco.AutoGenerateColumns = false;

            // Always binds the full, unfiltered stored list.
            grdItensPreco.DataSource = (List<TabelaPrecoMobile>)this.ViewState["ListaTabelaPrecoMobile"];
            grdItensPreco.DataBind();
        }
        #endregion
        #region LISTAR
        protected void CarregaListaPrecos()
        {
            ListaTabelaPrecoMobile = iTabelaPrecoMobileRepositorio.Listar();
            this.ViewState.Add("ListaTabelaPrecoMobile", ListaTabelaPrecoMobile);
        }
        #endregion
        #region CARREGA COMBOX´s
        protected void CarregaComboxProdutos()
        {
            ddlProdutos.DataValueField = "ItemId";
            ddlProdutos.DataTextField = "ItemDescricao";

            // Grouping on id and description gives one entry per product, even when a product
            // appears for several establishments. Entries are sorted by description.
            var source = from prod in ListaTabelaPrecoMobile
                             group prod by new
                             {
                                 prod.ItemId,
                                 prod.ItemDescricao,
                             } into g
                             select new TabelaPrecoMobile
                             {
                                 ItemId = g.Key.ItemId,
                                 ItemDescricao = g.Key.ItemDescricao
                             };

            ddlProdutos.DataSource = source.OrderBy(c => c.ItemDescricao);
            ddlProdutos.DataBind();
            // With the placeholder at index 0, a SelectedIndex above 0 means a real choice;
            // Filtrar and txtItemId_TextChanged rely on this.
            ddlProdutos.Items.Insert(0, "Selecione...");
            ddlProdutos.SelectedIndex = 0;
            ddlProdutos.Enabled = true;
        }
        protected void CarregaComboxEstabelecimento()
        {
            ddlEstabelecimento.DataValueField = "EstabelecimentoId";
            ddlEstabelecimento.DataTextField = "EstabelecimentoDescricao";

            // Same de-duplication as the product combo, but unsorted. LINQ grouping keeps the
            // order in which each establishment first appears.
            var source = from prod in ListaTabelaPrecoMobile
                         group prod by new
                         {
                             prod.EstabelecimentoId,
                             prod.EstabelecimentoDescricao,
                         } into g
                         select new TabelaPrecoMobile
                         {
                             EstabelecimentoId = g.Key.EstabelecimentoId,
                             EstabelecimentoDescricao = g.Key.EstabelecimentoDescricao
                         };

            ddlEstabelecimento.DataSource = source;
            ddlEstabelecimento.DataBind();
            ddlEstabelecimento.Items.Insert(0, "Selecione...");
            ddlEstabelecimento.SelectedIndex = 0;
            ddlEstabelecimento.Enabled = true;
        }
        #endregion
        #region FILTRAR
        protected void Filtrar()
        {
            string Item = string.Empty;
            string Estabelecimento = string.Empty;

            // Each search starts again from the full stored list, not from the rows currently
            // shown.
            List<TabelaPrecoMobile> Lista = (List<TabelaPrecoMobile>)this.ViewState["ListaTabelaPrecoMobile"];

            if(ddlProdutos.SelectedIndex > 0)
            {
                Item = ddlProdutos.SelectedValue;
                // The combo's value is the stored id itself, so it is compared as stored.
                Lista = Lista.Where(c => c.ItemId == Item).ToList();
            }

            // A typed item id is applied after the combo filter, so when both are set only rows
            // matching both remain. Stored ids are left-padded to five digits before comparing,
            // e.g. "123" matches "00123"; the typed text must already be five digits to match.
            if (!String.IsNullOrEmpty(txtItemId.Text))
            {
                Item = txtItemId.Text;
                Lista = Lista.Where(c => c.ItemId.PadLeft(5, '0') == Item).ToList();
            }

            if(ddlEstabelecimento.SelectedIndex > 0)
            {
                Estabelecimento = ddlEstabelecimento.SelectedValue;
                Lista = Lista.Where(c => c.EstabelecimentoId.ToString() == Estabelecimento).ToList();
            }

            // The grid is rebound only when some filter value was set. With every field empty, the
            // grid keeps the rows it already shows.
            if (!String.IsNullOrEmpty(Item) || !String.IsNullOrEmpty(Estabelecimento))
            {
                grdItensPreco.DataSource = null;
                grdItensPreco.DataSource = Lista;
                grdItensPreco.DataBind();
            }
            
        }
        #endregion
        #region LIMPAR FILTROS
        private void LimpaCampos()
        {
            txtItemId.Text = string.Empty;
            // Clears every filter and rebinds the full stored list.
            ddlEstabelecimento.SelectedIndex = -1;
            ddlProdutos.SelectedIndex = -1;
            CarregaGridPrecos();
        }
        #endregion
        #region REGION DE CONTROLE DO PAINEL...
        private void ShowHidePanelDetalhe(bool flag)
        {
            pnlGrid.Visible = flag;
        }
        private void CarregaPainelDetalhe(TabelaPrecoMobile tabelaPrecoMobiles)
        {
            // The item id is padded to five digits in the header. For example, ItemId "42" gives
            // "Detalhe do Item: 00042 - " followed by the description.
            lblGridHeader.Text = "Detalhe do Item: " + tabelaPrecoMobiles.ItemId.PadLeft(5, '0') + " - " + tabelaPrecoMobiles.ItemDescricao;
            txtLaboratorio.Text = tabelaPrecoMobiles.Laboratorio;
            txtTipo.Text = tabelaPrecoMobiles.Tipo;
            txtNomeQuimico.Text = tabelaPrecoMobiles.NomeQuimico;
            txtNCM.Text = tabelaPrecoMobiles.NCM;
            txtTipo.Text = tabelaPrecoMobiles.Tipo;
            txtCategoria.Text = tabelaPrecoMobiles.Categoria;
            txtEan.Text = tabelaPrecoMobiles.EAN;
            txtObs.Text = tabelaPrecoMobiles.Observacoes;
            txtHospitalar.Text = tabelaPrecoMobiles.Hospitalar;
            txtEstabelecimentoDescricao.Text = tabelaPrecoMobiles.EstabelecimentoDescricao;
            txtTipoLista.Text = tabelaPrecoMobiles.Lista;

            // The one record is wrapped in a list so that both price grids can bind to it as a
            // single row.
            List<TabelaPrecoMobile> ListDetalhe = new List<TabelaPrecoMobile>();
            ListDetalhe.Add(tabelaPrecoMobiles);

            grdPrecos.DataSource = ListDetalhe;
            grdPrecos.DataBind();

            grdPrecoFabrica.DataSource = ListDetalhe;
            grdPrecoFabrica.DataBind();
        }
        #endregion

        protected void grdItensPreco_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                // The argument carries two parts separated by ';'. For example, "15;ABC" calls
                // Listar(15, "ABC"). Without a ';', reading arg[1] throws, and a non-numeric first
                // part makes Convert.ToInt32 throw.
                string[] arg = e.CommandArgument.ToString().Split(';');
                TabelaPrecoMobile tabelaPrecoMobiles = iTabelaPrecoMobileRepositorio.Listar(Convert.ToInt32(arg[0]), arg[1]);
                CarregaPainelDetalhe(tabelaPrecoMobiles);
                ShowHidePanelDetalhe(true);
            }
        }
        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }
        protected void ShowHideMenu(ImageButton oImb, Panel oPnl)
        {
            oPnl.Visible = (oPnl.Visible == true) ? false : true;
            oImb.ImageUrl = (oPnl.Visible == true) ? "~/Imagens/Colapse.png" : "~/Imagens/Expand.png";
            oImb.ToolTip = (oPnl.Visible == true) ? GetResourceValue("lblContrair") : GetResourceValue("lblExpandir");
        }
        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            // Hides the same pnlGrid that ShowHidePanelDetalhe controls.
            ShowHidePanel(false);
        }
        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;
        }
        protected void btnOk_Click(object sender, EventArgs e)
        {
            ShowHidePanelDetalhe(false);
        }
        protected void btnLimpar_Click(object sender, EventArgs e)
        {
            LimpaCampos();
        }
        protected void btnPesquisa_Click(object sender, EventArgs e)
        {
            Filtrar();
        }
        protected void ddlProdutos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a product clears the typed item id, and txtItemId_TextChanged resets the
            // product combo in turn. Together they keep only one item criterion filled in at a
            // time.
            if(!String.IsNullOrEmpty(txtItemId.Text))
            {
                txtItemId.Text = string.Empty;
            }
            
        }
        protected void txtItemId_TextChanged(object sender, EventArgs e)
        {
            if(ddlProdutos.SelectedIndex > 0)
            {
                ddlProdutos.SelectedIndex = 0;
            }
        }

        protected void btnSimulador_Click(object sender, EventArgs e)
        {
            // The simulator's search button returns to its referring page, or to this page when
            // there is no referrer.
            Response.Redirect("~/AppPaginas/Consultas/esp_simuladorPrecos.aspx");
        }

        #region GUARDA O ITEM SELECIONADO NO VIEWSTATE...
        protected void SalvarSelecao(int Index)
        {
            ArrayList Itens = (ArrayList)ViewState["ItensSelecionados"];
            if (Itens == null)
            {
                Itens = new ArrayList();
            }
            Itens.Contains(Index);
        }
        #endregion
    }
}
