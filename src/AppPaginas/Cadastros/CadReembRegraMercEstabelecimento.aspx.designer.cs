namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class CadReembRegraMercEstabelecimento
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.Label lblMercadoFiltro;
        protected global::System.Web.UI.WebControls.DropDownList drpMercadoRegraFiltro;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Panel pnlPopModelo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblMercado;
        protected global::System.Web.UI.WebControls.TextBox txtRegraMercado;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvRegraMercado;
        protected global::System.Web.UI.WebControls.HiddenField hfRegraMercado;
        protected global::SAMWeb.Controls.Associador ucEstabelecimentos;
        protected global::System.Web.UI.WebControls.Button btnAssociar;
        protected global::System.Web.UI.WebControls.Button btnDeletar;
        protected global::System.Web.UI.WebControls.GridView grdEstabelecimentosMercado;
    }
}
