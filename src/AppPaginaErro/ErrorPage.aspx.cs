/*
 * Error page that shows either a coded alert chosen by the query string or details of the last
 * application error read from the "ErroAplicacao" cookie. Any query-string key switches both the
 * header and the body to the alert path, and GetMessage maps Msg codes to an image and a resource
 * text. If building either message throws, GetInnerError builds a text from the exception instead.
 * The OK button sends the user back to the home page.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using JALLENIX.Onco.AppBaseInfo;

namespace JALLENIX.Onco.AppPaginaErro
{
    public class ErrorPage : Page
    {
        protected HtmlForm form1;
        protected Label lblErrorHeader;
        protected Image imgBody;
        protected Label lblDefaultMessage;
        protected Image imgLeft;
        protected Label lblErrorBody;
        protected HtmlGenericControl dvImg;
        protected Image imgAlert;
        protected Button btnErrorOk;

        protected void Page_Load(object sender, EventArgs e)
        {
            CarregaGlobalization();
        }

        protected void btnErrorOk_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/AppPaginas/Home/Home.aspx", true);
        }

        private void CarregaGlobalization()
        {
            this.Title = OncoBase.GetResourceValueFromOutSide("titTitulo", false, "lblErrorPage");
            // HasKeys is true for any named query key, not only Msg.
            this.lblErrorHeader.Text = (Request.QueryString.HasKeys()) ? OncoBase.GetResourceValueFromOutSide("lblAlertMessage") : OncoBase.GetResourceValueFromOutSide("lblErrorPage");
            this.lblDefaultMessage.Text = OncoBase.GetResourceValueFromOutSide("msgDefault");
            this.lblErrorBody.Text = (Request.QueryString.HasKeys()) ? this.GetMessage() : GetErrorMessage();
            this.btnErrorOk.Text = OncoBase.GetResourceValueFromOutSide("lblOk");
        }

        private string GetMessage()
        {
            try
            {
                // The image box is shown before the switch, even for unknown codes that set no
                // image.
                this.dvImg.Visible = true;
                // A query string with keys but no Msg throws NullReferenceException here, and the
                // catch returns GetInnerError's text.
                switch (Request.QueryString["Msg"].ToString())
                {
                    case "0":
                        this.imgAlert.ImageUrl = "~/Imagens/denied.png";
                        return OncoBase.GetResourceValueFromOutSide("msgAcessoNaoPermitido");
                    case "1":
                        this.imgAlert.ImageUrl = "~/Imagens/criticalWraning.png";
                        return OncoBase.GetResourceValueFromOutSide("lblErrorPage");
                    case "2":
                        this.imgAlert.ImageUrl = "~/Imagens/_error.png";
                        return OncoBase.GetResourceValueFromOutSide("lblErrorPage");
                    default:
                        // Unknown codes get the generic error text with "!" added and no image.
                        return OncoBase.GetResourceValueFromOutSide("lblErrorPage") + "!";
                }
            }
            catch (Exception ex)
            {
                return GetInnerError(ex);
            }
        }

        private string GetErrorMessage()
        {
            try
            {
                // A missing cookie, or one without sub-keys, gives the generic msgErro text.
                if (Request.Cookies["ErroAplicacao"] != null)
                {
                    if (Request.Cookies["ErroAplicacao"].HasKeys)
                    {
                        StringBuilder msg = new StringBuilder();
                        // Each cookie value is HTML-encoded before being joined with <br> tags.
                        msg.AppendLine("Ocorrido em: " + Server.HtmlEncode(Request.Cookies["ErroAplicacao"]["Data"]) + "<br>");
                        msg.AppendLine("Classe: " + Server.HtmlEncode(Request.Cookies["ErroAplicacao"]["Classe"]) + "<br>");
                        msg.AppendLine("Método: " + Server.HtmlEncode(Request.Cookies["ErroAplicacao"]["Metodo"]) + "<br>");
                        msg.AppendLine("Erro Interno: " + Server.HtmlEncode(Request.Cookies["ErroAplicacao"]["InnerException"]) + "<br>");
                        msg.AppendLine("Erro Ocorrido: " + Server.HtmlEncode(Request.Cookies["ErroAplicacao"]["MensagemErro"]) + "<br>");
                        // Expiring the cookie now makes the browser drop it, so a later request
                        // falls back to the generic message.
                        Response.Cookies["ErroAplicacao"].Expires = DateTime.Now;
                        return msg.ToString();
                    }
                    else
                        return OncoBase.GetResourceValueFromOutSide("msgErro");
                }
                else
                    return OncoBase.GetResourceValueFromOutSide("msgErro");
            }
            catch (Exception ex)
            {
                return GetInnerError(ex);
            }
        }

        private string GetInnerError(Exception ex)
        {
            StringBuilder msg = new StringBuilder();
            msg.Append("<br>");
            // The timestamp is server local time in day/month/year order, taken when the message
            // is built rather than when the error happened.
            msg.Append("Ocorrido em" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            // Class and method names come from the exception's TargetSite, the method that threw
            // it.
            msg.Append("Classe: <br>" + ex.TargetSite.DeclaringType.ToString());
            msg.Append("Método: <br>" + ex.TargetSite.ToString());
            msg.Append("Erro Ocorrido: <br>" + ex.Message);
            msg.Append("<br>");
            return msg.ToString();
        }
    }
}
