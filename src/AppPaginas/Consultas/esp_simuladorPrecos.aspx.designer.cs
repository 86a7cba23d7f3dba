namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_simuladorPrecos
    {
        protected global::System.Web.UI.UpdatePanel uppItemDetalhe;
        protected global::JALLENIX.Onco.AppControles.CtlAlertOnco ControlAlertOnco;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.DropDownList ddlUF;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbListPerfilCliente;
        protected global::System.Web.UI.WebControls.Button btnPesquisa;
    }
}
