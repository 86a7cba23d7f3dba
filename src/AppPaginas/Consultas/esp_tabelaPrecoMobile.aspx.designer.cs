namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_tabelaPrecoMobile
    {
        protected global::System.Web.UI.UpdatePanel uppItemDetalhe;
        protected global::JALLENIX.Onco.AppControles.CtlAlertOnco ControlAlertOnco;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.TextBox txtItemId;
        protected global::System.Web.UI.WebControls.DropDownList ddlProdutos;
        protected global::System.Web.UI.WebControls.DropDownList ddlEstabelecimento;
        protected global::System.Web.UI.WebControls.Button btnLimpar;
        protected global::System.Web.UI.WebControls.Button btnPesquisa;
        protected global::System.Web.UI.WebControls.GridView grdItensPreco;
        protected global::System.Web.UI.WebControls.Button btnSimulador;
        protected global::System.Web.UI.UpdatePanel uppGrid;
        protected global::System.Web.UI.WebControls.Panel pnlGrid;
        protected global::System.Web.UI.WebControls.Label lblGridHeader;
        protected global::System.Web.UI.WebControls.ImageButton imbGridClose;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtNomeQuimico;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtLaboratorio;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtNCM;
        protected global::System.Web.UI.WebControls.Label lblTipo;
        protected global::System.Web.UI.WebControls.TextBox txtTipo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtCategoria;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtHospitalar;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.TextBox txtEan;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtTipoLista;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txtEstabelecimentoDescricao;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.TextBox txtObs;
        protected global::System.Web.UI.WebControls.GridView grdPrecos;
        protected global::System.Web.UI.WebControls.GridView grdPrecoFabrica;
        protected global::System.Web.UI.WebControls.Button btnOk;
    }
}
