/*
 * Maintains departments: a grid of all departments, a text search, and an edit panel that creates
 * or changes a department and can link it to a parent. Page_Init configures the static repository
 * factory before any handler runs. The "Visualizar" row command loads one department, fills the
 * panel and stores the loaded object in ViewState under "itemDepto", so a later save can compare
 * against the original name. The hidden field hdfIdDepto decides the save path: a value means
 * update, empty means insert. After either path the form is cleared, the full list is rebound and
 * the panel is hidden.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnConect.Repositorio.Factory;
using System.Web.UI.HtmlControls;
using OnConect.Dominio;
using System.Configuration;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public class esp_deptos : JALLENIX.Onco.AppBaseInfo.OncoBase
    {
        private ItemDepto objItemDepto;

        private IItemDeptoRepositorio itemDeptoRepositorio;

        protected UpdatePanel body;
        protected UpdateProgress load;
        protected Label lblLocalizar;
        protected TextBox txtlocalizar;
        protected Button btnPesquisar;
        protected Button btnNovo;
        protected GridView grdDeptos;
        protected UpdatePanel uppGrid;
        protected Panel pnlGrid;
        protected Label lblGridHeader;
        protected ImageButton imbGridClose;
        protected Label lblbusca;
        protected TextBox txtNomeDepto;
        protected HiddenField hdfIdDepto;
        protected RequiredFieldValidator rfvNomeDepto;
        protected TextBox txtDescricaoDepto;
        protected CheckBox chkAtivo;
        protected TextBox txtOrdemDepto;
        protected RequiredFieldValidator rfvOrdemDepto;
        protected CheckBox chkSubDepto;
        protected DropDownList drpDepartamentoPai;
        protected Button btnSave;
        protected Button btFechar;

        /// <summary>
        /// Sets the factory's static provider, connection string and repository type from
        /// configuration on every request, then builds the department repository.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //Inicializar repositórios
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            itemDeptoRepositorio = RepositorioFactory.GetItemDeptoRepositorio();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first load lists every department through Listar(); only the search and paging
            // paths use Buscar.
            if (!this.Page.IsPostBack)
            {
                this.CarregargrdDeptos();
            }
        }

        /// <summary>
        /// Paging rebinds the result of the search in the text box; an empty box lists them all.
        /// </summary>
        protected void grdDeptos_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grdDeptos.PageIndex = e.NewPageIndex;
            this.FiltrarDepartamento();
            grdDeptos.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// LimpaCampos hides the panel and clears ViewState, so the panel must be shown after it,
        /// not before.
        /// </summary>
        protected void btnNovo_Click(object sender, EventArgs e)
        {
            this.LimpaCampos();
            this.CarregarComboBoxDeptoPai();
            this.ShowHidePanel(true);
        }
        private void ShowHidePanel(bool flag)
        {
            this.pnlGrid.Visible = flag;
        }
        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHidePanel(false);
        }
        /// <summary>
        /// Sets the panel visible, not hidden.
        /// </summary>
        protected void imgFechaPanel_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHidePanel(true);
        }
        /// <summary>
        /// CommandArgument must parse as an int id. ativoDepto is a "0"/"1" string, turned into a
        /// bool through Convert.ToInt32. The parent combo is loaded before SelecionaDeptoPai,
        /// because selection needs the items to exist. Keeping the object in ViewState requires its
        /// type to be serializable.
        /// </summary>
        protected void grdDeptos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Visualizar"))
            {
                this.objItemDepto = this.itemDeptoRepositorio.Listar(Convert.ToInt32(e.CommandArgument.ToString()));

                this.hdfIdDepto.Value = this.objItemDepto.IdDepto.ToString();
                this.chkAtivo.Checked = Convert.ToBoolean(Convert.ToInt32(this.objItemDepto.ativoDepto));
                this.txtNomeDepto.Text = this.objItemDepto.nomeDepto;
                this.txtDescricaoDepto.Text = this.objItemDepto.descricaoDepto;
                this.txtOrdemDepto.Text = this.objItemDepto.ordemDepto;

                CarregarComboBoxDeptoPai();
                SelecionaDeptoPai(this.objItemDepto.idDeptoPai);
                this.ViewState.Add("itemDepto", this.objItemDepto);
                this.ShowHidePanel(true);
            }
        }
        /// <summary>
        /// The "Selecione..." placeholder is inserted after DataBind, so binding does not wipe it
        /// out. Index 0 therefore means no parent chosen, which btnSave_Click rejects when the
        /// sub-department box is ticked.
        /// </summary>
        private void CarregarComboBoxDeptoPai()
        {
            this.drpDepartamentoPai.DataSource = null;
            this.drpDepartamentoPai.DataSource = this.itemDeptoRepositorio.Listar("pai");
            this.drpDepartamentoPai.DataBind();
            this.drpDepartamentoPai.Items.Insert(0, "Selecione...");
            this.drpDepartamentoPai.SelectedIndex = 0;
        }
        private void CarregargrdDeptos()
        {
            this.grdDeptos.DataSource = null;
            this.grdDeptos.AutoGenerateColumns = false;
            this.grdDeptos.DataSource = this.itemDeptoRepositorio.Listar();
            this.grdDeptos.DataBind();
        }

        /// <summary>
        /// ViewState.Clear drops the stored "itemDepto" along with all other ViewState entries. The
        /// dropdown stays disabled until the sub-department box is ticked. Setting DataSource to
        /// null without rebinding leaves the existing items in place.
        /// </summary>
        private void LimpaCampos()
        {
            this.hdfIdDepto.Value = string.Empty;
            this.txtDescricaoDepto.Text = string.Empty;
            this.txtlocalizar.Text = string.Empty;
            this.txtNomeDepto.Text = string.Empty;
            this.txtOrdemDepto.Text = string.Empty;
            this.chkAtivo.Checked = false;
            this.chkSubDepto.Checked = false;
            this.drpDepartamentoPai.DataSource = null;
            this.drpDepartamentoPai.Enabled = false;
            this.ViewState.Clear();
            this.ShowHidePanel(false);
        }
        /// <summary>
        /// A parent id of 0 means top level, and nothing changes. For example, idDeptoPai 12
        /// selects the item whose value is "12", enables the dropdown and ticks the sub-department
        /// box.
        /// </summary>
        private void SelecionaDeptoPai(int CodigoDepto)
        {
            if (CodigoDepto != 0)
            {
                this.drpDepartamentoPai.ClearSelection();
                this.drpDepartamentoPai.Items.FindByValue(CodigoDepto.ToString()).Selected = true;
                this.drpDepartamentoPai.Enabled = true;
                this.chkSubDepto.Checked = true;
            }
        }

        protected void btFechar_Click(object sender, EventArgs e)
        {
            LimpaCampos();
        }
        /// <summary>
        /// Resets the selection to the placeholder so a previously chosen parent is not carried
        /// over when the box is toggled.
        /// </summary>
        protected void chkSubDepto_CheckedChanged(object sender, EventArgs e)
        {
            this.drpDepartamentoPai.Enabled = this.chkSubDepto.Checked;
            this.drpDepartamentoPai.SelectedIndex = 0;
        }
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.FiltrarDepartamento();
        }

        private void FiltrarDepartamento()
        {
            grdDeptos.AutoGenerateColumns = false;
            grdDeptos.DataSource = this.itemDeptoRepositorio.Buscar(this.txtlocalizar.Text);
            grdDeptos.DataBind();
        }
        /// <summary>
        /// Builds a fresh ItemDepto from the form, and a null description becomes string.Empty. If
        /// the box is ticked and the dropdown still shows the placeholder, an alert appears and the
        /// panel stays open. Otherwise the parent is the selected value; for example, box ticked
        /// with value "5" gives idDeptoPai 5, and box unticked gives 0.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ItemDepto objItemDepto = new ItemDepto();

            objItemDepto.nomeDepto = this.txtNomeDepto.Text;
            objItemDepto.ordemDepto = this.txtOrdemDepto.Text;
            objItemDepto.descricaoDepto = string.IsNullOrEmpty(this.txtDescricaoDepto.Text) ? string.Empty : this.txtDescricaoDepto.Text;
            objItemDepto.ativoDepto = this.chkAtivo.Checked ? "1" : "0";
            if (this.chkSubDepto.Checked && this.drpDepartamentoPai.SelectedIndex == 0)
            {
                Alert("Selecione o departamento pai.", CtlAlertOnco.Mark.ExclamationMark);
                ShowHidePanel(true);
                return;
            }
            objItemDepto.idDeptoPai = this.chkSubDepto.Checked ? Convert.ToInt32(this.drpDepartamentoPai.SelectedValue) : 0;
            if (!string.IsNullOrEmpty(this.hdfIdDepto.Value))
            {
                //Alterar
                AlterarDepartamento(objItemDepto);
            }
            else
            {
                //Inserir
                this.InserirDepartamento(objItemDepto);
            }
        }
        /// <summary>
        /// A duplicate keeps the panel open with the typed data. After Adicionar, the form is
        /// cleared and the grid reloaded whether it succeeded or failed.
        /// </summary>
        private void InserirDepartamento(ItemDepto itemDepto)
        {
            if (itemDeptoRepositorio.VerificarDuplicidade(itemDepto))
            {
                Alert("Departamento com o mesmo nome já cadastrado.", CtlAlertOnco.Mark.ExclamationMark);
                ShowHidePanel(true);
            }
            else
            {
                if (itemDeptoRepositorio.Adicionar(itemDepto))
                    Alert("Cadastro efetuada com sucesso", CtlAlertOnco.Mark.ExclamationMark);
                else
                    Alert("Erro ao realizar o Cadastro.\nEntre em contato com suporte técnico.", CtlAlertOnco.Mark.ErrorMark);

                LimpaCampos();
                CarregargrdDeptos();
                ShowHidePanel(false);
            }
        }
        /// <summary>
        /// Uses the object stored in ViewState by the Visualizar command. The duplicate check runs
        /// only when the name changed, ignoring case and surrounding spaces: renaming "Vendas" to "
        /// vendas " skips the check. The id to edit comes from the hidden field, not from the
        /// stored object.
        /// </summary>
        private void AlterarDepartamento(ItemDepto itemDepto)
        {
            this.objItemDepto = (ItemDepto)this.ViewState["itemDepto"];
            if (itemDepto.nomeDepto.Trim().ToUpper() != this.objItemDepto.nomeDepto.Trim().ToUpper())
            {
                if (itemDeptoRepositorio.VerificarDuplicidade(itemDepto))
                {
                    Alert("Departamento com o mesmo nome já cadastrado.", CtlAlertOnco.Mark.ExclamationMark);
                    ShowHidePanel(true);
                    return;
                }
            }

            itemDepto.IdDepto = Convert.ToInt32(this.hdfIdDepto.Value);
            if (itemDeptoRepositorio.Editar(itemDepto))
                Alert("Alteração efetuada com sucesso", CtlAlertOnco.Mark.ExclamationMark);
            else
                Alert("Erro ao realizar a Alteração.\nEntre em contato com suporte técnico.", CtlAlertOnco.Mark.ErrorMark);

            this.LimpaCampos();
            this.CarregargrdDeptos();
            this.ShowHidePanel(false);
        }
    }
}
