namespace JALLENIX.Onco.AppControles
{
    public partial class CtlPeriodoOnco
    {
        protected global::System.Web.UI.WebControls.Panel pnlPeriodo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvHeaderLine;

        protected global::System.Web.UI.WebControls.Label lblPeriodoHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hrLine;

        protected global::System.Web.UI.WebControls.Label lblInicio;

        protected global::System.Web.UI.WebControls.TextBox txtInicio;

        protected global::System.Web.UI.WebControls.Image imgInicio;

        protected global::AjaxControlToolkit.CalendarExtender cldInicio;

        protected global::System.Web.UI.WebControls.Label lblFim;

        protected global::System.Web.UI.WebControls.TextBox txtFim;

        protected global::System.Web.UI.WebControls.Image imgFim;

        protected global::AjaxControlToolkit.CalendarExtender cldFim;
    }
}
