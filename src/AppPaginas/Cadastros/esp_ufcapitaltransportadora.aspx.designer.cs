namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_ufcapitaltransportadora
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.Label lblLocalizar;
        protected global::System.Web.UI.WebControls.TextBox txtlocalizar;
        protected global::System.Web.UI.WebControls.Button btnPesquisar;
        protected global::System.Web.UI.WebControls.Button btnNovo;
        protected global::System.Web.UI.WebControls.GridView grdUfCapitalTransp;
        protected global::System.Web.UI.WebControls.Panel panelInsert;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.ImageButton imgFechaPanel;
        protected global::System.Web.UI.WebControls.TextBox txtID;
        protected global::System.Web.UI.WebControls.DropDownList ddlEstab;
        protected global::System.Web.UI.WebControls.DropDownList ddlUF;
        protected global::System.Web.UI.WebControls.DropDownList ddlCidade;
        protected global::System.Web.UI.WebControls.DropDownList ddlCapital;
        protected global::System.Web.UI.WebControls.DropDownList ddlRedespachoCapital;
        protected global::System.Web.UI.WebControls.DropDownList ddlInterior;
        protected global::System.Web.UI.WebControls.DropDownList ddlRedespachoInterior;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btFechar;
        protected global::System.Web.UI.WebControls.Button HiddenTargetControlForModalPopup;
        protected global::AjaxControlToolkit.ModalPopupExtender modalInsert;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
