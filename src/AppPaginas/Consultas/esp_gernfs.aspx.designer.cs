namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_gernfs
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaNomeCliente;
        protected global::System.Web.UI.WebControls.TextBox txtNomeCliente;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaCodigoCliente;
        protected global::System.Web.UI.WebControls.TextBox txtCodigoCliente;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaNomeProduto;
        protected global::System.Web.UI.WebControls.TextBox txtNomeProduto;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaCodigoProduto;
        protected global::System.Web.UI.WebControls.TextBox txtCodigoProduto;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaFornecedor;
        protected global::System.Web.UI.WebControls.TextBox txtFornecedor;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.DropDownList TipoPesquisaCodigoFornecedor;
        protected global::System.Web.UI.WebControls.TextBox txtCodigoFornecedor;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList cboEstabelecimento;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.DropDownList cboGrupoCliente;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.DropDownList cboRepresentante;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.DropDownList cboEstado;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtDataInicio;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.TextBox txtDataFim;
        protected global::System.Web.UI.WebControls.Button btnPesquisar;
        protected global::System.Web.UI.WebControls.Button btnExportarXls;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Panel pnlDevolucoesAdmVendas;
        protected global::System.Web.UI.WebControls.GridView grdDevolucoes;
        protected global::System.Web.UI.WebControls.Panel pnlDevolucoesDashboardClientesEProduto;
        protected global::System.Web.UI.WebControls.GridView grdDevolucaoClienteProduto;
        protected global::System.Web.UI.WebControls.Panel pnlDevolucoesEstado;
        protected global::System.Web.UI.WebControls.GridView grdDevolucoesEstado;
        protected global::System.Web.UI.WebControls.Panel pnlDevolucoesRepresentante;
        protected global::System.Web.UI.WebControls.GridView grdDevolucoesRepresentante;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label lblSubtotalDevolucoes;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Panel pnlVendasAdmVendas;
        protected global::System.Web.UI.WebControls.GridView grdVendas;
        protected global::System.Web.UI.WebControls.Panel pnlVendasDashboardClientesEProduto;
        protected global::System.Web.UI.WebControls.GridView grdVendasClienteProduto;
        protected global::System.Web.UI.WebControls.Panel pnlVendasEstado;
        protected global::System.Web.UI.WebControls.GridView grdVendasEstado;
        protected global::System.Web.UI.WebControls.Panel pnlVendasRepresentante;
        protected global::System.Web.UI.WebControls.GridView grdVendasRepresentante;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.Label LblSubtotalVendas;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label lblTotalLiquido;
    }
}
