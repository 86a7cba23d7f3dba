/*
 * Shows returns ("Devol") and sales ("Fatur") invoice data from the fat-bi repository in one of
 * four layouts chosen by the Dashboard query-string value: admvendas, estado, representante, or
 * any other or missing value, which is treated as cliente. Page_Init points the repository factory
 * at the configured connection and fetches the repositories on every request. The first load
 * prepares columns, panels, filter dropdowns and page sizes, then binds everything through
 * FiltraGrids. The search button, both paging handlers and the export button read the same filter
 * controls again on each postback. Each of them also re-derives the same date range and re-reads
 * Dashboard, so the grid that gets data matches the panel made visible on first load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using System.Globalization;

namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_gernfs : OncoBase
    {
        #region Private Fields

        /// <summary>
        /// The fat bi repositorio.
        /// </summary>
        private IFatBiRepositorio fatBiRepositorio;

        /// <summary>
        /// The estabelecimento repositorio.
        /// </summary>
        private IEstabelecimentoRepositorio estabelecimentoRepositorio;

        /// <summary>
        /// The cliente grupo repositorio.
        /// </summary>
        private IClienteGrupoRepositorio clienteGrupoRepositorio;

        /// <summary>
        /// The representante repositorio.
        /// </summary>
        private IRepresentanteRepositorio representanteRepositorio;

        /// <summary>
        /// The uf repositorio.
        /// </summary>
        private IUfRepositorio ufRepositorio;

        /// <summary>
        /// The gerente repositorio.
        /// </summary>
        private IGerenteRepositorio gerenteRepositorio;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The page_ init.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void Page_Init(object sender, EventArgs e)
        {
            // The provider, connection string and repository kind are assigned to the factory
            // before any Get call below, so every repository is created from the defaultConnection
            // entry; if that entry is missing, the indexer returns null and this line throws
            // NullReferenceException.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            // A missing TipoRepositorio setting makes Convert.ToInt32(null) return 0, which casts
            // to the enum member with value 0; a non-numeric setting throws FormatException
            // instead.
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);

            // The repositories live in instance fields of a page object that is rebuilt for each
            // request, so they are fetched again on postbacks, where the event handlers below need
            // them.
            fatBiRepositorio = RepositorioFactory.GetFatBiRepositorio();
            estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            clienteGrupoRepositorio = RepositorioFactory.GetClienteGrupoRepositorio();
            representanteRepositorio = RepositorioFactory.GetRepresentanteRepositorio();
            ufRepositorio = RepositorioFactory.GetUfRepositorio();
            gerenteRepositorio = RepositorioFactory.GetGerenteRepositorio();
        }

        /// <summary>
        /// The page_ load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request; on postbacks the dropdown items come back from
            // view state, and rebinding them here would reset whatever the user had selected.
            if (!Page.IsPostBack)
            {
                // The signed-in user's manager record decides whether the curve columns appear;
                // FiltraGrids and the export repeat this check and pass the flag to the grouped
                // listings.
                if (gerenteRepositorio.ListaUnico(UserInfo.UserID).ExibeCurvaAsInt == 1)
                {
                    // The same two BoundField objects are added to six grids; the two
                    // representante grids do not receive them.
                    BoundField boundfieldCurva = new BoundField();
                    boundfieldCurva.DataField = "Curva";
                    boundfieldCurva.HeaderText = "Curva";

                    BoundField boundfieldCodCurva = new BoundField();
                    boundfieldCodCurva.DataField = "CodCurva";
                    boundfieldCodCurva.HeaderText = "Código da Curva";

                    grdDevolucaoClienteProduto.Columns.Add(boundfieldCurva);
                    grdDevolucaoClienteProduto.Columns.Add(boundfieldCodCurva);

                    grdDevolucoes.Columns.Add(boundfieldCurva);
                    grdDevolucoes.Columns.Add(boundfieldCodCurva);

                    grdDevolucoesEstado.Columns.Add(boundfieldCurva);
                    grdDevolucoesEstado.Columns.Add(boundfieldCodCurva);

                    grdVendasClienteProduto.Columns.Add(boundfieldCurva);
                    grdVendasClienteProduto.Columns.Add(boundfieldCodCurva);

                    grdVendas.Columns.Add(boundfieldCurva);
                    grdVendas.Columns.Add(boundfieldCodCurva);

                    grdVendasEstado.Columns.Add(boundfieldCurva);
                    grdVendasEstado.Columns.Add(boundfieldCodCurva);
                }
                
                // A missing Dashboard value is replaced by "cliente", and ToLower makes the match
                // case-insensitive, so "Estado" and "ESTADO" both select the estado layout.
                var dashboard = Request.QueryString["Dashboard"];

                if (dashboard == null)
                {
                    dashboard = "cliente";
                }

                switch (dashboard.ToLower())
                {
                    // Each case makes exactly one of the four returns panels and one of the four
                    // sales panels visible; FiltraGrids uses the same switch, so only the grid
                    // inside the visible panel is bound.
                    case "admvendas":
                        pnlDevolucoesAdmVendas.Visible = true;
                        pnlDevolucoesDashboardClientesEProduto.Visible = false;
                        pnlDevolucoesEstado.Visible = false;
                        pnlDevolucoesRepresentante.Visible = false;

                        pnlVendasAdmVendas.Visible = true;
                        pnlVendasDashboardClientesEProduto.Visible = false;
                        pnlVendasRepresentante.Visible = false;
                        pnlVendasEstado.Visible = false;
                        break;
                    case "estado":
                        pnlDevolucoesAdmVendas.Visible = false;
                        pnlDevolucoesDashboardClientesEProduto.Visible = false;
                        pnlDevolucoesEstado.Visible = true;
                        pnlDevolucoesRepresentante.Visible = false;

                        pnlVendasAdmVendas.Visible = false;
                        pnlVendasDashboardClientesEProduto.Visible = false;
                        pnlVendasRepresentante.Visible = false;
                        pnlVendasEstado.Visible = true;
                        break;
                    case "representante":
                        pnlDevolucoesAdmVendas.Visible = false;
                        pnlDevolucoesDashboardClientesEProduto.Visible = false;
                        pnlDevolucoesEstado.Visible = false;
                        pnlDevolucoesRepresentante.Visible = true;

                        pnlVendasAdmVendas.Visible = false;
                        pnlVendasDashboardClientesEProduto.Visible = false;
                        pnlVendasRepresentante.Visible = true;
                        pnlVendasEstado.Visible = false;
                        break;
                    default:
                        pnlDevolucoesAdmVendas.Visible = false;
                        pnlDevolucoesDashboardClientesEProduto.Visible = true;
                        pnlDevolucoesEstado.Visible = false;
                        pnlDevolucoesRepresentante.Visible = false;

                        pnlVendasAdmVendas.Visible = false;
                        pnlVendasDashboardClientesEProduto.Visible = true;
                        pnlVendasRepresentante.Visible = false;
                        pnlVendasEstado.Visible = false;
                        break;
                }

                // One ListItem with an empty value is appended after the bound rows of all four
                // dropdowns and marked Selected, so it is the initial choice in each; when it is
                // kept, FiltraGrids passes an empty string for that filter.
                ListItem listItemSelectTodos = new ListItem("Selecionar Todos","");

                listItemSelectTodos.Selected = true;

                // Text and value are both the company name, so the establishment filter sent to
                // the repository is the name itself rather than an id.
                cboEstabelecimento.DataSource = estabelecimentoRepositorio.Listar();
                cboEstabelecimento.DataTextField = "estabelecimentoRazaoSocial";
                cboEstabelecimento.DataValueField = "estabelecimentoRazaoSocial";
                cboEstabelecimento.DataBind();
                cboEstabelecimento.Items.Add(listItemSelectTodos);

                cboGrupoCliente.DataSource = clienteGrupoRepositorio.Listar();
                cboGrupoCliente.DataTextField = "clienteGrupoComercialNome";
                cboGrupoCliente.DataValueField = "clienteGrupoComercialId";
                cboGrupoCliente.DataBind();
                cboGrupoCliente.Items.Add(listItemSelectTodos);

                cboRepresentante.DataSource = representanteRepositorio.Listar();
                cboRepresentante.DataTextField = "representanteNome";
                cboRepresentante.DataValueField = "representanteId";
                cboRepresentante.DataBind();
                cboRepresentante.Items.Add(listItemSelectTodos);

                cboEstado.DataSource = ufRepositorio.Listar("001");
                cboEstado.DataTextField = "estadoNome";
                cboEstado.DataValueField = "ufId";
                cboEstado.DataBind();
                cboEstado.Items.Add(listItemSelectTodos);

                // Every one of the eight grids shows 100 rows per page; the paging handlers change
                // only PageIndex.
                grdDevolucoes.PageSize = 100;
                grdDevolucaoClienteProduto.PageSize = 100;
                grdDevolucoesEstado.PageSize = 100;
                grdDevolucoesRepresentante.PageSize = 100;

                grdVendas.PageSize = 100;
                grdVendasClienteProduto.PageSize = 100;
                grdVendasEstado.PageSize = 100;
                grdVendasRepresentante.PageSize = 100;

                // The date boxes are still empty at this point, so this first bind uses the
                // current month and also fills the three total labels.
                FiltraGrids(2);
            }
            // This runs on every request, including postbacks, so the export button always causes
            // a full postback instead of a partial UpdatePanel update, which lets its response
            // carry the spreadsheet.
            ScriptManager.GetCurrent(Page).RegisterPostBackControl(btnExportarXls);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The filtra grids.
        /// Paramentro "gridtofilter" serve para validar qual grid sera filtrada. Os valores sao:
        /// 0 - Apenas grid de Devoluções
        /// 1 - Apenas grid de Vendas
        /// 2 - Ambos os Grids
        /// </summary>
        /// <param name="gridToFilter">
        /// The grid To Filter.
        /// </param>
        private void FiltraGrids(int gridToFilter)
        {
            // The curve flag is read fresh on each call and only goes to the grouped listings; the
            // ungrouped Listar call for admvendas does not take it.
            var exibeCurva = gerenteRepositorio.ListaUnico(UserInfo.UserID).ExibeCurvaAsInt == 1;

            int tipoNomeCliente = 0;
            // TryParse sets the out value to 0 when the selected value is not an integer. Each of
            // these six mode numbers travels next to its matching text box in the repository
            // calls.
            int.TryParse(TipoPesquisaNomeCliente.SelectedItem.Value, out tipoNomeCliente);

            int tipoCodigoCliente = 0;
            int.TryParse(TipoPesquisaCodigoCliente.SelectedItem.Value, out tipoCodigoCliente);

            int tipoNomeProduto = 0;
            int.TryParse(TipoPesquisaNomeProduto.SelectedItem.Value, out tipoNomeProduto);

            int tipoCodigoProduto = 0;
            int.TryParse(TipoPesquisaCodigoProduto.SelectedItem.Value, out tipoCodigoProduto);

            int tipoNomeFornecedor = 0;
            int.TryParse(TipoPesquisaFornecedor.SelectedItem.Value, out tipoNomeFornecedor);

            int tipoCodigoFornecedor = 0;
            int.TryParse(TipoPesquisaCodigoFornecedor.SelectedItem.Value, out tipoCodigoFornecedor);

            // With no dates typed, the period is the whole current month as dd/MM/yyyy strings.
            // For a 30-day April this gives "01/04/yyyy" and "30/04/yyyy".
            string emissaoDataInicio = "01/" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "/" + DateTime.Now.Year.ToString();
            // DaysInMonth supplies the last day, so in February of a leap year the end date
            // becomes "29/02/yyyy", and in a 31-day month it becomes "31/MM/yyyy".
            DateTime lastDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            string emissaoDataFim = lastDay.Day.ToString().PadLeft(2, '0') + "/" + lastDay.Month.ToString().PadLeft(2, '0') + "/" + lastDay.Year.ToString();

            // Typed dates are passed on as raw text, with no reparsing. Only btnPesquisar_Click
            // validates them first; the paging handlers call this method without that check.
            string emissaoDataInicioPesquisa = txtDataInicio.Text;
            string emissaoDataFimPesquisa = txtDataFim.Text;
            bool foiPesquisadaDataInicial = false;

            // Only a start date typed: start is the typed text and end is null. Only an end date
            // typed: start is null. Both typed: both are used. Neither typed: the current month is
            // used. For example, "10/03/2024" alone gives start "10/03/2024" and end null.
            if (!String.IsNullOrWhiteSpace(emissaoDataInicioPesquisa))
            {
                emissaoDataInicio = emissaoDataInicioPesquisa;
                emissaoDataFim = null;
                foiPesquisadaDataInicial = true;
            }

            if (!String.IsNullOrWhiteSpace(emissaoDataFimPesquisa))
            {
                emissaoDataFim = emissaoDataFimPesquisa;
                if (!foiPesquisadaDataInicial)
                {
                    emissaoDataInicio = null;
                }
            }

            // Dashboard is read again here, with the same default as in Page_Load, because nothing
            // stores it between requests; the binding therefore follows the same panel choice.
            var dashboard = Request.QueryString["Dashboard"];

            if (dashboard == null)
            {
                dashboard = "cliente";
            }

            // idGerente stays null for admvendas and becomes the user's id in every other branch.
            // The subtotal calls at the end reuse whatever value the switches left, so the totals
            // are scoped by manager only outside admvendas.
            string idGerente = null;

            #region Grids - Tipo = Devol

            // gridToFilter 0 or 2 rebinds the returns side; 1 skips it.
            if(gridToFilter == 0 || gridToFilter == 2)
            {
                switch (dashboard.ToLower())
                {
                    case "admvendas":
                        // With AutoGenerateColumns off, the grid shows only the columns in its
                        // Columns collection, which includes the curve columns added on first
                        // load.
                        grdDevolucoes.AutoGenerateColumns = false;
                        // The admvendas layout uses the ungrouped listing, with no manager id and
                        // no curve flag.
                        grdDevolucoes.DataSource = fatBiRepositorio.Listar("Devol", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim);
                        grdDevolucoes.DataBind();
                        break;
                    case "estado":
                        idGerente = UserInfo.UserID;
                        grdDevolucoesEstado.AutoGenerateColumns = false;
                        // The grouped listings take the same filters as Listar plus the manager id
                        // and the curve flag, and group the rows by state, by representative, or
                        // by client and product.
                        grdDevolucoesEstado.DataSource = fatBiRepositorio.ListarGroupByEstado("Devol", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdDevolucoesEstado.DataBind();
                        break;
                    case "representante":
                        idGerente = UserInfo.UserID;
                        grdDevolucoesRepresentante.AutoGenerateColumns = false;
                        grdDevolucoesRepresentante.DataSource = fatBiRepositorio.ListarGroupByRepresentante("Devol", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdDevolucoesRepresentante.DataBind();
                        break;
                    default:
                        idGerente = UserInfo.UserID;
                        grdDevolucaoClienteProduto.AutoGenerateColumns = false;
                        grdDevolucaoClienteProduto.DataSource = fatBiRepositorio.ListarGroupbyClieProd("Devol", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdDevolucaoClienteProduto.DataBind();
                        break;
                }
            }
            #endregion

            #region Grids - Tipo = Fatur

            // gridToFilter 1 or 2 rebinds the sales side; the four branches mirror the returns
            // switch above but pass "Fatur".
            if(gridToFilter == 1 || gridToFilter == 2)
            {
                switch (dashboard.ToLower())
                {
                    case "admvendas":
                        grdVendas.AutoGenerateColumns = false;
                        grdVendas.DataSource = fatBiRepositorio.Listar("Fatur", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim);
                        grdVendas.DataBind();
                        break;
                    case "estado":
                        idGerente = UserInfo.UserID;
                        grdVendasEstado.AutoGenerateColumns = false;
                        grdVendasEstado.DataSource = fatBiRepositorio.ListarGroupByEstado("Fatur", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdVendasEstado.DataBind();
                        break;
                    case "representante":
                        idGerente = UserInfo.UserID;
                        grdVendasRepresentante.AutoGenerateColumns = false;
                        grdVendasRepresentante.DataSource = fatBiRepositorio.ListarGroupByRepresentante("Fatur", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdVendasRepresentante.DataBind();
                        break;
                    default:
                        idGerente = UserInfo.UserID;
                        grdVendasClienteProduto.AutoGenerateColumns = false;
                        grdVendasClienteProduto.DataSource = fatBiRepositorio.ListarGroupbyClieProd("Fatur", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                        grdVendasClienteProduto.DataBind();
                        break;
                }
            }
            #endregion

            //Carrega Subtotais e Total Líquido
            if (gridToFilter == 2)
            {
                // The subtotals are computed only for gridToFilter 2, that is, the first load and
                // a search. Paging one side leaves the three labels showing the values from the
                // last full filter.
                decimal subtotalDevol = fatBiRepositorio.GetSubtotal("Devol", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente);
                decimal subtotalFatur = fatBiRepositorio.GetSubtotal("Fatur", tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente);
                // The net total is the plain sum of the two subtotals with no subtraction, so the
                // result depends on the sign of the Devol subtotal the repository returns; for
                // example, 1500.50 and -200.00 give 1300.50.
                decimal totalLiquido = subtotalFatur + subtotalDevol;

                // The pt-BR culture with "#,0.00" uses a dot for thousands and a comma for
                // decimals, so 1234567.8 is shown as "1.234.567,80".
                lblSubtotalDevolucoes.Text = subtotalDevol.ToString("#,0.00", new CultureInfo("pt-BR"));
                LblSubtotalVendas.Text = subtotalFatur.ToString("#,0.00", new CultureInfo("pt-BR"));
                lblTotalLiquido.Text = totalLiquido.ToString("#,0.00", new CultureInfo("pt-BR"));
            }
        }

        #endregion

        /// <summary>
        /// The sender is ignored; the grid to page is chosen from Dashboard. Only the returns side
        /// is rebound (argument 0), so the sales grid and the totals keep their current state.
        /// </summary>
        protected void grdDevolucoes_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            var dashboard = Request.QueryString["Dashboard"];

            if (dashboard == null)
            {
                dashboard = "cliente";
            }

            GridView gridToPageIndex;

            switch (dashboard.ToLower())
            {
                case "admvendas":
                    gridToPageIndex = grdDevolucoes;
                    break;
                case "estado":
                    gridToPageIndex = grdDevolucoesEstado;
                    break;
                case "representante":
                    gridToPageIndex = grdDevolucoesRepresentante;
                    break;
                default:
                    gridToPageIndex = grdDevolucaoClienteProduto;
                    break;
            }

            // PageIndex is set before the rebind so DataBind fetches that page. It is set again
            // afterwards so the grid ends on the requested index, whatever the binding left.
            gridToPageIndex.PageIndex = e.NewPageIndex;
            FiltraGrids(0);
            gridToPageIndex.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// This mirrors the returns paging handler, but for the sales grids, and rebinds only the
        /// sales side (argument 1).
        /// </summary>
        protected void grdVendas_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            var dashboard = Request.QueryString["Dashboard"];

            if (dashboard == null)
            {
                dashboard = "cliente";
            }

            GridView gridToPageIndex;

            switch (dashboard.ToLower())
            {
                case "admvendas":
                    gridToPageIndex = grdVendas;
                    break;
                case "estado":
                    gridToPageIndex = grdVendasEstado;
                    break;
                case "representante":
                    gridToPageIndex = grdVendasRepresentante;
                    break;
                default:
                    gridToPageIndex = grdVendasClienteProduto;
                    break;
            }

            gridToPageIndex.PageIndex = e.NewPageIndex;
            FiltraGrids(1);
            gridToPageIndex.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Aciona a pesquisar quando for clicado no botão pesquisar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            // Both boxes must be empty or hold a valid date. If either fails, the grids and totals
            // are left as they were and only the alert is shown.
            if (ValidaData(txtDataInicio) && ValidaData(txtDataFim))
            {
                FiltraGrids(2);
            }
            else
            {
                Alert("As datas inicio e fim devem ser válidas");
            }
        }

        /// <summary>
        /// Valida se a data inserida é valida, caso seja vazia também conta como válido;
        /// </summary>
        /// <param name="txtData"></param>
        /// <returns></returns>
        private bool ValidaData(TextBox txtData)
        {
            // retorno starts false, so any non-empty text that fails a check returns false; empty
            // or whitespace text returns true.
            bool retorno = false;
            string data = txtData.Text;
            if (!string.IsNullOrWhiteSpace(data))
            {
                // The text must split into exactly three parts on '/'; "01/02/2024/1" gives four
                // parts and "01-02-2024" gives one, and both fail.
                string[] dataQuebrada = data.Split('/');

                if (dataQuebrada.Length == 3)
                {
                    int ano=0, mes=0, dia=0;
                    // The parts are read as day/month/year. int.TryParse also accepts unpadded
                    // values, so "5/3/2024" passes, while any year before 2000 is rejected.
                    if(int.TryParse(dataQuebrada[2], out ano)
                        && int.TryParse(dataQuebrada[1], out mes)
                        && int.TryParse(dataQuebrada[0], out dia)
                        && dia >= 1 && dia <= 31
                        && mes >= 1 && mes <= 12
                        && ano >= 2000)
                    {
                        try
                        {
                            // The range checks still let through days that do not exist in that
                            // month. The constructor throws for them and the catch turns that into
                            // false, so "29/02/2024" is valid but "29/02/2023" and "31/04/2024"
                            // are not.
                            DateTime testaDataValida = new DateTime(ano, mes, dia);
                            if (dia == testaDataValida.Day && mes == testaDataValida.Month && ano == testaDataValida.Year)
                            {
                                retorno = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            else
            {
                retorno = true;
            }
            return retorno;
        }
        /// <summary>
        /// This runs as a full postback, because Page_Load registers the button. It builds one
        /// spreadsheet for the current Dashboard layout, using the same filters as the grids but
        /// without the date validation done by the search button.
        /// </summary>
        protected void btnExportarXls_Click(object sender, EventArgs e)
        {
            #region Ajustar filtros

            // The filter modes and the date-range rules repeat those in FiltraGrids line for line;
            // any change to one must be made in the other, or the file will not match what is on
            // screen.
            int tipoNomeCliente = 0;
            int.TryParse(TipoPesquisaNomeCliente.SelectedItem.Value, out tipoNomeCliente);

            int tipoCodigoCliente = 0;
            int.TryParse(TipoPesquisaCodigoCliente.SelectedItem.Value, out tipoCodigoCliente);

            int tipoNomeProduto = 0;
            int.TryParse(TipoPesquisaNomeProduto.SelectedItem.Value, out tipoNomeProduto);

            int tipoCodigoProduto = 0;
            int.TryParse(TipoPesquisaCodigoProduto.SelectedItem.Value, out tipoCodigoProduto);

            int tipoNomeFornecedor = 0;
            int.TryParse(TipoPesquisaFornecedor.SelectedItem.Value, out tipoNomeFornecedor);

            int tipoCodigoFornecedor = 0;
            int.TryParse(TipoPesquisaCodigoFornecedor.SelectedItem.Value, out tipoCodigoFornecedor);

            string emissaoDataInicio = "01/" + DateTime.Now.Month.ToString().PadLeft(2,'0') + "/" + DateTime.Now.Year.ToString();
            DateTime lastDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            string emissaoDataFim = lastDay.Day.ToString().PadLeft(2, '0') + "/" + lastDay.Month.ToString().PadLeft(2, '0') + "/" + lastDay.Year.ToString();

            string emissaoDataInicioPesquisa = txtDataInicio.Text;
            string emissaoDataFimPesquisa = txtDataFim.Text;
            bool foiPesquisadaDataInicial = false;

            if (!String.IsNullOrWhiteSpace(emissaoDataInicioPesquisa))
            {
                emissaoDataInicio = emissaoDataInicioPesquisa;
                emissaoDataFim = null;
                foiPesquisadaDataInicial = true;
            }

            if (!String.IsNullOrWhiteSpace(emissaoDataFimPesquisa))
            {
                emissaoDataFim = emissaoDataFimPesquisa;
                if (!foiPesquisadaDataInicial)
                {
                    emissaoDataInicio = null;
                }
            }

            // As in FiltraGrids, idGerente is set to the user's id in every branch except
            // admvendas.
            string idGerente = null;
            bool exibeCurva = gerenteRepositorio.ListaUnico(UserInfo.UserID).ExibeCurvaAsInt == 1;
            #endregion

            var dashboard = Request.QueryString["Dashboard"];

            if (dashboard == null)
            {
                dashboard = "cliente";
            }

            switch (dashboard.ToLower())
            {
                case "admvendas":
                    // The first argument is null here rather than "Devol" or "Fatur", and a single
                    // call feeds the whole file.
                    var listFatBi = fatBiRepositorio.Listar(null, tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim);
                    // The type argument of CreateDataSet must match the element type of the
                    // listing being exported. The file name is "NotasFiscais.xls" in all four
                    // branches.
                    ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<FatBi>(listFatBi), "NotasFiscais.xls");
                    break;
                case "estado":
                    idGerente = UserInfo.UserID;
                    var listFatBiEstado = fatBiRepositorio.ListarGroupByEstado(null, tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                    ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<FatBiGroupByEstado>(listFatBiEstado), "NotasFiscais.xls");
                    break;
                case "representante":
                    idGerente = UserInfo.UserID;
                    // Same as the other branches, except that the listing is passed straight into
                    // CreateDataSet without a local variable.
                    ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<FatBiGroupByRepresentante>(fatBiRepositorio.ListarGroupByRepresentante(null, tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva)), "NotasFiscais.xls");
                    break;
                default:
                    idGerente = UserInfo.UserID;
                    var listFatBiClienteProduto = fatBiRepositorio.ListarGroupbyClieProd(null, tipoNomeCliente, txtNomeCliente.Text, tipoCodigoCliente, txtCodigoCliente.Text, tipoNomeProduto, txtNomeProduto.Text, tipoCodigoProduto, txtCodigoProduto.Text, tipoNomeFornecedor, txtFornecedor.Text, tipoCodigoFornecedor, txtCodigoFornecedor.Text, cboEstabelecimento.SelectedItem.Value, cboGrupoCliente.SelectedItem.Value, cboRepresentante.SelectedItem.Value, cboEstado.SelectedItem.Value, emissaoDataInicio, emissaoDataFim, idGerente, exibeCurva);
                    ExportExcel.ExportDataSetToExcel(ExportExcel.CreateDataSet<FatBiGroupByClienteProduto>(listFatBiClienteProduto), "NotasFiscais.xls");
                    break;
            }
        }
    }
}
