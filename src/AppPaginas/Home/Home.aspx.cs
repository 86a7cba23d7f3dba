/*
 * Shows the sign-in form when the session entry "USUARIO" is empty and a welcome otherwise. On
 * submit it configures the repository factory from the configuration and authenticates. On success
 * it stores a Usuario built from the result in that entry, records the access and redirects back
 * here, so the next request renders the welcome.
 */
using System;
using System.Configuration;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;

namespace JALLENIX.Onco.AppPaginas.Home
{
    /// <summary>The landing page: the sign-in form, or a welcome once someone is signed in.</summary>
    public class Home : OncoBase
    {
        protected Panel pnlLogin;
        protected TextBox txtLogin;
        protected TextBox txtSenha;
        protected Button btnEntrar;
        protected Label lblBemVindo;

        /// <summary>
        /// OncoBase sends visitors with no "USUARIO" entry to this very page, so this page must
        /// answer false or they would be redirected to it forever.
        /// </summary>
        protected override bool RequerUsuario { get { return false; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            pnlLogin.Visible = Session["USUARIO"] == null;
            // Uses UserInfo rather than the raw session entry, so a plain name stored there by
            // another page still gives a welcome text.
            lblBemVindo.Text = pnlLogin.Visible ? string.Empty : "Bem-vindo, " + UserInfo.UserName;
        }

        protected void btnEntrar_Click(object sender, EventArgs e)
        {
            // The factory is set up on every click before the repository is requested. It takes
            // the "defaultConnection" provider and connection string, and the TipoRepositorio app
            // setting, an integer cast to the enum.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            IUsuarioKraftRepositorio usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();

            UsuarioKraft usuario = usuarioKraftRepositorio.Autenticar(txtLogin.Text.Trim(), txtSenha.Text);
            // A null usuarioNome stands for a failed login. An inactive user gets the same
            // message, so the form never tells which of the two happened.
            if (usuario.usuarioNome == null || !usuario.usuarioAtivo)
            {
                Alert("Usuário ou senha inválidos.", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ErrorMark);
                return;
            }
            // UserIsFirstAccess is true when no earlier access is recorded, for example when
            // usuarioUltimoAcesso is null. Any gender other than "F" becomes M.
            Session["USUARIO"] = new Usuario
            {
                UserID = usuario.usuarioId,
                UserLogin = usuario.usuarioLogin,
                UserName = usuario.usuarioNome,
                UserIsFirstAccess = usuario.usuarioUltimoAcesso == null,
                UserUltimoAcesso = usuario.usuarioUltimoAcesso,
                UserGenero = usuario.usuarioGenero == "F" ? Genero.F : Genero.M,
                UserPerfilAcessoNome = usuario.perfilAcessoNome,
                UserUnidadeNegocio = usuario.unidadeNegocioDescricao
            };
            // Runs after the session entry is set. Redirect with true ends the request, so the
            // welcome comes from a fresh request instead of this postback.
            usuarioKraftRepositorio.RegistrarAcesso(usuario.usuarioId);
            Response.Redirect("~/AppPaginas/Home/Home.aspx", true);
        }
    }
}
