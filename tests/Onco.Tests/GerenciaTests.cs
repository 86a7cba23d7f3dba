/*
 * Checks the invoice dashboard in its four views and the managers' configuration page by reading
 * labels, table cells and select options out of the rendered HTML with regexes. Filtrar loads a
 * view fresh and posts a search, Totais reads the three total labels and Opcoes lists a select's
 * options. Editar opens a manager's edit form as admin. Amounts are expected in Brazilian format,
 * with dots grouping thousands and a comma before cents. The save tests check the stored rows,
 * reopen the form to see them reloaded, then sign in as that manager to see the dashboard follow
 * the settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>The invoice dashboards (esp_gernfs) and the managers' configuration (esp_gerconf).</summary>
    [Collection("site")]
    public class GerenciaTests
    {
        /// <summary>
        /// The view name is appended to this query string.
        /// </summary>
        private const string Painel = "/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=";
        private const string Config = "/AppPaginas/Cadastros/esp_gerconf.aspx";
        private readonly Site site;

        public GerenciaTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Returns subtotal, sales subtotal and net total as shown.</summary>
        private static string Totais(Browser browser)
        {
            // Each label is matched by the end of its id, since ASP.NET prefixes ids with their
            // containers. A missing label gives an empty part, so the result always has three
            // parts. In "-250,20 2.750,49 2.500,29" the net is sales plus returns: 2.750,49 -
            // 250,20 = 2.500,29.
            return string.Join(" ", new[] { "lblSubtotalDevolucoes", "LblSubtotalVendas", "lblTotalLiquido" }
                .Select(id => Regex.Match(browser.Html, "id=\"[^\"]*" + id + "\">([^<]*)<").Groups[1].Value));
        }

        private static string Filtrar(Browser browser, string view, Dictionary<string, string> filtros)
        {
            // Loading the view first makes each search start from the page's defaults, so filters
            // from an earlier call do not carry over.
            browser.Get(Painel + view);
            browser.Post(filtros, "btnPesquisar");
            return Totais(browser);
        }

        /// <summary>The options (value and text) of a select.</summary>
        private static string Opcoes(Browser browser, string id)
        {
            // The select is found by a name ending in "$" + id, ASP.NET's separator for nested
            // names, and Singleline lets .*? span the option lines. If no select matches, the
            // group is empty and the result is "".
            Match select = Regex.Match(browser.Html, "<select[^>]*name=\"[^\"]*\\$" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            // Each option becomes value=text with entities decoded, joined by ";" in page order;
            // for example "00303=00303 - ..." for one product.
            return string.Join(";", Regex.Matches(select.Groups[1].Value, "value=\"([^\"]*)\"[^>]*>([^<]*)<").Cast<Match>()
                .Select(m => m.Groups[1].Value + "=" + WebUtility.HtmlDecode(m.Groups[2].Value)));
        }

        private static Browser Editar(Site site, string gerente)
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Config);
            // Searching by name first puts the wanted manager in the grid before its edit link is
            // posted.
            browser.Post(new Dictionary<string, string> { { "txtlocalizar", gerente } }, "btnPesquisar");
            browser.Post(target: "lnkEditar");
            // The manager's name in a span confirms the edit form opened for the right manager
            // before the caller goes on.
            Assert.Contains(">" + gerente + "</span>", browser.Html);
            return browser;
        }

        [Theory]
        [InlineData("admvendas", "NF9003")]
        [InlineData("cliente", "DOCETAXEL 80MG")]
        [InlineData("estado", "Tocantins")]
        [InlineData("representante", "2.499,99")]
        public void EachViewShowsThisMonthsReturnsAndSalesWithTotalsAndHasItsMenuRow(string view, string linha)
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Painel + view);

            // Each view must link to itself from the menu.
            Assert.Contains("href=\"" + Painel + view + "\"", browser.Html);
            Assert.Contains(linha, browser.Html);
            // All four views group the same lines, so with no filters they share one set of
            // totals.
            Assert.Equal("-250,20 2.750,49 2.500,29", Totais(browser));
            Assert.DoesNotContain("Código da Curva", browser.Html);
            // NF9006 lies outside the default period; the March 2021 search below brings it in.
            Assert.DoesNotContain("NF9006", browser.Html);
        }

        [Fact]
        public void TextFiltersFollowTheirSearchType()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            // F pairs alternate arguments into name and value, e.g. F("a", "1", "b", "2") gives
            // {a: 1, b: 2}; an odd final argument is dropped.
            Dictionary<string, string> F(params string[] campos) => Enumerable.Range(0, campos.Length / 2).ToDictionary(i => campos[2 * i], i => campos[2 * i + 1]);

            // The search type changes what the same text finds. "Hospital" finds sales with the
            // default type but nothing with type 2 or 3. "Lucas" finds nothing with type 1 but
            // 999,99 of sales with type 2.
            Assert.Equal("-150,00 2.499,99 2.349,99", Filtrar(browser, "admvendas", F("txtNomeCliente", "Hospital")));
            Assert.Equal("-100,20 250,50 150,30", Filtrar(browser, "admvendas", F("txtNomeCliente", "Clínica", "TipoPesquisaNomeCliente", "1")));
            Assert.Equal("0,00 0,00 0,00", Filtrar(browser, "admvendas", F("txtNomeCliente", "Lucas", "TipoPesquisaNomeCliente", "1")));
            Assert.Equal("0,00 999,99 999,99", Filtrar(browser, "admvendas", F("txtNomeCliente", "Lucas", "TipoPesquisaNomeCliente", "2")));
            Assert.Equal("0,00 0,00 0,00", Filtrar(browser, "admvendas", F("txtNomeCliente", "Hospital", "TipoPesquisaNomeCliente", "2")));
            Assert.Equal("0,00 0,00 0,00", Filtrar(browser, "admvendas", F("txtNomeCliente", "Hospital", "TipoPesquisaNomeCliente", "3")));
            Assert.Equal("0,00 999,99 999,99", Filtrar(browser, "cliente", F("txtCodigoCliente", "903")));
            Assert.Equal("-100,20 250,50 150,30", Filtrar(browser, "estado", F("txtNomeProduto", "CIS", "TipoPesquisaNomeProduto", "1")));
            // A product code with type 3 narrows the representative view to 1.500,00 of sales and
            // 150,00 of returns.
            Assert.Equal("-150,00 1.500,00 1.350,00", Filtrar(browser, "representante", F("txtCodigoProduto", "00101", "TipoPesquisaCodigoProduto", "3")));
            Assert.Equal("-100,20 250,50 150,30", Filtrar(browser, "admvendas", F("txtFornecedor", "Beta", "TipoPesquisaFornecedor", "2")));
            Assert.Equal("-150,00 2.499,99 2.349,99", Filtrar(browser, "admvendas", F("txtCodigoFornecedor", "F901", "TipoPesquisaCodigoFornecedor", "3")));
        }

        [Fact]
        public void ListFiltersNarrowToTheirValue()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");

            // The outlet list is posted with an outlet name as its value, while the others take
            // codes: group 902, representative 9R1, state TO.
            Assert.Equal("0,00 999,99 999,99", Filtrar(browser, "cliente", new Dictionary<string, string> { { "cboEstabelecimento", "Onco Filial Recife Ltda" } }));
            Assert.Equal("-100,20 250,50 150,30", Filtrar(browser, "estado", new Dictionary<string, string> { { "cboGrupoCliente", "902" } }));
            Assert.Equal("-150,00 2.499,99 2.349,99", Filtrar(browser, "admvendas", new Dictionary<string, string> { { "cboRepresentante", "9R1" } }));
            Assert.Equal("0,00 999,99 999,99", Filtrar(browser, "representante", new Dictionary<string, string> { { "cboEstado", "TO" } }));
        }

        [Fact]
        public void GroupedAmountsWithCentsAfterAWholeFirstRowKeepTheirCents()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            Filtrar(browser, "estado", new Dictionary<string, string> { { "txtFornecedor", "Alfa" } });
            // Cells are code, name, quantity and amount; the grouped amount must keep its cents.
            Assert.Contains("<td>TO</td><td>Tocantins</td><td>2,00</td><td>999,99</td>", browser.Html);
            Filtrar(browser, "cliente", new Dictionary<string, string> { { "txtFornecedor", "Alfa" } });
            Assert.Contains("<td>00303</td><td>DOCETAXEL 80MG</td><td>2,00</td><td>999,99</td>", browser.Html);
            // The lines of January 2020 have no representative and whole amounts: theirs is the first row.
            Filtrar(browser, "representante", new Dictionary<string, string> { { "txtDataInicio", "01/01/2020" } });
            // This first row has a whole amount, yet the next group's amount below must still show
            // its cents.
            Assert.Contains("<td>9R2</td><td>Ana Prado</td><td>5,00</td><td>250,50</td>", browser.Html);
            Assert.Contains("<td>9R1</td><td>Carlos Lima</td><td>16,00</td><td>3.199,99</td>", browser.Html);
        }

        [Fact]
        public void DatesBoundThePeriodAndAnInvalidOneAlerts()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");

            // Dates use dd/MM/yyyy; this range holds 700,00 of sales and brings in NF9006, which
            // the default period hides.
            Assert.Equal("0,00 700,00 700,00", Filtrar(browser, "admvendas", new Dictionary<string, string> { { "txtDataInicio", "01/03/2021" }, { "txtDataFim", "31/03/2021" } }));
            Assert.Contains("NF9006", browser.Html);
            // Single-digit day and month are accepted. With only a start, sales are the default
            // 2.750,49 plus that March's 700,00, giving 3.450,49.
            Assert.Equal("-250,20 3.450,49 3.200,29", Filtrar(browser, "admvendas", new Dictionary<string, string> { { "txtDataInicio", "1/1/2021" } }));
            // With only an end, only earlier lines count: -1.050,00 + 1.200,00 = 150,00.
            Assert.Equal("-1.050,00 1.200,00 150,00", Filtrar(browser, "admvendas", new Dictionary<string, string> { { "txtDataFim", "31/12/2020" } }));

            // A day that does not exist raises the alert and the search falls back to the default
            // period's totals.
            Assert.Equal("-250,20 2.750,49 2.500,29", Filtrar(browser, "admvendas", new Dictionary<string, string> { { "txtDataInicio", "31/02/2021" } }));
            Assert.Contains("As datas inicio e fim devem ser válidas", browser.Html);
            // The ISO yyyy-MM-dd form is refused as well.
            Filtrar(browser, "admvendas", new Dictionary<string, string> { { "txtDataFim", "2021-01-01" } });
            Assert.Contains("As datas inicio e fim devem ser válidas", browser.Html);
        }

        [Fact]
        public void EitherGridPages()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            Filtrar(browser, "cliente", new Dictionary<string, string> { { "txtCodigoCliente", "C9D" }, { "txtDataInicio", "01/01/2020" }, { "txtDataFim", "31/01/2020" } });
            // Cells beginning with the code count the rows; the first page of the returns grid
            // holds 100 rows.
            Assert.Equal(100, Regex.Matches(browser.Html, ">C9D").Count);
            // A "Page$2" postback to the grid turns its page; here the second page holds the last
            // 5 of 105 returns.
            browser.Post(target: "grdDevolucaoClienteProduto", argument: "Page$2");
            Assert.Equal(5, Regex.Matches(browser.Html, ">C9D").Count);

            Filtrar(browser, "cliente", new Dictionary<string, string> { { "txtCodigoCliente", "C9V" }, { "txtDataInicio", "01/01/2020" }, { "txtDataFim", "31/01/2020" } });
            Assert.Equal(100, Regex.Matches(browser.Html, ">C9V").Count);
            // The sales grid pages on its own: 100 rows then 20, for 120 in all.
            browser.Post(target: "grdVendasClienteProduto", argument: "Page$2");
            Assert.Equal(20, Regex.Matches(browser.Html, ">C9V").Count);
            // Totals cover the whole search, not just the page shown, and this code has no
            // returns.
            Assert.Equal("0,00 1.200,00 1.200,00", Totais(browser));
        }

        [Theory]
        [InlineData("admvendas", "<td>NotaFiscal</td>", "<td>NF9002</td>")]
        [InlineData("cliente", "<td>ClienteNome</td>", "<td>Clínica Boa Saúde</td>")]
        [InlineData("estado", "<td>EstadoNome</td>", "<td>Pernambuco</td>")]
        [InlineData("representante", "<td>RepresentanteNome</td>", "<td>Ana Prado</td>")]
        public void ExportWritesTheFilteredViewToNotasFiscaisXls(string view, string cabecalho, string linha)
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Painel + view);
            // The export takes the state filter from the posted form without a search first, and
            // the response is an HTML table saved as an .xls attachment.
            browser.Post(new Dictionary<string, string> { { "cboEstado", "PE" } }, "btnExportarXls");

            // ContentDisposition.FileName keeps the quotes sent in the header, hence the quoted
            // expectation.
            Assert.Equal("\"NotasFiscais.xls\"", browser.Response.Content.Headers.ContentDisposition.FileName);
            // Column headers are the data field names, not the grid's captions.
            Assert.Contains(cabecalho, browser.Html);
            Assert.Contains(linha, browser.Html);
            // This representative's name comes from lines of other states, so its absence shows
            // the state filter was applied.
            Assert.DoesNotContain("Carlos Lima", browser.Html);
        }

        [Fact]
        public void ManagersCurveAddsTheCurveColumnsExceptByRepresentative()
        {
            // u9g1 is a manager set to show the curve, which adds the curve columns in the
            // cliente, estado and admvendas views.
            Browser browser = new Browser(site).SignIn("u9g1", "x");
            browser.Get(Painel + "cliente");
            Assert.Contains("<th scope=\"col\">Código da Curva</th>", browser.Html);
            Assert.Contains("<td>B2</td>", browser.Html);
            browser.Post(button: "btnPesquisar");
            // The curve column survives a search postback as well as the first load.
            Assert.Contains("<td>B2</td>", browser.Html);
            // This manager's cliente search totals are below the all-lines totals of the admin
            // views.
            Assert.Equal("-100,20 250,50 150,30", Totais(browser));

            browser.Get(Painel + "estado");
            Assert.Contains("<td>B</td><td>B2</td>", browser.Html);
            browser.Get(Painel + "admvendas");
            Assert.Contains("<td>C</td><td>C1</td>", browser.Html);
            // admvendas shows the curve columns but the same totals as for admin.
            Assert.Equal("-250,20 2.750,49 2.500,29", Totais(browser));
            browser.Get(Painel + "representante");
            // The representative view never gets the curve column, even for this manager.
            Assert.DoesNotContain("Código da Curva", browser.Html);
        }

        [Fact]
        public void ManagersAreListedSearchedAndPaged()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Config);
            Assert.Contains("Gerente Curva", browser.Html);
            // The managers grid pages, leaving the later manager off the first page.
            Assert.DoesNotContain("Gerente Zona 16", browser.Html);

            browser.Post(target: "grdGerentes", argument: "Page$2");
            Assert.Contains("Gerente Zona 16", browser.Html);
            Assert.DoesNotContain("Gerente Curva", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "Varejo" } }, "btnPesquisar");
            // Searching for "Varejo" leaves a single row whose cell begins with "Gerente ".
            Assert.Equal(1, Regex.Matches(browser.Html, ">Gerente ").Count);
        }

        [Fact]
        public void ProductManagerSavedIsReloadedAndDrivesTheirDashboard()
        {
            Browser browser = Editar(site, "Gerente Produtos");
            // The product manager's saved list is loaded into the selected list when the form
            // opens.
            Assert.Equal("00101=00101 - PACLITAXEL 100MG", Opcoes(browser, "listProdutosSelecionados"));

            // The product search narrows the available list to matching products.
            browser.Post(new Dictionary<string, string> { { "TxtPesquisaProduto", "DOCE" } }, "btnPesquisarProduto");
            Assert.Equal("00303=00303 - DOCETAXEL 80MG", Opcoes(browser, "listProdutosExistente"));
            browser.Post(new Dictionary<string, string> { { "listProdutosExistente", "00303" } }, "btnIncluirProduto");
            browser.Post(new Dictionary<string, string> { { "listProdutosSelecionados", "00101" } }, "btnRemoverProduto");
            // Including 00303 and removing 00101 leaves just the new product selected.
            Assert.Equal("00303=00303 - DOCETAXEL 80MG", Opcoes(browser, "listProdutosSelecionados"));
            browser.Post(new Dictionary<string, string> { { "cboExibeCurva", "1" } }, "btnSalvar");

            Assert.Contains("Alteração efetuada com sucesso", browser.Html);
            // The expected string has the row's columns joined by "|": type 1 (products) with the
            // curve shown.
            Assert.Equal("1|1", site.Sql("SELECT gerenteTipo, gerenteExibeCurva FROM ksGerente WHERE gerenteId = 902"));
            // Only the selected product is stored, so the removed 00101 row is gone.
            Assert.Equal("00303", site.Sql("SELECT itemId FROM ksGerenteConfigProduto WHERE gerenteId = 902"));

            browser = Editar(site, "Gerente Produtos");
            Assert.Equal("00303=00303 - DOCETAXEL 80MG", Opcoes(browser, "listProdutosSelecionados"));
            // Reopening reloads both the products and the curve choice.
            Assert.Contains("<option selected=\"selected\" value=\"1\">Sim</option>", browser.Html);

            browser = new Browser(site).SignIn("u9g2", "x");
            browser.Get(Painel + "cliente");
            // This manager's dashboard is limited to the saved product: 999,99 of sales and no
            // returns, with the curve column shown.
            Assert.Equal("0,00 999,99 999,99", Totais(browser));
            Assert.Contains("<td>C1</td>", browser.Html);
        }

        [Fact]
        public void RegionalManagerSavesEveryGroupWithEveryCity()
        {
            Browser browser = Editar(site, "Gerente Regional");
            // Groups are included one at a time from the available list.
            browser.Post(new Dictionary<string, string> { { "ListGrupoClientesExistentes", "901" } }, "btnIncluirGrupo");
            browser.Post(new Dictionary<string, string> { { "ListGrupoClientesExistentes", "902" } }, "btnIncluirGrupo");
            // The selected list is ordered by group name, not by inclusion order, so 902 comes
            // before 901 here.
            Assert.Equal("902=Clínicas Privadas;901=Hospitais Públicos", Opcoes(browser, "ListGrupoClientesSelecionados"));

            // Posting with a target acts as the combo's automatic postback; display type 1 shows
            // the state and city lists.
            browser.Post(new Dictionary<string, string> { { "cboTipoExibicao", "1" } }, target: "cboTipoExibicao");
            browser.Post(new Dictionary<string, string> { { "cboEstados", "TO" } }, target: "cboEstados");
            // City values are "state|city", so cities of different states stay distinct.
            Assert.Equal("TO|Araguaína=Araguaína;TO|Gurupi=Gurupi;TO|Palmas=Palmas", Opcoes(browser, "listCidadesDisponiveis"));
            browser.Post(new Dictionary<string, string> { { "listCidadesDisponiveis", "TO|Palmas" } }, "btnIncluirCidade");
            Assert.Equal("TO|Palmas=Palmas", Opcoes(browser, "ListCidadesSelecionadas"));
            // A state with selected cities is marked with " ****" in the state combo.
            Assert.Contains("TO=Tocantins ****", Opcoes(browser, "cboEstados"));
            browser.Post(button: "btnIncluirTodosCidade");
            browser.Post(new Dictionary<string, string> { { "ListCidadesSelecionadas", "TO|Gurupi" } }, "btnRemoverCidade");
            // After including all cities and removing Gurupi, Gurupi is back among the available
            // ones.
            Assert.Equal("TO|Gurupi=Gurupi", Opcoes(browser, "listCidadesDisponiveis"));

            browser.Post(button: "btnSalvar");
            // Saving stores every selected group with every selected city: 2 groups × 2 cities = 4
            // rows, with columns joined by "|" and rows by newlines.
            Assert.Equal("901|TO|Araguaína\n901|TO|Palmas\n902|TO|Araguaína\n902|TO|Palmas",
                site.Sql("SELECT clienteGrupoComercialId, ufId, cidade FROM ksGerenteConfigGeo WHERE gerenteId = 903 ORDER BY 1, 3"));

            browser = Editar(site, "Gerente Regional");
            Assert.Equal("902=Clínicas Privadas;901=Hospitais Públicos", Opcoes(browser, "ListGrupoClientesSelecionados"));
            browser.Post(new Dictionary<string, string> { { "cboTipoExibicao", "1" } }, target: "cboTipoExibicao");
            Assert.Contains("TO=Tocantins ****", Opcoes(browser, "cboEstados"));
            browser.Post(new Dictionary<string, string> { { "cboEstados", "TO" } }, target: "cboEstados");
            // The marked state and its saved cities come back when the form is reopened.
            Assert.Equal("TO|Araguaína=Araguaína;TO|Palmas=Palmas", Opcoes(browser, "ListCidadesSelecionadas"));
            browser.Post(button: "btnRemoverTodosCidade");
            Assert.Equal("", Opcoes(browser, "ListCidadesSelecionadas"));
            // Removing every city clears the state's mark.
            Assert.EndsWith("TO=Tocantins", Opcoes(browser, "cboEstados"));
            browser.Post(button: "btnCancelar");
            // Cancelling closes the edit form, so those removals are never saved.
            Assert.DoesNotContain("btnSalvar", browser.Html);

            browser = new Browser(site).SignIn("u9g3", "x");
            browser.Get(Painel + "estado");
            // The regional manager's dashboard follows the saved groups and cities, which the
            // cancelled edit left in place.
            Assert.Equal("0,00 999,99 999,99", Totais(browser));
        }

        [Fact]
        public void RetailManagerSavesOutletsAndSeesOnlyThem()
        {
            Browser browser = Editar(site, "Gerente Varejo");
            // Switching the manager type to 2 by automatic postback shows the outlet lists,
            // ordered by outlet id.
            browser.Post(new Dictionary<string, string> { { "cboTipoGerente", "2" } }, target: "cboTipoGerente");
            Assert.StartsWith("1=Onco Matriz Ltda;4=Onco Filial São Paulo Ltda;7=Onco Filial Recife Ltda", Opcoes(browser, "listEstabelecimentosExistentes"));
            browser.Post(new Dictionary<string, string> { { "listEstabelecimentosExistentes", "7" } }, "btnIncluirEstabelecimento");
            browser.Post(new Dictionary<string, string> { { "listEstabelecimentosExistentes", "1" } }, "btnIncluirEstabelecimento");
            // The selected outlets are ordered by id, although 7 was included before 1.
            Assert.Equal("1=Onco Matriz Ltda;7=Onco Filial Recife Ltda", Opcoes(browser, "ListEstabelecimentosSelecionados"));
            browser.Post(new Dictionary<string, string> { { "ListEstabelecimentosSelecionados", "7" } }, "btnRemoverEstabelecimento");
            browser.Post(new Dictionary<string, string> { { "txtBuscaEstabelecimento", "Paulo" } }, "btnPesquisarEstabelecimento");
            // The outlet search narrows the available list by name.
            Assert.Equal("4=Onco Filial São Paulo Ltda", Opcoes(browser, "listEstabelecimentosExistentes"));
            browser.Post(new Dictionary<string, string> { { "listEstabelecimentosExistentes", "4" } }, "btnIncluirEstabelecimento");
            browser.Post(button: "btnSalvar");
            // Only outlets 1 and 4 are stored, as 7 was removed before saving.
            Assert.Equal("1\n4", site.Sql("SELECT estabelecimentoId FROM ksGerenteConfigVarejo WHERE gerenteId = 904 ORDER BY 1"));

            browser = Editar(site, "Gerente Varejo");
            Assert.Equal("1=Onco Matriz Ltda;4=Onco Filial São Paulo Ltda", Opcoes(browser, "ListEstabelecimentosSelecionados"));
            // The close image leaves the edit form without saving.
            browser.Post(target: "imbGridClose");
            Assert.DoesNotContain("btnSalvar", browser.Html);

            browser = new Browser(site).SignIn("u9g4", "x");
            browser.Get(Painel + "representante");
            // This manager sees the full returns but only 1.750,50 of sales, which is 999,99 less
            // than 2.750,49: outlet 7 alone gives 999,99 of sales in the list-filter test.
            Assert.Equal("-250,20 1.750,50 1.500,30", Totais(browser));
        }
    }
}
