using System;
using System.Web;
using JALLENIX.DATAENTITIES.Utility;

namespace JALLENIX.Onco
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// An unhandled error is logged, its details go into the "ErroAplicacao" cookie that
        /// ErrorPage reads, and the visitor is sent to ErrorPage.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {
            Exception ex = Server.GetLastError();
            if (ex is HttpUnhandledException && ex.InnerException != null)
                ex = ex.InnerException;
            Utility.WriteLog(ex);

            HttpCookie cookie = new HttpCookie("ErroAplicacao");
            cookie["Data"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            cookie["Classe"] = ex.TargetSite != null ? ex.TargetSite.DeclaringType.ToString() : string.Empty;
            cookie["Metodo"] = ex.TargetSite != null ? ex.TargetSite.Name : string.Empty;
            cookie["InnerException"] = ex.InnerException != null ? ex.InnerException.Message : string.Empty;
            cookie["MensagemErro"] = ex.Message;
            Response.Cookies.Add(cookie);
            Server.ClearError();
            Response.Redirect("~/AppPaginaErro/ErrorPage.aspx", false);
        }
    }
}
