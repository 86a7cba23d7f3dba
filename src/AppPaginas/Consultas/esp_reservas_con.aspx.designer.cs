namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_reservas_con
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.DropDownList drpPeriodo;
        protected global::System.Web.UI.WebControls.DropDownList drpEstab;
        protected global::System.Web.UI.WebControls.DropDownList drpUnidadeNegocio;
        protected global::System.Web.UI.WebControls.Label lblproduto;
        protected global::System.Web.UI.WebControls.DropDownList drpProd;
        protected global::System.Web.UI.WebControls.Label lblemit;
        protected global::System.Web.UI.WebControls.DropDownList drpEmissor;
        protected global::System.Web.UI.WebControls.Button btnfiltrar;
        protected global::System.Web.UI.WebControls.Button btnxls;
        protected global::System.Web.UI.WebControls.GridView grdReservas;
    }
}
