/*
 * Admin page that lists users with a text filter and a view selector, and lets an administrator
 * block or unblock one user with a typed reason. Page_Init points the static RepositorioFactory at
 * the "defaultConnection" string and builds both repositories before Page_Load needs them.
 * Page_Load sends any non-"ADM" user to the error page and binds the grid on the first request. A
 * "Selecionar" row command opens the pop-up panel, puts the chosen user's key into txtusuCancel
 * and fills the business-unit list for that user. The block and unblock buttons then act on
 * whatever key and reason the two text boxes hold.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnConect.Repositorio.Factory;
using System.Web.UI.HtmlControls;
using OnConect.Dominio;
using System.Configuration;
using JALLENIX.Onco.AppControles;
using JALLENIX.Onco.AppBaseInfo;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public class esp_BlockUser : JALLENIX.Onco.AppBaseInfo.OncoBase
    {
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;

        private IUnidadeNegocioRepositorio unidadeNegocioRepositorio;
        private UsuarioKraft userAtivo;

        protected UpdatePanel uppFiltros;
        protected UpdateProgress load;
        protected ImageButton imbFiltros;
        protected Label lblFiltrosHeader;
        protected Panel pnlFiltros;
        protected Label lblbusca;
        protected TextBox TxtBusca;
        protected Label lblvis;
        protected DropDownList drpVisu;
        protected Button btnPesquisar;
        protected Button btnxls;
        protected Panel pnlPopModelo;
        protected Label Label5;
        protected ImageButton ImageButton1;
        protected Label Label4;
        protected Label lblusu;
        protected TextBox txtusuCancel;
        protected Label lblMotBlock;
        protected TextBox txtMotBlock;
        protected Label lblUni;
        protected ListBox lstunidadeNegocio;
        protected Button btnBlock;
        protected Button btnUnblock;
        protected GridView grdUserKraft;

        /// <summary>
        /// Runs before Page_Load, so the repositories exist when the load handler looks up the
        /// active user by login.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //Inicializar repositórios
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
            unidadeNegocioRepositorio = RepositorioFactory.GetUnidadeNegocioRepositorio();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //Verificar se o usuario é um usuario administrador
            userAtivo = usuarioKraftRepositorio.Listar(UserInfo.UserLogin);
            // The string comparison is exact and case-sensitive, so any type other than "ADM" is
            // redirected.
            if (!userAtivo.usuarioTipoId.Equals("ADM"))
            {
                Response.Redirect("~/AppPaginaErro/ErrorPage.aspx?Msg=0");
            }

            // The grid is bound only on the first request; later rebinding comes from search,
            // paging and nothing else.
            if (!IsPostBack)
            {
                grdUserKraft.AutoGenerateColumns = false;
                filtrar();
            }

            //Registra o botão para validação ao exportar para excel
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(this.btnxls);
            
        }

        /// <summary>
        /// The grid columns come from the markup because AutoGenerateColumns is off; the query
        /// takes the current search text and the view dropdown's selected value.
        /// </summary>
        private void filtrar()
        {
            grdUserKraft.DataSource = this.usuarioKraftRepositorio.ListarRpt(TxtBusca.Text, drpVisu.SelectedValue);
            grdUserKraft.DataBind();
        }
        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHideMenu(imbFiltros, pnlFiltros);
        }
        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHidePanelPop(false);
        }
        private void ShowHidePanelPop(bool flag)
        {
            this.pnlPopModelo.Visible = flag;
        }
        /// <summary>
        /// filtrar reads the text boxes as they are now, so paging shows results for whatever is
        /// typed, even if Search was never clicked.
        /// </summary>
        protected void grdUserKraft_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.grdUserKraft.PageIndex = e.NewPageIndex;
            this.filtrar();
            this.grdUserKraft.PageIndex = e.NewPageIndex;
        }
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.filtrar();
        }
        /// <summary>
        /// CommandArgument holds the user key bound in the grid markup; the list box shows
        /// unidadeNegocioDescricao and keeps unidadeNegocioId as the item value.
        /// </summary>
        protected void grdUserKraft_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Selecionar"))
            {
                ShowHidePanelPop(true);
                this.txtusuCancel.Text = e.CommandArgument.ToString();
                this.CarregaListBox(lstunidadeNegocio, this.unidadeNegocioRepositorio.Listar(e.CommandArgument.ToString()), "unidadeNegocioDescricao", "unidadeNegocioId");
            }
        }
        /// <summary>
        /// Both the user key and the reason are required; this handler passes 0 and
        /// btnUnblock_Click passes 1, which is the only difference between them. The grid is not
        /// rebound afterwards, so it shows the old state until the next search.
        /// </summary>
        protected void btnBlock_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtusuCancel.Text) || String.IsNullOrEmpty(txtMotBlock.Text))
            {

                this.Alert("O preenchimento dos campos são obrigatórios.", CtlAlertOnco.Mark.ErrorMark);
                return;
            }
            this.usuarioKraftRepositorio.BlockUser(this.txtusuCancel.Text, this.txtMotBlock.Text, 0);
            this.Alert("Usuário bloqueado com sussesso", CtlAlertOnco.Mark.None);
            this.ShowHidePanelPop(false);
            this.txtMotBlock.Text = string.Empty;
            this.txtusuCancel.Text = string.Empty;
        }
        protected void btnUnblock_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtusuCancel.Text) || String.IsNullOrEmpty(txtMotBlock.Text))
            {

                this.Alert("O preenchimento dos campos são obrigatórios.", CtlAlertOnco.Mark.ErrorMark);
                return;
            }
            this.usuarioKraftRepositorio.BlockUser(this.txtusuCancel.Text,this.txtMotBlock.Text, 1);
            this.Alert("Usuário desbloqueado com sussesso", CtlAlertOnco.Mark.None);
            this.ShowHidePanelPop(false);
            this.txtMotBlock.Text = string.Empty;
            this.txtusuCancel.Text = string.Empty;
        }

        /// <summary>
        /// The export runs the same query as the grid instead of reading the grid's data. It can
        /// send a file only because Page_Load registers btnxls as a full postback control, outside
        /// the UpdatePanel's partial postback.
        /// </summary>
        protected void btnxls_Click(object sender, EventArgs e)
        {
            var dsUsuarios = ExportExcel.CreateDataSet<UsuarioKraftBlock>(this.usuarioKraftRepositorio.ListarRpt(TxtBusca.Text, drpVisu.SelectedValue));
            ExportExcel.ExportDataSetToExcel(dsUsuarios, "Usuarios.xls");
        }

    }
}
