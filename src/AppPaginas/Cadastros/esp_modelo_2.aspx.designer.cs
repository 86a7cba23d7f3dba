namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_modelo_2
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosItem;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosItemIdDe;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosItemIdAte;
        protected global::System.Web.UI.WebControls.Label lblFiltrosFornecedor;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosFornecedorDe;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosFornecedorAte;
        protected global::System.Web.UI.WebControls.Label lblFiltrosEstabelecimentoId;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosEstabelecimentoIdDe;
        protected global::System.Web.UI.WebControls.TextBox txtFiltrosEstabelecimentoIdAte;
        protected global::JALLENIX.Onco.AppControles.CtlPeriodoOnco dtAt;
        protected global::System.Web.UI.WebControls.Button btnfiltrar;
        protected global::System.Web.UI.WebControls.Button btxls;
        protected global::System.Web.UI.WebControls.Panel pnlPopModelo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblsubject;
        protected global::System.Web.UI.WebControls.TextBox txtFollowSub;
        protected global::System.Web.UI.WebControls.Label lblOcorrencia;
        protected global::System.Web.UI.WebControls.TextBox txtOcorrencia;
        protected global::System.Web.UI.WebControls.Button btnRegFollow;
        protected global::System.Web.UI.WebControls.Repeater cdcatalog;
    }
}
