namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_histcli
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;

        protected global::System.Web.UI.UpdateProgress load;

        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;

        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;

        protected global::System.Web.UI.WebControls.Panel pnlFiltros;

        protected global::JALLENIX.Onco.AppControles.CtlPeriodoOnco dtAt;

        protected global::System.Web.UI.WebControls.Label lblloja;

        protected global::System.Web.UI.WebControls.DropDownList drpEstab;

        protected global::System.Web.UI.WebControls.Label lblproduto;

        protected global::System.Web.UI.WebControls.DropDownList drpProd;

        protected global::System.Web.UI.WebControls.Label lblTipoBusc;

        protected global::System.Web.UI.WebControls.DropDownList drpTipoBusca;

        protected global::System.Web.UI.WebControls.TextBox txtBusca;

        protected global::System.Web.UI.WebControls.Button btncli;

        protected global::System.Web.UI.WebControls.Button btnfiltrar;

        protected global::System.Web.UI.WebControls.Button btxls;

        protected global::System.Web.UI.WebControls.GridView grdHistCli;

        protected global::System.Web.UI.UpdatePanel uppGrid;

        protected global::System.Web.UI.WebControls.Panel pnlGrid;

        protected global::System.Web.UI.WebControls.Label lblGridHeader;

        protected global::System.Web.UI.WebControls.ImageButton imbGridClose;

        protected global::System.Web.UI.WebControls.Label lblbusca;

        protected global::System.Web.UI.WebControls.TextBox txtBuscaNome;

        protected global::System.Web.UI.WebControls.Button btBuscaNome;

        protected global::System.Web.UI.WebControls.GridView grdBuscaCli;
    }
}
