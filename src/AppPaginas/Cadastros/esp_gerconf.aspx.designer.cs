using System.Web.UI;
using System.Web.UI.WebControls;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_gerconf
    {
        protected UpdatePanel body;
        protected UpdateProgress load;
        protected Label lblTitulo;
        protected Label lblLocalizar;
        protected TextBox txtlocalizar;
        protected Button btnPesquisar;
        protected GridView grdGerentes;
        protected UpdatePanel uppGrid;
        protected Panel pnlGrid;
        protected Label lblGridHeader;
        protected ImageButton imbGridClose;
        protected Label lblbusca;
        protected Label lblNomeGerente;
        protected DropDownList cboTipoGerente;
        protected Label lblCurva;
        protected DropDownList cboExibeCurva;
        protected Panel pnlGeografico;
        protected Label Label5;
        protected DropDownList cboTipoExibicao;
        protected Panel pnlGrupoClientes;
        protected Label lblGrupoClientesDisp;
        protected Label Label2;
        protected TextBox txtPesquisaGrupo;
        protected Button btnPesquisaGrupo;
        protected ListBox ListGrupoClientesExistentes;
        protected Button btnIncluirGrupo;
        protected Button btnRemoverGrupo;
        protected ListBox ListGrupoClientesSelecionados;
        protected Panel pnlEstadoCidade;
        protected Label Label3;
        protected DropDownList cboEstados;
        protected Button btnIncluirTodosCidade;
        protected Button btnRemoverTodosCidade;
        protected Label Label4;
        protected TextBox txtPesquisaCidade;
        protected Button btnPesquisaCidade;
        protected ListBox listCidadesDisponiveis;
        protected Button btnIncluirCidade;
        protected Button btnRemoverCidade;
        protected ListBox ListCidadesSelecionadas;
        protected ListBox ListCidadesSelecionadasTodas;
        protected Panel pnlPorProduto;
        protected Label Label1;
        protected TextBox TxtPesquisaProduto;
        protected Button btnPesquisarProduto;
        protected ListBox listProdutosExistente;
        protected Button btnIncluirProduto;
        protected Button btnRemoverProduto;
        protected ListBox listProdutosSelecionados;
        protected Panel pnlVarejo;
        protected Label Label6;
        protected TextBox txtBuscaEstabelecimento;
        protected Button btnPesquisarEstabelecimento;
        protected ListBox listEstabelecimentosExistentes;
        protected Button btnIncluirEstabelecimento;
        protected Button btnRemoverEstabelecimento;
        protected ListBox ListEstabelecimentosSelecionados;
        protected HiddenField hdGerenteId;
        protected Button btnSalvar;
        protected Button btnCancelar;
    }
}
