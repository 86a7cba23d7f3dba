/*
 * Maintains which carriers serve an establishment in a given state capital: a main carrier and an
 * optional redispatch carrier, for the capital and for the interior. The grid lists these links
 * filtered by txtlocalizar, and the modalInsert popup edits one link. The city combo cascades from
 * the state combo and is refilled whenever the state changes or a record is loaded. txtID holds
 * the mode: empty means btnSave adds, and a number set by the grid's Visualizar command means it
 * edits that link.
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
    public partial class esp_ufcapitaltransportadora : AppBaseInfo.OncoBase
    {
        private IUFCapitalTransportadoraRepositorio ufCapitalTransportadoraRepositorio;
        private IEstabelecimentoRepositorio estabRepositorio;
        private IUfRepositorio ufRepositorio;
        private IUfCapitalRepositorio ufCapitalRepositorio;
        private ITransportadoraRepositorio transpRepositorio;

        /// <summary>
        /// Page_Init runs before Page_Load, so the five repositories exist for the load and for
        /// every event handler.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            ufCapitalTransportadoraRepositorio = RepositorioFactory.GetUFCapitalTransportadoraRepositorio();
            estabRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            ufRepositorio = RepositorioFactory.GetUfRepositorio();
            ufCapitalRepositorio = RepositorioFactory.GetUfCapitalRepositorio();
            transpRepositorio = RepositorioFactory.GetTransportadoraRepositorio();
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            pesquisar();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                pesquisar();
                fillCombo(ddlEstab, estabRepositorio.Listar(), "estabelecimentoRazaoSocial", "estabelecimentoId");
                fillCombo(ddlUF, ufRepositorio.Listar(), "estadoNome", "ufId");
                // Filled from the state combo's selection right after that combo is bound, so the
                // city list matches the state shown first.
                fillCombo(ddlCidade, ufCapitalRepositorio.Listar(ddlUF.SelectedValue), "ufCapital", "idUfCapital");
                // The same carrier list is bound four times: capital, capital redispatch, interior
                // and interior redispatch. Each combo gets its own copy, one query each; the
                // optional redispatch combos start with an empty item for "none".
                fillCombo(ddlCapital, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
                CarregaDrop(ddlRedespachoCapital, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
                fillCombo(ddlInterior, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
                CarregaDrop(ddlRedespachoInterior, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
                // The empty id makes the first save an insert.
                txtID.Text = string.Empty;
            }
        }

        /// <summary>
        /// Refills the cities for the newly chosen state. Show is called again so the popup is
        /// displayed after this postback.
        /// </summary>
        protected void ddlUF_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillCombo(ddlCidade, ufCapitalRepositorio.Listar(ddlUF.SelectedValue), "ufCapital", "idUfCapital");
            modalInsert.Show();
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
            grdUfCapitalTransp.AutoGenerateColumns = false;
            // An empty search box passes null rather than an empty string.
            grdUfCapitalTransp.DataSource = ufCapitalTransportadoraRepositorio.Listar(string.IsNullOrEmpty(txtlocalizar.Text) ? null : txtlocalizar.Text);
            grdUfCapitalTransp.DataBind();
        }

        protected void grdUfCapitalTransp_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                // An unknown id returns without opening the popup.
                UFCapitalTransportadora c = ufCapitalTransportadoraRepositorio.getUnique(Convert.ToInt32(e.CommandArgument.ToString()));
                if (c == null)
                    return;

                ddlEstab.SelectedValue = c.estabelecimentoId;
                ddlCapital.SelectedValue = c.transportadoraIdCapital;
                ddlInterior.SelectedValue = c.transportadoraIdInterior;
                // The redispatch carriers are optional. An empty value clears the selection, which
                // leaves the combo on its empty first item.
                if (!string.IsNullOrEmpty(c.transportadoraIdRedespCapital))
                {
                    ddlRedespachoCapital.SelectedValue = c.transportadoraIdRedespCapital;
                }
                else
                {
                    ddlRedespachoCapital.SelectedIndex = -1;
                }

                if (!string.IsNullOrEmpty(c.transportadoraIdRedespInterior))
                {
                    ddlRedespachoInterior.SelectedValue = c.transportadoraIdRedespInterior;
                }
                else
                {
                    ddlRedespachoInterior.SelectedIndex = -1;
                }

                // The state is selected first and the city combo refilled from it before the
                // stored city is chosen. The stored city is therefore looked up in that state's
                // list rather than in whatever list was shown before.
                ddlUF.SelectedValue = c.ufId;
                fillCombo(ddlCidade, ufCapitalRepositorio.Listar(ddlUF.SelectedValue), "ufCapital", "idUfCapital");
                ddlCidade.SelectedValue = c.IdUfCapital;
                // Putting the id in txtID turns the next save into an edit.
                txtID.Text = c.idUfCapitalTransportadora.ToString();
                modalInsert.Show();
            }
        }

        /// <summary>
        /// Paging rebinds the grid with the same search text.
        /// </summary>
        protected void grdUfCapitalTransp_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdUfCapitalTransp.PageIndex = e.NewPageIndex;
            pesquisar();
        }

        /// <summary>
        /// Rebinds every combo from the repositories, which takes seven queries. It then resets the
        /// establishment, state and city combos to their first items and clears the id, so the save
        /// adds a new link. The city list is read from the state combo's selection right after that
        /// combo is rebound and before its index is set to 0.
        /// </summary>
        protected void btnNovo_Click(object sender, EventArgs e)
        {
            fillCombo(ddlEstab, estabRepositorio.Listar(), "estabelecimentoRazaoSocial", "estabelecimentoId");
            fillCombo(ddlUF, ufRepositorio.Listar(), "estadoNome", "ufId");
            fillCombo(ddlCidade, ufCapitalRepositorio.Listar(ddlUF.SelectedValue), "ufCapital", "idUfCapital");
            fillCombo(ddlCapital, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
            fillCombo(ddlInterior, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
            CarregaDrop(ddlRedespachoCapital, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
            CarregaDrop(ddlRedespachoInterior, transpRepositorio.Listar(), "transportadoraNome", "transportadoraId");
            ddlEstab.SelectedIndex = 0;
            ddlUF.SelectedIndex = 0;
            ddlCidade.SelectedIndex = 0;
            txtID.Text = "";
            modalInsert.Show();
        }

        /// <summary>
        /// The flag is not read; every call hides the popup.
        /// </summary>
        private void ShowHidePanel(bool flag)
        {
            modalInsert.Hide();
        }

        protected void imgFechaPanel_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            UFCapitalTransportadora c = new UFCapitalTransportadora();
            c.estabelecimentoId = ddlEstab.SelectedValue;
            c.transportadoraIdCapital = ddlCapital.SelectedValue;
            c.transportadoraIdInterior = ddlInterior.SelectedValue;
            c.IdUfCapital = ddlCidade.SelectedValue;
            // The redispatch values come from SelectedValue. Their combos' empty first item gives
            // "" when no redispatch carrier is chosen.
            c.transportadoraIdRedespInterior = ddlRedespachoInterior.SelectedValue;
            c.transportadoraIdRedespCapital = ddlRedespachoCapital.SelectedValue;

            // An empty txtID adds the link. Otherwise the parsed id selects the record to edit.
            // Either way the grid is rebound with the current search afterwards.
            if (txtID.Text.Equals(string.Empty))
            {
                ufCapitalTransportadoraRepositorio.Adicionar(c);
            }
            else
            {
                c.idUfCapitalTransportadora = Convert.ToInt32(txtID.Text);
                ufCapitalTransportadoraRepositorio.Editar(c);
            }

            pesquisar();
        }
    }
}
