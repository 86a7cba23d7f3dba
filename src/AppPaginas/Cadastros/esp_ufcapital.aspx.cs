/*
 * Lists state capitals in grdUfCapital, filtered by the text in txtlocalizar, and adds or edits
 * one capital through the modalInsert popup. txtID holds the mode: empty means btnSave adds a
 * record, and a number set by the grid's Visualizar command means it edits that record. Every save
 * and page change rebinds the grid through pesquisar.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_ufcapital : AppBaseInfo.OncoBase
    {
        private IUfCapitalRepositorio ufCapitalRepositorio;
        private IPaisRepositorio paisRepositorio;
        private IUfRepositorio ufRepositorio;

        /// <summary>
        /// Page_Init runs before Page_Load, so the repositories exist for the load and for every
        /// event handler. A missing TipoRepositorio setting converts to 0.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            ufCapitalRepositorio = RepositorioFactory.GetUfCapitalRepositorio();
            paisRepositorio = RepositorioFactory.GetPaisRepositorio();
            ufRepositorio = RepositorioFactory.GetUfRepositorio();
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            pesquisar();
        }

        protected void grdUfCapital_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                // CommandArgument must hold the integer id. An unknown id returns without opening
                // the popup.
                UFCapitais c = ufCapitalRepositorio.getUnique(Convert.ToInt32(e.CommandArgument.ToString()));
                if (c == null)
                    return;

                ddlPais.SelectedValue = c.paisId;
                ddlUF.SelectedValue = c.ufId;
                txtCidade.Text = c.ufCapital;
                txtID.Text = c.idUfCapital.ToString();
                modalInsert.Show();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                pesquisar();
                fillCombo(ddlPais, paisRepositorio.Listar(), "paisNome", "paisId");
                fillCombo(ddlUF, ufRepositorio.Listar(), "estadoNome", "ufId");
            }
        }

        private void fillCombo(DropDownList combo, object dataSource, string campoTexto, string campoValor)
        {
            combo.DataSource = dataSource;
            combo.DataTextField = campoTexto;
            combo.DataValueField = campoValor;
            combo.DataBind();
        }

        private void pesquisar()
        {
            grdUfCapital.AutoGenerateColumns = false;
            // An empty search box passes null rather than an empty string to ListarFiltro.
            grdUfCapital.DataSource = ufCapitalRepositorio.ListarFiltro(string.IsNullOrEmpty(txtlocalizar.Text) ? null : txtlocalizar.Text);
            grdUfCapital.DataBind();
        }

        protected void grdUfCapital_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before the rebind, which uses the same search text, so
            // paging keeps the filter.
            grdUfCapital.PageIndex = e.NewPageIndex;
            pesquisar();
        }

        /// <summary>
        /// Only the id is cleared, which makes btnSave add a record. The combos and the city box
        /// keep their last values.
        /// </summary>
        protected void btnNovo_Click(object sender, EventArgs e)
        {
            txtID.Text = string.Empty;
            modalInsert.Show();
        }

        /// <summary>
        /// Shows or hides the grid panel according to flag.
        /// </summary>
        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;
        }

        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        /// <summary>
        /// Builds the record from the popup. With an empty txtID the record is added; otherwise
        /// txtID, parsed as an int, names the record to edit. The grid is then rebound with the
        /// current search.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            UFCapitais c = new UFCapitais();
            c.paisId = ddlPais.SelectedValue;
            c.ufId = ddlUF.SelectedValue;
            c.ufCapital = txtCidade.Text;
            if (txtID.Text == string.Empty)
            {
                ufCapitalRepositorio.Adicionar(c);
            }
            else
            {
                c.idUfCapital = Convert.ToInt32(txtID.Text);
                ufCapitalRepositorio.Editar(c);
            }

            pesquisar();
        }
    }
}
