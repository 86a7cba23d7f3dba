/*
 * Edits which departments each item belongs to, and lists those item–department links in a grid
 * that can be filtered by product. A new link set starts in btnNovo_Click, and an existing one
 * opens from the grid's "Visualizar" command. Each link set has an available list box
 * (LstBoxAddDepart) and an assigned list box (LstBoxAtualDepart). btnADD_Click and btnRemove_Click
 * move departments between the boxes and keep a removal queue in ViewState under
 * "RemoveDeptoDetail". SalvarItemDepto first deletes everything in that queue, then inserts or
 * updates each assigned department. The ADD, Remove, item-change and save handlers all read that
 * queue, so btnNovo_Click or the row command must have stored it first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_itensDepto : OncoBase
    {
        private IItemDeptoRepositorio itemDeptoRepositorio;
        private IItemDeptoDetailRepositorio itemDeptoDetailRepositorio;
        private IProdutoRepositorio produtoRepositorioAdo;
        private ItemDeptoDetail objItemDeptoDetail;
        /// <summary>
        /// The removal queue held across postbacks. Each handler reloads it from ViewState, because
        /// page fields start fresh on every request.
        /// </summary>
        private List<ItemDeptoDetail> LstRemoveDeptoDetail;

        protected void Page_Init(Object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            itemDeptoRepositorio = RepositorioFactory.GetItemDeptoRepositorio();
            itemDeptoDetailRepositorio = RepositorioFactory.GetItemDeptoDetailRepositorio();
            produtoRepositorioAdo = RepositorioFactory.GetProdutoRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CarregarComboxProdutos();
                CarregargrdDeptos();
            }
        }

        protected void btnNovo_Click(object sender, EventArgs e)
        {
            // Starts an empty removal queue for a new link set. Any previous ViewState entry is
            // replaced.
            LstRemoveDeptoDetail = new List<ItemDeptoDetail>();
            ViewState.Add("RemoveDeptoDetail", LstRemoveDeptoDetail);
            CarregarComboxItens();
            CarregaLstBoxAddDepart();
            // The item is picked from drpItem here, so the name box used for existing items is
            // hidden.
            txtNomeItem.Visible = false;
            ShowHidePanel(true);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            FiltrarDepartamento();
        }

        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            LimpaCampos();
        }

        protected void imgFechaPanel_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(true);
        }

        protected void btnADD_Click(object sender, EventArgs e)
        {
            // Selected items are gathered first and removed from the source box in a second loop,
            // because removing from Items during the foreach would break the enumeration.
            List<ListItem> Lstlista = new List<ListItem>();
            foreach (ListItem Listadd in LstBoxAddDepart.Items)
            {
                if (Listadd.Selected)
                {
                    LstBoxAtualDepart.Items.Add(Listadd);
                    Lstlista.Add(Listadd);
                }
            }
            foreach (ListItem remove in Lstlista)
            {
                LstBoxAddDepart.Items.Remove(remove);
                ItemDeptoDetail objItemDetailDepto = new ItemDeptoDetail();
                objItemDetailDepto.IdDepto = Convert.ToInt32(remove.Value);
                objItemDetailDepto.ItemId = txtitemId.Text;
                LstRemoveDeptoDetail = (List<ItemDeptoDetail>)ViewState["RemoveDeptoDetail"];
                // List.Remove matches through ItemDeptoDetail.Equals, which compares item and
                // department, so this new object drops the entry queued for the same department.
                LstRemoveDeptoDetail.Remove(objItemDetailDepto);
            }
            // The moved ListItem objects keep Selected set to true, so both boxes are cleared to
            // leave nothing preselected.
            LstBoxAtualDepart.ClearSelection();
            LstBoxAddDepart.ClearSelection();
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Same two-pass move as btnADD_Click, in the other direction. Here each moved
            // department is added to the removal queue.
            List<ListItem> Lstlista = new List<ListItem>();
            foreach (ListItem Listadd in LstBoxAtualDepart.Items)
            {
                if (Listadd.Selected)
                {
                    LstBoxAddDepart.Items.Add(Listadd);
                    Lstlista.Add(Listadd);
                }
            }
            foreach (ListItem remove in Lstlista)
            {
                LstBoxAtualDepart.Items.Remove(remove);
                ItemDeptoDetail objItemDetailDepto = new ItemDeptoDetail();
                objItemDetailDepto.IdDepto = Convert.ToInt32(remove.Value);
                objItemDetailDepto.ItemId = txtitemId.Text;
                LstRemoveDeptoDetail = (List<ItemDeptoDetail>)ViewState["RemoveDeptoDetail"];
                // A department removed, added back and removed again is queued, dropped and queued
                // once more. That leaves one entry, so it is deleted only once on save.
                LstRemoveDeptoDetail.Add(objItemDetailDepto);
            }
            LstBoxAtualDepart.ClearSelection();
            LstBoxAddDepart.ClearSelection();
        }

        protected void btFechar_Click(object sender, EventArgs e)
        {
            LimpaCampos();
        }

        protected void drpItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "Selecione..." placeholder was inserted as text only, so its Value equals its
            // text. It is mapped to an empty id here.
            string itemId = drpItem.SelectedItem.Value;
            if (itemId == "Selecione...")
                itemId = string.Empty;
            txtitemId.Text = itemId;
            // The available box is reloaded in full before CarregaLstBoxAtualDepart, which then
            // subtracts the new item's assigned departments from it.
            CarregaLstBoxAddDepart();
            CarregaLstBoxAtualDepart(txtitemId.Text);
            // Queued removals belonged to the previously selected item, so they are discarded.
            LstRemoveDeptoDetail = (List<ItemDeptoDetail>)ViewState["RemoveDeptoDetail"];
            LstRemoveDeptoDetail.Clear();
        }

        protected void grdItensDeptos_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex is set before FiltrarDepartamento rebinds, so the fresh data source is
            // shown at the requested page.
            grdItensDeptos.PageIndex = e.NewPageIndex;
            FiltrarDepartamento();
            grdItensDeptos.PageIndex = e.NewPageIndex;
        }
        
        protected void grdItensDeptos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Every row command resets the removal queue, so removals from a link set that was
            // open earlier cannot carry over.
            LstRemoveDeptoDetail = new List<ItemDeptoDetail>();
            ViewState["RemoveDeptoDetail"] = LstRemoveDeptoDetail;
            if (e.CommandName.Equals("Visualizar"))
            {
                // CommandArgument holds "itemId;departmentId". For example, "A10;3" loads the link
                // of item A10 with department 3.
                string[] strArgument = e.CommandArgument.ToString().Split(';');
                objItemDeptoDetail = itemDeptoDetailRepositorio.Listar(strArgument[0], Convert.ToInt32(strArgument[1]));
                txtitemId.Enabled = false;
                txtNomeItem.Enabled = true;
                drpItem.Visible = false;
                txtNomeItem.Text = objItemDeptoDetail.itemDescricao;
                txtitemId.Text = objItemDeptoDetail.ItemId;
                drpItemTipoSaida.ClearSelection();
                // The stored ItemTipoSaida must match a value in drpItemTipoSaida, because
                // FindByValue returns null when nothing matches.
                drpItemTipoSaida.Items.FindByValue(objItemDeptoDetail.ItemTipoSaida.ToString()).Selected = true;
                CarregaLstBoxAddDepart();
                CarregaLstBoxAtualDepart(objItemDeptoDetail.ItemId);
                ShowHidePanel(true);
            }
        }
        
        protected void btnSave_Click(object sender, EventArgs e)
        {
            SalvarItemDepto();
        }

        #region Metodos

        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;
        }

        private void CarregarComboxProdutos()
        {
            drpProdutos.Enabled = true;
            drpProdutos.DataSource = null;
            drpProdutos.DataSource = produtoRepositorioAdo.Listar();
            drpProdutos.DataBind();
            // The placeholder is inserted after DataBind, because binding replaces all items. It
            // becomes index 0, with the text also used as its value.
            drpProdutos.Items.Insert(0, "Selecione...");
            drpProdutos.SelectedIndex = 0;
        }

        private void CarregarComboxItens()
        {
            drpItem.Visible = true;
            drpItem.Enabled = true;
            drpItem.DataSource = null;
            drpItem.DataSource = produtoRepositorioAdo.Listar();
            drpItem.DataBind();
            drpItem.Items.Insert(0, "Selecione...");
            drpItem.SelectedIndex = 0;
        }

        private void CarregargrdDeptos()
        {
            grdItensDeptos.DataSource = null;
            // Columns come from the grid's markup, not from the data's properties.
            grdItensDeptos.AutoGenerateColumns = false;
            grdItensDeptos.DataSource = itemDeptoDetailRepositorio.Listar();
            grdItensDeptos.DataBind();
        }

        private void CarregaLstBoxAddDepart()
        {
            LstBoxAddDepart.DataSource = null;
            // The available box always starts with every department, ordered by IdDepto.
            LstBoxAddDepart.DataSource = itemDeptoRepositorio.Listar().OrderBy(d => d.IdDepto);
            LstBoxAddDepart.DataBind();
        }

        private void CarregaLstBoxAtualDepart(string ItemId)
        {
            LstBoxAtualDepart.DataSource = null;
            LstBoxAtualDepart.DataSource = itemDeptoDetailRepositorio.Listar(ItemId);
            LstBoxAtualDepart.DataBind();

            // ListItemCollection.Remove matches through ListItem.Equals, which compares Text and
            // Value. A department leaves the available box only when both data sources give it the
            // same text and value.
            foreach (ListItem item in LstBoxAtualDepart.Items)
            {
                LstBoxAddDepart.Items.Remove(item);
            }
            LstBoxAtualDepart.ClearSelection();
            LstBoxAddDepart.ClearSelection();
        }

        private void FiltrarDepartamento()
        {

            // The placeholder's value is its own text, so choosing it shows every link instead of
            // filtering by product.
            if (drpProdutos.SelectedValue == "Selecione...")
            {
                CarregargrdDeptos();
                return;
            }
            grdItensDeptos.AutoGenerateColumns = false;
            grdItensDeptos.DataSource = itemDeptoDetailRepositorio.Listar(drpProdutos.SelectedValue);
            grdItensDeptos.DataBind();
        }

        private void LimpaCampos()
        {
            txtNomeItem.Text = string.Empty;
            LstBoxAtualDepart.DataSource = null;
            LstBoxAtualDepart.Items.Clear();
            LstBoxAddDepart.DataSource = null;
            LstBoxAddDepart.Items.Clear();
            txtitemId.Text = string.Empty;
            drpItem.DataSource = null;
            // Clearing ViewState also drops the removal queue, so the next edit must start from
            // btnNovo_Click or a row command.
            ViewState.Clear();
            ShowHidePanel(false);
        }

        private void SalvarItemDepto()
        {
            if (string.IsNullOrEmpty(txtitemId.Text))
            {
                Alert("É obrigatorio selecionar um Item.", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ExclamationMark);
                return;
            }

            // The success message stays "Cadastro" only when nothing was deleted and every
            // assigned department was new. For example, one queued removal plus two new
            // departments gives "Alteração".
            bool cadastro = true;
            try
            {
                // Deletions run before the inserts and updates, using the queue built by the move
                // handlers.
                if (ExcluirItemDepart())
                    cadastro = false;
                foreach (ListItem item in LstBoxAtualDepart.Items)
                {
                    ItemDeptoDetail objDetailDepto = new ItemDeptoDetail();
                    objDetailDepto.IdDepto = Convert.ToInt32(item.Value);
                    objDetailDepto.ItemId = txtitemId.Text;
                    // Every assigned department gets the same exit type, taken from the single
                    // drpItemTipoSaida selection.
                    objDetailDepto.ItemTipoSaida = Convert.ToInt32(drpItemTipoSaida.SelectedItem.Value);

                    //Verifica se registro existe na base.
                    if (itemDeptoDetailRepositorio.Listar(objDetailDepto.ItemId, objDetailDepto.IdDepto).ItemId == null)
                        // se não tiver Inseri 
                        itemDeptoDetailRepositorio.Adicionar(objDetailDepto);
                    else
                    {
                        // se tiver atualiza
                        itemDeptoDetailRepositorio.Editar(objDetailDepto);
                        // This repository Listar overload returns an object whose ItemId is null
                        // when no link exists. Such a link is inserted; an existing one is
                        // updated, which also counts as a change.
                        cadastro = false;
                    }
                }
                if (cadastro)
                    Alert("Cadastro efetuada com sucesso", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ExclamationMark);
                else
                    Alert("Alteração efetuada com sucesso", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ExclamationMark);
            }
            catch
            {
                // Any exception ends up here, including one thrown by ExcluirItemDepart.
                Alert("Erro ao realizar o Cadastro.\nEntre em contato com suporte técnico.", JALLENIX.Onco.AppControles.CtlAlertOnco.Mark.ErrorMark);
            }
            finally
            {
                // Runs after success and after failure: the form and queue are cleared, the grid
                // is reloaded and the panel is hidden.
                LimpaCampos();
                CarregargrdDeptos();
                ShowHidePanel(false);
            }
        }

        /// <summary>
        /// Returns true only when at least one removal was queued and every Excluir call completed;
        /// an exception is thrown on to SalvarItemDepto, which reports the failure.
        /// </summary>
        private bool ExcluirItemDepart()
        {
            // The list comes from ViewState, as stored by btnNovo_Click or
            // grdItensDeptos_RowCommand and changed by the move buttons.
            LstRemoveDeptoDetail = (List<ItemDeptoDetail>)ViewState["RemoveDeptoDetail"];
            try
            {
                if (LstRemoveDeptoDetail.Count > 0)
                {
                    foreach (var item in LstRemoveDeptoDetail)
                    {
                        itemDeptoDetailRepositorio.Excluir(item);
                    }
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                throw;
            }
        }

        #endregion Metodos
    }
}
