using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnConect.Repositorio.Factory;
using OnConect.Dominio;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_pefrep : OncoBase
    {
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;

        protected void Page_Init(Object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads the grid only on first load; later postbacks rely on ViewState or reload
            // through the search and paging handlers.
            if(!IsPostBack)
            {
                FiltrarUser();
            }
            
        }


        /// <summary>
        /// Both text boxes are passed as typed, including empty, and the filtering is left to
        /// ListarRep.
        /// </summary>
        private void FiltrarUser()
        {
            grdReps.AutoGenerateColumns = false;
            grdReps.DataSource = usuarioKraftRepositorio.ListarRep(txtlocalizar.Text, txtGerBusc.Text);
            grdReps.DataBind();
        }

        protected void grdReps_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdReps.PageIndex = e.NewPageIndex;
            FiltrarUser();
            // PageIndex is set again after FiltrarUser rebinds the grid, so the grid stays on the
            // requested page.
            grdReps.PageIndex = e.NewPageIndex;
        }


        protected void btnNovo_Click(object sender, EventArgs e)
        {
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

        protected void grdReps_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                // CommandArgument holds the login, which is the key used to reload the user both
                // here and on save; it is kept in ViewState because the login box may be edited.
                ViewState["usuarioLogin"] = e.CommandArgument.ToString();
                UsuarioKraft usuarioKraft = usuarioKraftRepositorio.Listar(e.CommandArgument.ToString());
                txtUsuario.Text = usuarioKraft.usuarioNome.ToString();
                txtlogin.Text = usuarioKraft.usuarioLogin.ToString();
                // Email is lowercased only for display, so saving writes the lowercased text back.
                txtEmail.Text = usuarioKraft.usuarioEmail.ToString().ToLower();
                ckAtivo.Checked = usuarioKraft.usuarioAtivo;
                ckIpad.Checked = usuarioKraft.perIpadMode;
                ckWebMode.Checked = usuarioKraft.perWebMode;
                ckXlsExport.Checked = usuarioKraft.perXlsExport;
                txtGerencia.Text = usuarioKraft.gerenteNome;
                ShowHidePanel(true);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            ShowHidePanel(false);
        }

        protected void grdReps_SelectedIndexChanged(object sender, EventArgs e)
        {
            

        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            // seleciona o registro do usúario clicado para edição
            // Reloads the stored record by the login "Visualizar" opened before copying the fields
            // onto it, so properties not shown on the form keep their stored values.
            UsuarioKraft usuarioKraft = usuarioKraftRepositorio.Listar(ViewState["usuarioLogin"].ToString());
            //atribui os valores dos campos para o registro original
            usuarioKraft.usuarioNome = txtUsuario.Text;
            usuarioKraft.usuarioLogin = txtlogin.Text;
            usuarioKraft.usuarioEmail = txtEmail.Text;
            usuarioKraft.usuarioAtivo = ckAtivo.Checked;
            usuarioKraft.perIpadMode = ckIpad.Checked;
            usuarioKraft.perWebMode = ckWebMode.Checked;
            usuarioKraft.perXlsExport = ckXlsExport.Checked;
            //salva o registro
            usuarioKraftRepositorio.Editar(usuarioKraft);
            Alert("Alteração efetuada com sucesso", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ExclamationMark);
            FiltrarUser();
            ShowHidePanel(false);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            FiltrarUser();
        }
    }
}
