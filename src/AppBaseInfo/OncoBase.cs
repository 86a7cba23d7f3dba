using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppBaseInfo
{
    /// <summary>
    /// Base of the site's pages: the signed-in user kept in the session entry "USUARIO", the
    /// global resources, the alert and option controls, and the list and script helpers.
    /// </summary>
    public class OncoBase : Page
    {
        public enum Genero { M, F }

        [Serializable]
        public class Usuario
        {
            public string UserID { get; set; }
            public string UserLogin { get; set; }
            public string UserName { get; set; }
            public bool UserIsFirstAccess { get; set; }
            public DateTime? UserUltimoAcesso { get; set; }
            public Genero UserGenero { get; set; }
            public string UserPerfilAcessoNome { get; set; }
            public string UserUnidadeNegocio { get; set; }
        }

        private static readonly string[] Meses = { "Janeiro", "Fevereiro", "Marco", "Abril", "Maio", "Junho", "Julho", "Agosto", "Setembro", "Outubro", "Novembro", "Dezembro" };

        /// <summary>
        /// The session entry "USUARIO" holds the signed-in user, or a plain name that a page
        /// stores there itself (esp_fadResposta), which then stands for id, login and name.
        /// </summary>
        public Usuario UserInfo
        {
            get
            {
                object usuario = HttpContext.Current.Session["USUARIO"];
                return usuario as Usuario ?? new Usuario { UserID = usuario as string, UserLogin = usuario as string, UserName = usuario as string, UserIsFirstAccess = true };
            }
        }

        /// <summary>Pages that someone who has not signed in may open say false.</summary>
        protected virtual bool RequerUsuario { get { return true; } }

        /// <summary>
        /// Every text box renders through TextBoxAdapter. Mono gives each request capabilities of its own, whose
        /// adapters it keys by control type (those of App_Browsers files don't reach them).
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            Request.Browser.Adapters[typeof(TextBox)] = typeof(TextBoxAdapter);
            base.OnPreInit(e);
        }

        protected override void OnInitComplete(EventArgs e)
        {
            base.OnInitComplete(e);
            if (RequerUsuario && Session["USUARIO"] == null)
                Response.Redirect("~/AppPaginas/Home/Home.aspx", true);
        }

        protected override void OnLoad(EventArgs e)
        {
            CtlOptionOnco option = FindFirst<CtlOptionOnco>(this);
            if (option != null)
                option.OnSelection += new CtlOptionOnco.Selection(OnSelection);
            base.OnLoad(e);
        }

        /// <summary>
        /// Mono renders a disabled list control with the class aspNetDisabled only; the browser gets the
        /// disabled attribute too. Set after the view state is saved, so it lasts for this response only.
        /// </summary>
        protected override void OnSaveStateComplete(EventArgs e)
        {
            base.OnSaveStateComplete(e);
            DesabilitaListas(this);
        }

        private static void DesabilitaListas(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ListControl && !((ListControl)control).Enabled)
                    ((ListControl)control).Attributes["disabled"] = "disabled";
                DesabilitaListas(control);
            }
        }

        /// <summary>The answer to Confirm: Yes or No and the command text that Confirm was given.</summary>
        protected virtual void OnSelection(OptionBodyOnco e)
        {
        }

        #region " Recursos "
        public static string GetResourceValueFromOutSide(string key)
        {
            return (HttpContext.GetGlobalResourceObject("Resource", key) as string) ?? key;
        }

        /// <summary>
        /// Each argument that names a resource is replaced by its value. With format true the
        /// arguments fill the resource's placeholders; with false they are appended to it.
        /// </summary>
        public static string GetResourceValueFromOutSide(string key, bool format, params string[] args)
        {
            string[] valores = Array.ConvertAll(args, a => string.IsNullOrEmpty(a) ? a : GetResourceValueFromOutSide(a));
            return format ? string.Format(GetResourceValueFromOutSide(key), valores) : GetResourceValueFromOutSide(key) + string.Concat(valores);
        }

        public static string GetMonthFromOutSide(int month)
        {
            return GetResourceValueFromOutSide(Meses[month - 1]);
        }

        public string GetResourceValue(string key)
        {
            return GetResourceValueFromOutSide(key);
        }
        #endregion

        #region " Alertas "
        private static T FindFirst<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T ?? FindFirst<T>(control);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void AlertFromOutSide(string message)
        {
            FindFirst<CtlAlertOnco>((Page)HttpContext.Current.Handler).Show(GetResourceValueFromOutSide("lblAlertMessage"), message, CtlAlertOnco.Mark.ExclamationMark);
        }

        public void Alert(string message)
        {
            Alert(GetResourceValue("lblAlertMessage"), message, CtlAlertOnco.Mark.ExclamationMark);
        }

        public void Alert(string message, CtlAlertOnco.Mark mark)
        {
            Alert(GetResourceValue("lblAlertMessage"), message, mark);
        }

        public void Alert(string title, string message, CtlAlertOnco.Mark mark)
        {
            FindFirst<CtlAlertOnco>(this).Show(title, message, mark);
        }

        public void Confirm(string message, string command, string title)
        {
            FindFirst<CtlOptionOnco>(this).Show(message, command, title);
        }
        #endregion

        #region " Listas e grades "
        public void CarregaDrop(DropDownList oDrp, object source, string textField, string valueField)
        {
            CarregaLista(oDrp, source, textField, valueField);
            oDrp.Items.Insert(0, new ListItem(string.Empty, string.Empty));
        }

        public void CarregaListBox(ListBox oLst, object source, string textField, string valueField)
        {
            CarregaLista(oLst, source, textField, valueField);
        }

        private static void CarregaLista(ListControl oLista, object source, string textField, string valueField)
        {
            oLista.Items.Clear();
            oLista.DataSource = source;
            oLista.DataTextField = textField;
            oLista.DataValueField = valueField;
            oLista.DataBind();
        }

        protected void ShowHideMenu(ImageButton oImb, Panel oPnl)
        {
            oPnl.Visible = !oPnl.Visible;
            oImb.ImageUrl = oPnl.Visible ? "~/Imagens/Colapse.png" : "~/Imagens/Expand.png";
            oImb.ToolTip = oPnl.Visible ? GetResourceValue("lblContrair") : GetResourceValue("lblExpandir");
        }

        public void Clean(params Control[] controls)
        {
            foreach (Control control in controls)
            {
                if (control is TextBox)
                    ((TextBox)control).Text = string.Empty;
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = false;
                else if (control is DropDownList)
                    ((DropDownList)control).ClearSelection();
                else if (control is GridView)
                {
                    ((GridView)control).DataSource = null;
                    ((GridView)control).DataBind();
                }
            }
        }

        /// <summary>The row's details button is offered only when the flag says so; its argument is the order.</summary>
        public void VerDetalhesPedido(string pedido, ImageButton botao, bool exibir)
        {
            botao.CommandArgument = pedido;
            botao.Visible = exibir;
        }
        #endregion

        #region " Scripts "
        protected void AddCurrencyScript(params TextBox[] oTxts)
        {
            foreach (TextBox oCtl in oTxts)
                oCtl.Attributes.Add("onkeypress", "javascript:return CurrencyMask(this, event);");
        }

        protected void AddOnlyNumberScript(params TextBox[] oTxts)
        {
            foreach (TextBox oCtl in oTxts)
                oCtl.Attributes.Add("onkeypress", "javascript:return OnlyNumber(event);");
        }

        /// <summary>
        /// Each row of the array is { row check box, header check box, grid }: the header box
        /// checks or clears every row box, and a row box clears the header box when unchecked.
        /// </summary>
        protected void AddCheckUnCheckAllInGrid(Control[,] controls, int row)
        {
            CheckBox item = (CheckBox)controls[row, 0], all = (CheckBox)controls[row, 1];
            Control grid = controls[row, 2];
            all.Attributes["onclick"] = "javascript:CheckAll(this, '" + grid.ClientID + "');";
            item.Attributes["onclick"] = "javascript:if(!this.checked)document.getElementById('" + all.ClientID + "').checked=false;";
        }
        #endregion
    }

    /// <summary>
    /// Renders the text boxes of the site's pages (OncoBase names it). Mono writes a multi-line box's
    /// text after a line break and the indentation tabs of the writer, which the browser keeps in the box and
    /// posts back; written by a writer of its own, the box has no indentation. On a box that posts back Mono
    /// writes its own onkeypress (WebForm_TextBoxKeyHandler) before the one the page adds (a key mask), and
    /// the browser keeps only the first: the two become one, Mono's first. Mono registers that handler's
    /// script through ClientScript when the box pre-renders, which a partial postback doesn't send, so a box
    /// that a partial postback shows had none; the ScriptManager sends it, under Mono's key.
    /// </summary>
    public class TextBoxAdapter : ControlAdapter
    {
        /// <summary>
        /// Enter leaves the box instead of submitting the form, and the browser raises the box's change event, so
        /// its postback runs once. Mono's handler calls onchange itself, and the browser raises change again when
        /// the partial postback replaces the box still in focus: a second postback, an error while the first
        /// one's scripts load.
        /// </summary>
        private const string KeyHandler = "function WebForm_TextBoxKeyHandler(event) { if (event.keyCode != 13) return true; (event.target || event.srcElement).blur(); return false; }";

        protected override void OnPreRender(EventArgs e)
        {
            if (((TextBox)Control).AutoPostBack)
                ScriptManager.RegisterClientScriptBlock(Page, typeof(TextBox), "KeyHandler", KeyHandler, true);
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            StringWriter html = new StringWriter();
            base.Render(new HtmlTextWriter(html));
            writer.Write(Regex.Replace(html.ToString(), "onkeypress=\"([^\"]*)\"([^>]*) onkeypress=\"([^\"]*)\"", "onkeypress=\"$1$3\"$2"));
        }
    }
}
