namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_itensDepto
    {
        protected global::System.Web.UI.UpdatePanel body;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.Label lblLocalizar;
        protected global::System.Web.UI.WebControls.DropDownList drpProdutos;
        protected global::System.Web.UI.WebControls.Button btnPesquisar;
        protected global::System.Web.UI.WebControls.Button btnNovo;
        protected global::System.Web.UI.WebControls.GridView grdItensDeptos;
        protected global::System.Web.UI.UpdatePanel uppGrid;
        protected global::System.Web.UI.WebControls.Panel pnlGrid;
        protected global::System.Web.UI.WebControls.Label lblGridHeader;
        protected global::System.Web.UI.WebControls.ImageButton imbGridClose;
        protected global::System.Web.UI.WebControls.Label lblbusca;
        protected global::System.Web.UI.WebControls.TextBox txtitemId;
        protected global::System.Web.UI.WebControls.TextBox txtNomeItem;
        protected global::System.Web.UI.WebControls.DropDownList drpItem;
        protected global::System.Web.UI.WebControls.DropDownList drpItemTipoSaida;
        protected global::System.Web.UI.WebControls.ListBox LstBoxAddDepart;
        protected global::System.Web.UI.WebControls.Button btnADD;
        protected global::System.Web.UI.WebControls.Button btnRemove;
        protected global::System.Web.UI.WebControls.ListBox LstBoxAtualDepart;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btFechar;
    }
}
