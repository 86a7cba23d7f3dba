/*
 * Fills the page's label, on first load only, with the current user's id, login, name,
 * first-access flag, profile name and business unit. The first caption comes from the resource key
 * lblNome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class OncoTeste : OncoBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The line breaks and indentation inside the verbatim string become part of the
                // label text.
                lblOnco.Text = string.Format(@"{0}: {1}
                                    Login: {2}
                                    Nome: {3}
                                    1º Acesso: {4}
                                    Perfil Nome: {5}
                                    UN: {6}", GetResourceValue("lblNome"), UserInfo.UserID, UserInfo.UserLogin, UserInfo.UserName, UserInfo.UserIsFirstAccess.ToString(), UserInfo.UserPerfilAcessoNome.ToString(), UserInfo.UserUnidadeNegocio);
            }
        }
    }
}
