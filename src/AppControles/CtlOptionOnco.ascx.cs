using System;
using System.Web.UI.WebControls;

namespace JALLENIX.Onco.AppControles
{
    /// <summary>
    /// Payload of the CtlOptionOnco selection. The master acts only when CommandText is "Logout"
    /// and Decision is Yes.
    /// </summary>
    public class OptionBodyOnco
    {
        public enum Option
        {
            Yes, No
        }
        
        /// <summary>
        /// Retorna a opção selecionada pelo usuário
        /// </summary>
        public Option Decision { get; set; }

        /// <summary>
        /// Retorna o texto de comando da opção
        /// </summary>
        public String CommandText { get; set; }

        /// <summary>
        /// Retorna o parâmetro que foi repassado para o evento
        /// </summary>
        public Object[] RetrieveParameters { get; set; }
    }

    /// <summary>
    /// A Yes/No question: Show puts the message on the page that this request returns and keeps
    /// the command text; the answer posts back and raises OnSelection with that command text.
    /// </summary>
    public class CtlOptionOnco : OncoUserControlBase
    {
        public delegate void Selection(OptionBodyOnco e);

        public event Selection OnSelection;

        protected Panel pnlOption;
        protected Label lblTitulo;
        protected Label lblMensagem;
        protected Button btnSim;
        protected Button btnNao;

        public void Show(string message, string command, string title)
        {
            lblTitulo.Text = title;
            lblMensagem.Text = message;
            ViewState["CommandText"] = command;
            pnlOption.Visible = true;
        }

        protected void btnSim_Click(object sender, EventArgs e)
        {
            Responder(OptionBodyOnco.Option.Yes);
        }

        protected void btnNao_Click(object sender, EventArgs e)
        {
            Responder(OptionBodyOnco.Option.No);
        }

        private void Responder(OptionBodyOnco.Option decision)
        {
            if (OnSelection != null)
                OnSelection(new OptionBodyOnco { Decision = decision, CommandText = (string)ViewState["CommandText"] });
        }
    }
}
