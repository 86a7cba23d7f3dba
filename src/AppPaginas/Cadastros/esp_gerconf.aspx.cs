/*
 * Lets a user pick a manager from a searchable grid and assign one configuration type with its
 * items: products, client groups combined with cities, or establishments. Page_Init builds the
 * repositories on every request. The grid is bound on first load and again on search, paging and
 * save. The Editar row command loads the manager, sets his type and curve dropdowns, and lets
 * SelecionaTipoGerente fill the matching panel. Each panel pairs an available list with a selected
 * list, and the include and remove handlers move items between the two; the contents persist
 * across postbacks until ShowHidePanel(false) clears them, and btnSalvar_Click writes the type
 * plus one repository call per selected item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using System.Configuration;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_gerconf : OncoBase
    {
        /// <summary>
        /// These repositories are created anew in Page_Init on each request, and every handler
        /// below relies on them being set before it runs.
        /// </summary>
        private IGerenteRepositorio gerenteRepositorio;
        private IProdutoRepositorio produtoRepositorio;
        private IClienteGrupoRepositorio grupoClienteRepositorio;
        private IUfRepositorio ufRepositorio;
        private ICidadeRepositorio cidadeRepositorio;
        private IGerenteConfigGeoRepositorio configGeoRepositorio;
        private IEstabelecimentoRepositorio estabelecimentoRepositorio;
        private IGerenteConfigVarejoRepositorio configVarejoRepositorio;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The factory is configured from the defaultConnection entry and the TipoRepositorio
            // setting before any Get call, because the repositories below are created from these
            // values; a missing TipoRepositorio setting converts to 0.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            produtoRepositorio = RepositorioFactory.GetProdutoRepositorio();
            gerenteRepositorio = RepositorioFactory.GetGerenteRepositorio();
            grupoClienteRepositorio = RepositorioFactory.GetClienteGrupoRepositorio();
            ufRepositorio = RepositorioFactory.GetUfRepositorio();
            cidadeRepositorio = RepositorioFactory.GetCidadeRepositorio();
            configGeoRepositorio = RepositorioFactory.GetGerenteConfigGeoRepositorio();
            estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            configVarejoRepositorio = RepositorioFactory.GetGerenteConfigVarejoRepositorio();

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request binds the grid; on postbacks it keeps its rows through view
            // state until a search, page change or save rebinds it.
            if (!Page.IsPostBack)
            {
                FiltrarGerente();
            }
        }

        /// <summary>
        /// Binds with whatever text is in txtlocalizar, so search, paging and save all reuse the
        /// current filter.
        /// </summary>
        private void FiltrarGerente()
        {
            grdGerentes.AutoGenerateColumns = false;
            grdGerentes.DataSource = gerenteRepositorio.Lista(txtlocalizar.Text);
            grdGerentes.DataBind();
        }

        protected void grdGerentes_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index must be set before FiltrarGerente rebinds, or the grid would render
            // the old page.
            grdGerentes.PageIndex = e.NewPageIndex;

            FiltrarGerente();

            grdGerentes.PageIndex = e.NewPageIndex;
        }

        protected void btnNovo_Click(object sender, EventArgs e)
        {
            ShowHidePanel(true);
        }

        /// <summary>
        /// true shows pnlGrid; false hides it and empties every list box, so the next Editar starts
        /// with empty lists and SelecionaTipoGerente reloads that manager's saved selections
        /// instead of keeping the previous manager's.
        /// </summary>
        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;

            if (flag == false)
            {
                ListCidadesSelecionadas.Items.Clear();
                ListCidadesSelecionadasTodas.Items.Clear();
                listCidadesDisponiveis.Items.Clear();
                ListGrupoClientesExistentes.Items.Clear();
                ListGrupoClientesSelecionados.Items.Clear();
                listProdutosExistente.Items.Clear();
                listProdutosSelecionados.Items.Clear();
                listEstabelecimentosExistentes.Items.Clear();
                ListEstabelecimentosSelecionados.Items.Clear();
            }
        }

        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        protected void grdGerentes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Editar"))
            {
                int id;
                // A CommandArgument that does not parse leaves id at 0, which is still stored and
                // looked up.
                int.TryParse(e.CommandArgument.ToString(), out id);

                // The id is kept in the hidden field because later postbacks (type change, save)
                // read it back from there.
                hdGerenteId.Value = id.ToString();

                var gerente = gerenteRepositorio.ListaUnico(id);
                lblNomeGerente.Text = gerente.Nome;
                // Picks the entry whose Value equals TipoAsInt as text, e.g. TipoAsInt 2 selects
                // the item with value "2"; if none matches, the current selection is left as it
                // was.
                for (var i = 0; i < cboTipoGerente.Items.Count; i++)
                {
                    if (cboTipoGerente.Items[i].Value.Equals(gerente.TipoAsInt.ToString()))
                    {
                        cboTipoGerente.Items[i].Selected = true;
                        cboTipoGerente.SelectedIndex = i;
                        break;
                    }
                }

                for (var i = 0; i < cboExibeCurva.Items.Count; i++)
                {
                    if (cboExibeCurva.Items[i].Value.Equals(gerente.ExibeCurvaAsInt.ToString()))
                    {
                        cboExibeCurva.Items[i].Selected = true;
                        cboExibeCurva.SelectedIndex = i;
                        break;
                    }
                }

                // Must run after the type is selected, since it branches on
                // cboTipoGerente.SelectedItem.
                SelecionaTipoGerente();
                ShowHidePanel(true);
            }
        }

        protected void cboTipoGerente_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelecionaTipoGerente();
        }

        /// <summary>
        /// Shows one of three panels by the selected type: "1" for pnlPorProduto, "0" for
        /// pnlGeografico, any other value for pnlVarejo. Each branch loads the manager's saved
        /// selections only when the selected list is empty, so choices made before a type switch
        /// survive, then refills the available list minus what is already selected.
        /// </summary>
        private void SelecionaTipoGerente()
        {
            if (cboTipoGerente.SelectedItem.Value == "1")
            {
                pnlPorProduto.Visible = true;
                pnlGeografico.Visible = false;
                pnlVarejo.Visible = false;

                var gerenteId = 0;
                int.TryParse(hdGerenteId.Value, out gerenteId);

                if (listProdutosSelecionados.Items.Count == 0)
                {
                    listProdutosSelecionados.DataSource = produtoRepositorio.ListarProdutoSelecionadoConfiguracao(gerenteId);
                    listProdutosSelecionados.DataTextField = "itemDescricaoFull";
                    listProdutosSelecionados.DataValueField = "itemId";
                    listProdutosSelecionados.DataBind();
                    listProdutosSelecionados.SelectionMode = ListSelectionMode.Multiple;
                }
                // Passing null lists products with no search text, after which the selected items
                // are taken out of the result.
                FiltraProduto(null);
            }
            else if (cboTipoGerente.SelectedItem.Value == "0")
            {
                pnlGeografico.Visible = true;
                pnlPorProduto.Visible = false;
                pnlVarejo.Visible = false;

                var gerenteId = 0;
                int.TryParse(hdGerenteId.Value, out gerenteId);

                if (ListGrupoClientesSelecionados.Items.Count == 0)
                {
                    ListGrupoClientesSelecionados.DataSource = grupoClienteRepositorio.ListarSelecionados(gerenteId);
                    ListGrupoClientesSelecionados.DataTextField = "clienteGrupoComercialNome";
                    ListGrupoClientesSelecionados.DataValueField = "clienteGrupoComercialId";
                    ListGrupoClientesSelecionados.DataBind();
                    ListGrupoClientesSelecionados.SelectionMode = ListSelectionMode.Multiple;
                }

                FiltrarGrupoCliente(null);

                cboEstados.DataTextField = "estadoNome";
                cboEstados.DataValueField = "ufId";
                // States are rebound on every call with the argument shown, which drops any "
                // ****" marks before they are re-added below from the manager's saved states.
                cboEstados.DataSource = ufRepositorio.Listar("001");
                cboEstados.DataBind();

                // Read right after binding with nothing chosen, so this is the first state in the
                // list, whose cities are loaded below.
                var uf = cboEstados.SelectedValue;

                var listaUfs = ufRepositorio.ListarSelecionados(gerenteId);

                if (listaUfs.Count > 0)
                {
                    foreach (UF u in listaUfs)
                    {
                        // Appends " ****" to each state the manager already has; the city include
                        // and remove handlers keep this mark in step for the current state.
                        var itemLista = cboEstados.Items.FindByValue(u.ufId);

                        if (itemLista != null)
                        {
                            itemLista.Text += " ****";
                        }

                    }
                }


                // ListCidadesSelecionadasTodas holds the chosen cities of all states, while
                // ListCidadesSelecionadas shows only the current state's share; both use
                // DescricaoCompleta, a '|'-joined value whose first part is compared with the
                // state id.
                if (ListCidadesSelecionadasTodas.Items.Count == 0)
                {
                    ListCidadesSelecionadasTodas.DataSource = cidadeRepositorio.ListarSelecionados(gerenteId);
                    ListCidadesSelecionadasTodas.DataTextField = "Descricao";
                    ListCidadesSelecionadasTodas.DataValueField = "DescricaoCompleta";
                    ListCidadesSelecionadasTodas.DataBind();
                    ListCidadesSelecionadasTodas.SelectionMode = ListSelectionMode.Multiple;
                    ListCidadesSelecionadas.SelectionMode = ListSelectionMode.Multiple;
                }

                // Loads the first state's cities with no name filter.
                CarregaCidades(uf, null);

                SelecionaTipoExibicao();
            }
            else
            {
                pnlGeografico.Visible = false;
                pnlPorProduto.Visible = false;
                pnlVarejo.Visible = true;

                var gerenteId = 0;
                int.TryParse(hdGerenteId.Value, out gerenteId);

                if (ListEstabelecimentosSelecionados.Items.Count == 0)
                {
                    ListEstabelecimentosSelecionados.DataSource = estabelecimentoRepositorio.ListarSelecionados(gerenteId);
                    ListEstabelecimentosSelecionados.DataTextField = "estabelecimentoRazaoSocial";
                    ListEstabelecimentosSelecionados.DataValueField = "estabelecimentoId";
                    ListEstabelecimentosSelecionados.DataBind();
                    ListEstabelecimentosSelecionados.SelectionMode = ListSelectionMode.Multiple;
                }

                FiltraEstabelecimento(null);
                
            }
        }
        /// <summary>
        /// Same pattern as FiltraProduto: rebind the available list from the repository, then drop
        /// each entry equal to one already selected.
        /// </summary>
        private void FiltraEstabelecimento(string texto_pesquisa)
        {
            listEstabelecimentosExistentes.DataSource = estabelecimentoRepositorio.Listar(texto_pesquisa);
            listEstabelecimentosExistentes.DataTextField = "estabelecimentoRazaoSocial";
            listEstabelecimentosExistentes.DataValueField = "estabelecimentoId";
            listEstabelecimentosExistentes.DataBind();
            listEstabelecimentosExistentes.SelectionMode = ListSelectionMode.Multiple;

            foreach (var item in ListEstabelecimentosSelecionados.Items.Cast<ListItem>())
            {
                if (listEstabelecimentosExistentes.Items.FindByValue(item.Value) != null)
                {
                    // Remove is given the selected list's item; ListItem equality compares Text
                    // and Value, so the matching entry in the available list is the one removed.
                    listEstabelecimentosExistentes.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Rebuilds both views for one state: available cities from the repository by uf and name,
        /// and ListCidadesSelecionadas from the Todas entries whose first value part equals uf.
        /// Example: with uf "X", a stored value "X|Y" is shown and taken out of the available list,
        /// while "Z|Y" stays only in Todas.
        /// </summary>
        private void CarregaCidades(string uf, string cidade)
        {
            listCidadesDisponiveis.DataSource = cidadeRepositorio.Listar(uf, cidade);
            listCidadesDisponiveis.DataTextField = "Descricao";
            listCidadesDisponiveis.DataValueField = "DescricaoCompleta";
            listCidadesDisponiveis.DataBind();
            listCidadesDisponiveis.SelectionMode = ListSelectionMode.Multiple;

            // Cleared first so switching state does not leave the previous state's cities visible.
            ListCidadesSelecionadas.Items.Clear();
            foreach (var item in ListCidadesSelecionadasTodas.Items.Cast<ListItem>())
            {
                // A value without '|' yields a single part, so the whole value is compared with
                // uf.
                var value = item.Value.Split('|');

                if (uf.Equals(value[0]))
                {
                    // A new ListItem is added rather than the Todas item itself, so the two lists
                    // hold separate objects with separate selection state.
                    var listItem = new ListItem(item.Text, item.Value);
                    ListCidadesSelecionadas.Items.Add(listItem);
                }
            }

            foreach (var item in ListCidadesSelecionadas.Items.Cast<ListItem>())
            {
                if (listCidadesDisponiveis.Items.FindByValue(item.Value) != null)
                {
                    listCidadesDisponiveis.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Rebinds the available client groups for nomeGrupo and removes those already in
        /// ListGrupoClientesSelecionados, matched by Text and Value.
        /// </summary>
        private void FiltrarGrupoCliente(string nomeGrupo)
        {
            ListGrupoClientesExistentes.DataSource = grupoClienteRepositorio.Listar(nomeGrupo);
            ListGrupoClientesExistentes.DataTextField = "clienteGrupoComercialNome";
            ListGrupoClientesExistentes.DataValueField = "clienteGrupoComercialId";
            ListGrupoClientesExistentes.DataBind();
            ListGrupoClientesExistentes.SelectionMode = ListSelectionMode.Multiple;

            foreach (var item in ListGrupoClientesSelecionados.Items.Cast<ListItem>())
            {
                if (ListGrupoClientesExistentes.Items.FindByValue(item.Value) != null)
                {
                    ListGrupoClientesExistentes.Items.Remove(item);
                }
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            ShowHidePanel(false);
        }

        protected void grdGerentes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves in two steps: first the type and curve flag of the manager in hdGerenteId, then
        /// one repository call per selected item of that type only, ignoring the other types'
        /// lists. An id that fails to parse is saved as 0, and a type outside 0 to 2 writes only
        /// the first step.
        /// </summary>
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            var tipoGerente = 0;
            var exibeCurva = 0;

            int.TryParse(cboTipoGerente.SelectedItem.Value, out tipoGerente);
            int.TryParse(cboExibeCurva.SelectedItem.Value, out exibeCurva);

            var gerenteId = 0;
            int.TryParse(hdGerenteId.Value, out gerenteId);

            gerenteRepositorio.AlteraConfiguracoesGerente(gerenteId, tipoGerente, exibeCurva);

            // The geographic type stores the cross product of groups and cities: 2 groups and 3
            // cities (across all states, from ListCidadesSelecionadasTodas) give 6 AdicionaConfig
            // calls, and no groups or no cities give none.
            if (tipoGerente == 0)
            {
                foreach (var itemGrupo in ListGrupoClientesSelecionados.Items.Cast<ListItem>())
                {
                    foreach (ListItem itemCidade in ListCidadesSelecionadasTodas.Items)
                    {
                        // Each city value is split into state and city by '|'; reading index 1
                        // needs the separator to be present.
                        var values = itemCidade.Value.Split('|');
                        var uf = values[0];
                        var cidade = values[1];

                        configGeoRepositorio.AdicionaConfig(gerenteId, itemGrupo.Value, uf, cidade);
                    }
                }
            }
            else if (tipoGerente == 1)
            {
                foreach (var item in listProdutosSelecionados.Items.Cast<ListItem>())
                {
                    produtoRepositorio.IncluiProdutoConfiguracao(gerenteId, item.Value);
                }
            }
            else if (tipoGerente == 2)
            {
                foreach (var item in ListEstabelecimentosSelecionados.Items.Cast<ListItem>())
                {
                    configVarejoRepositorio.AddConfig(gerenteId, item.Value);
                }
            }

            // Alert comes from the base class and is shown after the writes; the grid is then
            // rebound and the lists cleared so selections do not carry over to the next edit.
            Alert("Alteração efetuada com sucesso", CtlAlertOnco.Mark.ExclamationMark);

            FiltrarGerente();

            ShowHidePanel(false);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            FiltrarGerente();
        }

        /// <summary>
        /// Rebinds available products for texto_pesquisa and drops those already in
        /// listProdutosSelecionados, matched by Text and Value.
        /// </summary>
        private void FiltraProduto(string texto_pesquisa)
        {
            listProdutosExistente.DataSource = produtoRepositorio.Listar(texto_pesquisa);
            listProdutosExistente.DataTextField = "itemDescricaoFull";
            listProdutosExistente.DataValueField = "itemId";
            listProdutosExistente.DataBind();
            listProdutosExistente.SelectionMode = ListSelectionMode.Multiple;

            foreach (var item in listProdutosSelecionados.Items.Cast<ListItem>())
            {
                if (listProdutosExistente.Items.FindByValue(item.Value) != null)
                {
                    listProdutosExistente.Items.Remove(item);
                }
            }
        }

        protected void btnPesquisarProduto_Click(object sender, EventArgs e)
        {
            FiltraProduto(TxtPesquisaProduto.Text);
        }

        /// <summary>
        /// Copies of the checked items are collected first, because removing from Items while
        /// enumerating it would break the loop; Remove then finds the originals by Text and Value.
        /// </summary>
        protected void btnIncluirProduto_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in listProdutosExistente.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                listProdutosExistente.Items.Remove(listitem);
                // The copy goes to the selected list, so it arrives unselected.
                listProdutosSelecionados.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(listProdutosSelecionados.Items.Cast<ListItem>());
            // Only the receiving list is re-sorted by Text; the source list keeps its order.
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            listProdutosSelecionados.Items.Clear();
            listProdutosSelecionados.Items.AddRange(itensOrganizados.ToArray());
        }

        /// <summary>
        /// Mirror of btnIncluirProduto_Click, moving checked items back to the available list and
        /// sorting that list by Text.
        /// </summary>
        protected void btnRemoverProduto_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in listProdutosSelecionados.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                listProdutosSelecionados.Items.Remove(listitem);
                listProdutosExistente.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(listProdutosExistente.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            listProdutosExistente.Items.Clear();
            listProdutosExistente.Items.AddRange(itensOrganizados.ToArray());
        }

        protected void btnPesquisaGrupo_Click(object sender, EventArgs e)
        {
            FiltrarGrupoCliente(txtPesquisaGrupo.Text);
        }

        /// <summary>
        /// Same collect, move and sort-by-Text pattern, applied to client groups.
        /// </summary>
        protected void btnIncluirGrupo_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in ListGrupoClientesExistentes.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                ListGrupoClientesExistentes.Items.Remove(listitem);
                ListGrupoClientesSelecionados.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(ListGrupoClientesSelecionados.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            ListGrupoClientesSelecionados.Items.Clear();
            ListGrupoClientesSelecionados.Items.AddRange(itensOrganizados.ToArray());
        }

        protected void btnRemoverGrupo_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in ListGrupoClientesSelecionados.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                ListGrupoClientesSelecionados.Items.Remove(listitem);
                ListGrupoClientesExistentes.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(ListGrupoClientesExistentes.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            ListGrupoClientesExistentes.Items.Clear();
            ListGrupoClientesExistentes.Items.AddRange(itensOrganizados.ToArray());
        }

        protected void btnPesquisaCidade_Click(object sender, EventArgs e)
        {
            // Searches within the state shown in cboEstados; that state's selected cities are
            // again excluded from the result.
            CarregaCidades(cboEstados.SelectedValue, txtPesquisaCidade.Text);
        }

        /// <summary>
        /// Each moved city goes to both the current-state view and ListCidadesSelecionadasTodas,
        /// the list btnSalvar_Click reads.
        /// </summary>
        protected void btnIncluirCidade_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in listCidadesDisponiveis.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                listCidadesDisponiveis.Items.Remove(listitem);
                ListCidadesSelecionadas.Items.Add(listitem);
                ListCidadesSelecionadasTodas.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(ListCidadesSelecionadas.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            ListCidadesSelecionadas.Items.Clear();
            ListCidadesSelecionadas.Items.AddRange(itensOrganizados.ToArray());

            //Sinaliza que o estado possui cidades incluidas
            cboEstados.SelectedItem.Text = cboEstados.SelectedItem.Text.Replace(" ****","");
            // The Replace above strips any existing mark, so this append leaves a single " ****"
            // however many times cities are added.
            cboEstados.SelectedItem.Text += " ****";
        }

        /// <summary>
        /// Removes checked cities from both selected lists and returns them to the available list;
        /// the state's mark is dropped only once its visible list is empty.
        /// </summary>
        protected void btnRemoverCidade_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in ListCidadesSelecionadas.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                ListCidadesSelecionadasTodas.Items.Remove(listitem);
                ListCidadesSelecionadas.Items.Remove(listitem);
                listCidadesDisponiveis.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(listCidadesDisponiveis.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            listCidadesDisponiveis.Items.Clear();
            listCidadesDisponiveis.Items.AddRange(itensOrganizados.ToArray());

            if (ListCidadesSelecionadas.Items.Count == 0)
            {
                cboEstados.SelectedItem.Text = cboEstados.SelectedItem.Text.Replace(" ****","");
            }
        }

        /// <summary>
        /// Moves every available city of the current state into both selected lists, checked or
        /// not.
        /// </summary>
        protected void btnIncluirTodosCidade_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in listCidadesDisponiveis.Items)
            {
                itens.Add(new ListItem(item.Text, item.Value));
            }

            foreach (var listitem in itens)
            {
                listCidadesDisponiveis.Items.Remove(listitem);
                ListCidadesSelecionadas.Items.Add(listitem);
                ListCidadesSelecionadasTodas.Items.Add(listitem);
            }

            // Copia as cidades selecionadas para reordenar
            var listaCidade = new List<ListItem>(ListCidadesSelecionadas.Items.Cast<ListItem>());

            //Sinaliza que o estado possui cidades incluidas
            cboEstados.SelectedItem.Text = cboEstados.SelectedItem.Text.Replace(" ****","");
            cboEstados.SelectedItem.Text += " ****";

            //Reordena Lista
            var itensOrganizados = listaCidade.OrderBy(x => x.Text).ToList();
            // Only the visible list is ordered by Text; ListCidadesSelecionadasTodas keeps
            // insertion order.
            ListCidadesSelecionadas.Items.Clear();
            ListCidadesSelecionadas.Items.AddRange(itensOrganizados.ToArray());

        }

        /// <summary>
        /// Only items from ListCidadesSelecionadas are removed, so cities of other states stay in
        /// ListCidadesSelecionadasTodas and are still saved.
        /// </summary>
        protected void btnRemoverTodosCidade_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in ListCidadesSelecionadas.Items)
            {
                itens.Add(new ListItem(item.Text, item.Value));
            }

            foreach (var listitem in itens)
            {
                ListCidadesSelecionadasTodas.Items.Remove(listitem);
                ListCidadesSelecionadas.Items.Remove(listitem);
                listCidadesDisponiveis.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(listCidadesDisponiveis.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => x.Text).ToList();
            listCidadesDisponiveis.Items.Clear();
            listCidadesDisponiveis.Items.AddRange(itensOrganizados.ToArray());

            //Remove a sinalizacao do estado
            cboEstados.SelectedItem.Text = cboEstados.SelectedItem.Text.Replace(" ****", "");
        }

        protected void cboEstados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing state clears the name filter so the new state's cities load unfiltered.
            txtPesquisaCidade.Text = "";
            CarregaCidades(cboEstados.SelectedValue, null);
        }

        protected void cboTipoExibicao_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelecionaTipoExibicao();
        }

        /// <summary>
        /// Value "1" shows pnlEstadoCidade and any other value shows pnlGrupoClientes; the hidden
        /// panel's lists keep their items and btnSalvar_Click still reads them.
        /// </summary>
        private void SelecionaTipoExibicao()
        {
            if (cboTipoExibicao.SelectedItem.Value == "1")
            {
                pnlGrupoClientes.Visible = false;
                pnlEstadoCidade.Visible = true;
            }
            else
            {
                pnlGrupoClientes.Visible = true;
                pnlEstadoCidade.Visible = false;
            }
        }

        protected void btnPesquisarEstabelecimento_Click(object sender, EventArgs e)
        {
            FiltraEstabelecimento(txtBuscaEstabelecimento.Text);
        }

        /// <summary>
        /// Same collect and move pattern for establishments, but the receiving list is sorted by
        /// numeric Value.
        /// </summary>
        protected void btnIncluirEstabelecimento_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in listEstabelecimentosExistentes.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                listEstabelecimentosExistentes.Items.Remove(listitem);
                ListEstabelecimentosSelecionados.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(ListEstabelecimentosSelecionados.Items.Cast<ListItem>());
            // Ordered by Value parsed as int, not by name; a Value that is not an integer makes
            // Convert.ToInt32 throw.
            itensOrganizados = itensOrganizados.OrderBy(x => Convert.ToInt32(x.Value)).ToList();
            ListEstabelecimentosSelecionados.Items.Clear();
            ListEstabelecimentosSelecionados.Items.AddRange(itensOrganizados.ToArray());
        }

        /// <summary>
        /// Mirror of btnIncluirEstabelecimento_Click, returning checked items to the available
        /// list, which is then sorted by numeric Value.
        /// </summary>
        protected void btnRemoverEstabelecimento_Click(object sender, EventArgs e)
        {
            var itens = new List<ListItem>();

            foreach (ListItem item in ListEstabelecimentosSelecionados.Items)
            {
                if (item.Selected)
                {
                    itens.Add(new ListItem(item.Text, item.Value));
                }
            }

            foreach (var listitem in itens)
            {
                ListEstabelecimentosSelecionados.Items.Remove(listitem);
                listEstabelecimentosExistentes.Items.Add(listitem);
            }

            //Reordena Lista
            var itensOrganizados = new List<ListItem>(listEstabelecimentosExistentes.Items.Cast<ListItem>());
            itensOrganizados = itensOrganizados.OrderBy(x => Convert.ToInt32(x.Value)).ToList();
            listEstabelecimentosExistentes.Items.Clear();
            listEstabelecimentosExistentes.Items.AddRange(itensOrganizados.ToArray());

        }

    }
}
