namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_reembolsoregra
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.Label lblloja;
        protected global::System.Web.UI.WebControls.DropDownList drpEstab;
        protected global::System.Web.UI.WebControls.Label lblproduto;
        protected global::System.Web.UI.WebControls.DropDownList drpProd;
        protected global::System.Web.UI.WebControls.Label lblRegra;
        protected global::System.Web.UI.WebControls.DropDownList drpTipoRegra;
        protected global::System.Web.UI.WebControls.Label lblCliente;
        protected global::System.Web.UI.WebControls.Label lblMedico;
        protected global::System.Web.UI.WebControls.Button btnfiltrar;
        protected global::System.Web.UI.WebControls.Button btnNovo;
        protected global::System.Web.UI.WebControls.GridView grdReemb;
        protected global::System.Web.UI.WebControls.Panel panelInsert;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.ImageButton imgFechaPanel;
        protected global::System.Web.UI.WebControls.TextBox txtIdRole;
        protected global::System.Web.UI.WebControls.DropDownList drpEstabSecreto;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvdrpEstabSecreto;
        protected global::System.Web.UI.WebControls.DropDownList drpTipoSecreto;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvdrpTipoSecreto;
        protected global::System.Web.UI.WebControls.DropDownList drpMercRegraSecreto;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvdrpMercRegraSecreto;
        protected global::System.Web.UI.WebControls.Label lblCodex;
        protected global::System.Web.UI.WebControls.TextBox txtCliMedDesc;
        protected global::System.Web.UI.WebControls.TextBox txtCliente;
        protected global::AjaxControlToolkit.AutoCompleteExtender wana;
        protected global::System.Web.UI.WebControls.TextBox txtMedico;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected global::System.Web.UI.WebControls.DropDownList drpProdSecreto;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProdSecreto;
        protected global::System.Web.UI.WebControls.TextBox txtVlProdVend;
        protected global::System.Web.UI.WebControls.TextBox txtVlReemb;
        protected global::System.Web.UI.WebControls.TextBox txtPercReemb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercReemb;
        protected global::System.Web.UI.WebControls.TextBox txtDataVigIniRole;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvData;
        protected global::System.Web.UI.WebControls.TextBox txtDataVigFimRole;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDataVigFimRole;
        protected global::System.Web.UI.WebControls.HiddenField hfReembolsoRegraID;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btFechar;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
