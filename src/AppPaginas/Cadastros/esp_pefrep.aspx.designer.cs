namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_pefrep
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        protected global::System.Web.UI.WebControls.Label lblLocalizar;
        protected global::System.Web.UI.WebControls.TextBox txtlocalizar;
        protected global::System.Web.UI.WebControls.Label lblGerBusc;
        protected global::System.Web.UI.WebControls.TextBox txtGerBusc;
        protected global::System.Web.UI.WebControls.Button btnPesquisar;
        protected global::System.Web.UI.WebControls.GridView grdReps;
        protected global::System.Web.UI.UpdatePanel uppGrid;
        protected global::System.Web.UI.WebControls.Panel pnlGrid;
        protected global::System.Web.UI.WebControls.Label lblGridHeader;
        protected global::System.Web.UI.WebControls.ImageButton imbGridClose;
        protected global::System.Web.UI.WebControls.Label lblbusca;
        protected global::System.Web.UI.WebControls.Label lblGerencia;
        protected global::System.Web.UI.WebControls.TextBox txtGerencia;
        protected global::System.Web.UI.WebControls.TextBox txtlogin;
        protected global::System.Web.UI.WebControls.Label lblusuario;
        protected global::System.Web.UI.WebControls.TextBox txtUsuario;
        protected global::System.Web.UI.WebControls.Label lblemail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblAtivo;
        protected global::System.Web.UI.WebControls.CheckBox ckAtivo;
        protected global::System.Web.UI.WebControls.Label lblWebMode;
        protected global::System.Web.UI.WebControls.CheckBox ckWebMode;
        protected global::System.Web.UI.WebControls.Label lblIpad;
        protected global::System.Web.UI.WebControls.CheckBox ckIpad;
        protected global::System.Web.UI.WebControls.Label lblXls;
        protected global::System.Web.UI.WebControls.CheckBox ckXlsExport;
        protected global::System.Web.UI.WebControls.Button btnSalvar;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
    }
}
