namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_Mylestones
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Panel pnlPopModelo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblsubject;
        protected global::System.Web.UI.WebControls.TextBox txtFollowSub;
        protected global::System.Web.UI.WebControls.Label lblOcorrencia;
        protected global::System.Web.UI.WebControls.TextBox txtOcorrencia;
        protected global::System.Web.UI.WebControls.Button btnRegFollow;
        protected global::System.Web.UI.WebControls.GridView grdFadControle;
    }
}
