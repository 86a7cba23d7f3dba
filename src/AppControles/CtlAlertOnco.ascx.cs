using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JALLENIX.Onco.AppControles
{
    /// <summary>
    /// A message box: Show puts the title, the message and the mark on the page that this
    /// request returns; OK closes it in the browser.
    /// </summary>
    public class CtlAlertOnco : OncoUserControlBase
    {
        public enum Mark
        {
            None, ExclamationMark, ErrorMark
        }

        protected Panel pnlAlert;
        protected Image imgMark;
        protected Label lblTitulo;
        protected Label lblMensagem;

        public void Show(string title, string message, Mark mark)
        {
            lblTitulo.Text = title;
            lblMensagem.Text = message;
            imgMark.Visible = mark != Mark.None;
            imgMark.ImageUrl = mark == Mark.ErrorMark ? "~/Imagens/_error.png" : "~/Imagens/criticalWraning.png";
            imgMark.AlternateText = mark.ToString();
            pnlAlert.Visible = true;
        }
    }
}
