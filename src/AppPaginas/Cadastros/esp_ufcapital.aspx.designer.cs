namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_ufcapital
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.Label lblLocalizar;
        protected global::System.Web.UI.WebControls.TextBox txtlocalizar;
        protected global::System.Web.UI.WebControls.Button btnPesquisar;
        protected global::System.Web.UI.WebControls.Button btnNovo;
        protected global::System.Web.UI.WebControls.GridView grdUfCapital;
        protected global::System.Web.UI.WebControls.Panel panelInsert;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtID;
        protected global::System.Web.UI.WebControls.DropDownList ddlPais;
        protected global::System.Web.UI.WebControls.DropDownList ddlUF;
        protected global::System.Web.UI.WebControls.TextBox txtCidade;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btFechar;
        protected global::AjaxControlToolkit.ModalPopupExtender modalInsert;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdatePanel uppGrid;
        protected global::System.Web.UI.WebControls.Panel pnlGrid;
        protected global::System.Web.UI.WebControls.Label lblGridHeader;
        protected global::System.Web.UI.WebControls.ImageButton imbGridClose;
        protected global::System.Web.UI.WebControls.Label lblbusca;
    }
}
