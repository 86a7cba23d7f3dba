/*
 * Master page that rebuilds a database-driven text menu on every request, fills header, user,
 * last-access and footer labels from resources and the session, and handles log-out. When a
 * session user exists, the header link asks for confirmation through the Yes/No control. A Yes
 * answer to the "Logout" command ends the session and redirects home. With no user, the link goes
 * straight to that redirect. CriarMenu loads the menu table into a field, and the recursive
 * CriarMenuEx then walks it from the top level down.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using OboutInc.TextMenu;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using DataBaseAccessLib;

namespace JALLENIX.Onco.AppMaster
{
    public class DorriZaMaster : MasterPage
    {
        /// <summary>
        /// Holds every menu row for the current request; each recursion level of CriarMenuEx reads
        /// it again.
        /// </summary>
        private DataTable dtMenu;

        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ScriptManager smMaster;
        protected CtlAlertOnco CtlAlertOnco;
        protected CtlOptionOnco CtlOptionOnco;
        protected Image imgHeader;
        protected Label lblHeader;
        protected Image imgUsuario;
        protected Label lblNomeUsuario;
        protected LinkButton lbLogOnLogOff;
        protected Label lblAcesso;
        protected HtmlGenericControl dvMenu;
        protected TextMenu TextMenu1;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected Label lblFooterVersion;
        protected Image imgFooterLogo;
        protected Label lblFooterCopyright;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.CriarMenu();
            this.CarregaGlobalization();
            // Subscribed on every load, postbacks included, because event subscriptions are not
            // kept across requests and the answer button's click is raised after Load.
            this.CtlOptionOnco.OnSelection += new CtlOptionOnco.Selection(OnSelection);
            if (!Page.IsPostBack)
            {
                // Images are set only on the first request; postbacks keep the ImageUrl values
                // from view state.
                CarregaImagemHeader();
            }
        }

        protected void lbLogOnLogOff_Click(object sender, EventArgs e)
        {
            // With a user in session, the choice goes through the Yes/No control and OnSelection.
            // Without one, the link works as log-in and goes home directly.
            if (this.Session["USUARIO"] != null)
            {
                CtlOptionOnco.Show(OncoBase.GetResourceValueFromOutSide("msgLogout"), "Logout", OncoBase.GetResourceValueFromOutSide("lblAlertMessage"));
            }
            else
                Credenciais();
        }

        protected void btnConfirmOk_Click(object sender, EventArgs e)
        {
            Credenciais();
        }

        private void OnSelection(OptionBodyOnco e)
        {
            // Only the "Logout" command acts; a No answer leaves the session untouched.
            if (e.CommandText.Equals("Logout"))
            {
                if (e.Decision.Equals(OptionBodyOnco.Option.Yes))
                {
                    Credenciais();
                }
            }
        }

        private void Credenciais()
        {
            this.Session.Abandon();
            // Passing true ends the response here, so nothing after the redirect runs in this
            // request.
            this.Response.Redirect("~/AppPaginas/Home/Home.aspx", true);
        }

        private void CarregaGlobalization()
        {
            this.lblHeader.Text = OncoBase.GetResourceValueFromOutSide("lblHeader");
            // A logged-in user's id is shown in upper case; otherwise the text "lblUsuario" is
            // passed as the format argument.
            this.lblNomeUsuario.Text = OncoBase.GetResourceValueFromOutSide("lblUsuarioNome", true, (this.Session["USUARIO"] != null) ? new OncoBase().UserInfo.UserID.ToUpper() : "lblUsuario");
            this.lbLogOnLogOff.Text = OncoBase.GetResourceValueFromOutSide((this.Session["USUARIO"] != null) ? "lblLogout" : "lblLogin");
            // Shows the last access as a two-digit day, month name, year and short time, but only
            // for a logged-in user who is not on a first access. It reads UserUltimoAcesso.Value,
            // so a null last-access date throws InvalidOperationException.
            this.lblAcesso.Text = (this.Session["USUARIO"] != null) ? new OncoBase().UserInfo.UserIsFirstAccess ? String.Empty : OncoBase.GetResourceValueFromOutSide("lblAcesso", true, new String[] { new OncoBase().UserInfo.UserUltimoAcesso.Value.Day.ToString().PadLeft(2, '0'), OncoBase.GetMonthFromOutSide(new OncoBase().UserInfo.UserUltimoAcesso.Value.Month), new OncoBase().UserInfo.UserUltimoAcesso.Value.Year.ToString(), new OncoBase().UserInfo.UserUltimoAcesso.Value.ToShortTimeString() }) : String.Empty;
            this.lblFooterCopyright.Text = (DateTime.Now.Year.ToString().Equals("2012")) ? OncoBase.GetResourceValueFromOutSide("lblCopyright", false, String.Empty) : OncoBase.GetResourceValueFromOutSide("lblCopyright", true, " - " + DateTime.Now.Year.ToString());
            this.lblFooterVersion.Text = String.Format("Version: {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        private void CarregaImagemHeader()
        {
            // Falls back to a placeholder image when the client logo file is not on disk.
            this.imgHeader.ImageUrl = (File.Exists(Server.MapPath("~/ImagemCliente/novo/logo-oncosales-topo.png")))
                ? "~/ImagemCliente/novo/logo-oncosales-topo.png" : "~/ImagemCliente/SemImagem.png";

            // Icon depends on login state and gender; any gender other than M gets the female
            // icon.
            this.imgUsuario.ImageUrl = (this.Session["USUARIO"] == null) ? OncoBase.GetResourceValueFromOutSide("imgIconeNaoLogado") :
               new OncoBase().UserInfo.UserGenero.Equals(OncoBase.Genero.M) ? OncoBase.GetResourceValueFromOutSide("imgIconeLogadoHomem") : OncoBase.GetResourceValueFromOutSide("imgIconeLogadoMulher");
        }

        private void CriarMenu()
        {
            DataBaseAccess dblink = new DataBaseAccess();
            // If the connection cannot be opened, the method returns without building the menu and
            // the page still renders.
            if (!dblink.open()) return;

            try
            {
                //Cria o menu principal do site
                dtMenu = dblink.getDataTable("select * from ksMenu(nolock) ORDER BY menuOrdem", null);
                // Cleared first because the menu is rebuilt on every load, postbacks included.
                TextMenu1.Items.Clear();
                // DBNull as parent selects rows whose menuIdPai is also NULL, because both sides
                // are compared as text.
                this.CriarMenuEx(TextMenu1.Items, DBNull.Value);
            }
            finally
            {
                // Closed even when the query or the menu build throws.
                dblink.close();
            }
        }

        private void CriarMenuEx(ItemsCollection menuItemCollection, object MenuIdPai)
        {
            try
            {
                // Each level scans every row, so the work grows with the number of rows times the
                // number of items.
                foreach (DataRow dr in dtMenu.Rows)
                {
                    if (dr["menuIdPai"].ToString() == MenuIdPai.ToString())
                    {
                        Item novoItem = new Item();
                        // A NULL URL or description gives an empty text. A NULL id throws here and
                        // the catch ends that level, since as a parent it would match the top level again.
                        novoItem.Url = dr["menuURL"].ToString();
                        novoItem.InnerHtml = dr["menuDescricao"].ToString();
                        novoItem.ID = (string)dr["menuId"];
                        novoItem.ParentID = (MenuIdPai == DBNull.Value) ? null : MenuIdPai.ToString();
                        // Every item goes into TextMenu1.Items as one flat list; the hierarchy is
                        // carried only by ParentID.
                        TextMenu1.Items.Add(novoItem);
                        // Recurses depth-first with this row's id as parent, so each item's
                        // children are added right after it.
                        CriarMenuEx(TextMenu1.Items, dr["menuId"]);
                    }
                }
            }
            catch
            {/*Não faz nada*/}
        }
    }
}
