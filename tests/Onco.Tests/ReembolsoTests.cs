/*
 * Drives two reimbursement pages of the running site through a signed-in Browser and checks both
 * the returned HTML and the rows sqlite3 reads back from the shared database. Every test starts
 * from Abrir, which signs in as admin and opens either the rule list or the market-rule page.
 * Later steps post field values built by Campos and read results with Valor and Linhas. The rule
 * tests cover listing, paging, filters, creating, viewing and editing rules, the postback that
 * keeps only one of the value boxes above zero, and errors raised by a database trigger. The
 * market tests cover paging linked establishments and saving a market rule with establishments
 * moved between two list boxes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    [Collection("site")]
    public class ReembolsoTests
    {
        /// <summary>
        /// Regras holds the rule list and its editor; Mercados holds the market rules and their
        /// linked establishments.
        /// </summary>
        private const string Regras = "/AppPaginas/Cadastros/esp_reembolsoregra.aspx";
        private const string Mercados = "/AppPaginas/Cadastros/CadReembRegraMercEstabelecimento.aspx";
        private readonly Site site;

        public ReembolsoTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Each call makes a new Browser, so no test reuses another's Browser; the tests share only
        /// the database of the one Site fixture.
        /// </summary>
        private Browser Abrir(string pagina)
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(pagina);
            return browser;
        }

        /// <summary>
        /// Finds the first input whose name ends in '$' plus id, which matches the
        /// container-prefixed name ASP.NET renders, and returns its value attribute; for
        /// txtPercReemb it reads 5,00 from value="5,00". A failed Match yields empty groups, so an
        /// absent input or value gives an empty string.
        /// </summary>
        private static string Valor(Browser browser, string id)
        {
            string input = Regex.Match(browser.Html, "<input[^>]*name=\"[^\"]*\\$" + id + "\"[^>]*>").Value;
            return Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>
        /// Asserts that each space-separated id appears as a whole table cell and that each id in
        /// ausentes does not; "601 610" checks &lt;td&gt;601&lt;/td&gt; and
        /// &lt;td&gt;610&lt;/td&gt;. Empty entries are dropped for ausentes, so an empty ausentes
        /// checks nothing.
        /// </summary>
        private static void Linhas(Browser browser, string presentes, string ausentes)
        {
            foreach (string id in presentes.Split(' '))
                Assert.Contains("<td>" + id + "</td>", browser.Html);
            foreach (string id in ausentes.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                Assert.DoesNotContain("<td>" + id + "</td>", browser.Html);
        }

        /// <summary>
        /// Turns alternating name and value arguments into a dictionary: ("drpTipoRegra", "1",
        /// "txtCliente", "Ana") gives drpTipoRegra=1 and txtCliente=Ana. A repeated name keeps its
        /// last value, and an odd count throws IndexOutOfRangeException on the last name.
        /// </summary>
        private static Dictionary<string, string> Campos(params string[] pares)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            for (int i = 0; i < pares.Length; i += 2)
                campos[pares[i]] = pares[i + 1];
            return campos;
        }

        [Fact]
        public void RulesAreListedAndPaged()
        {
            Browser browser = Abrir(Regras);
            // The first page ends at 610 and 611 starts the second. The long cell string pins the
            // formats: money as R$ with comma decimals, percent with two decimals and no symbol,
            // dates as dd/MM/yyyy.
            Linhas(browser, "601 610", "611 612");
            Assert.Contains("<td>Ana Lima</td><td>00101</td><td>R$ 100,00</td><td>R$ 0,00</td><td>0,00</td><td>01/01/2026</td><td>31/12/2026</td><td>690</td>", browser.Html);

            // Paging is a postback with the grid as event target and Page$2 as argument, the pair
            // a GridView pager link submits; afterwards the rows of the two pages swap.
            browser.Post(target: "grdReemb", argument: "Page$2");
            Linhas(browser, "611 612", "601 610");
        }

        [Fact]
        public void TypeFilterMatchesClientOrDoctorNamePrefixAndTypeTwoTakesAll()
        {
            Browser browser = Abrir(Regras);
            // Changing the type dropdown posts it as the event target; among 601 to 605, type 1
            // shows only 601 and 602.
            browser.Post(Campos("drpTipoRegra", "1"), target: "drpTipoRegra");
            Linhas(browser, "601 602", "603 604 605");
            // With type 1 kept, txtCliente=Ana and the filter button leave 601 and drop 602 and
            // 605, so the name filter narrows within the type.
            browser.Post(Campos("drpTipoRegra", "1", "txtCliente", "Ana"), "btnfiltrar");
            Linhas(browser, "601", "602 605");

            browser.Post(Campos("drpTipoRegra", "3"), target: "drpTipoRegra");
            Linhas(browser, "603 605", "601 602 604");
            // Type 3 filters on txtMedico instead: Ana keeps 605 and drops 603.
            browser.Post(Campos("drpTipoRegra", "3", "txtMedico", "Ana"), "btnfiltrar");
            Linhas(browser, "605", "601 603");

            browser.Post(Campos("drpTipoRegra", "2"), target: "drpTipoRegra");
            Linhas(browser, "604 606 612", "601 603 605");
        }

        [Fact]
        public void EstablishmentAndProductFilterAndTodasTakesAllEstablishments()
        {
            Browser browser = Abrir(Regras);
            // Establishment 4 keeps 602 and 603.
            browser.Post(Campos("drpEstab", "4"), "btnfiltrar");
            Linhas(browser, "602 603", "601 604 605");

            // Establishment 0 brings back rules from each of the establishments checked; ausentes
            // is empty, so nothing is excluded.
            browser.Post(Campos("drpEstab", "0"), "btnfiltrar");
            Linhas(browser, "601 602 604 605", "");

            // An empty establishment together with product 00202 filters on the product alone,
            // which leaves 603 and 605.
            browser.Post(Campos("drpEstab", "", "drpProd", "00202"), "btnfiltrar");
            Linhas(browser, "603 605", "601 602 604");
        }

        [Fact]
        public void NewRuleIsSavedAndListed()
        {
            Browser browser = Abrir(Regras);
            // A new form has the value box at 0,00 and an empty hidden rule id, unlike the view
            // form below, where the id holds the rule's idRole.
            browser.Post(button: "btnNovo");
            Assert.Equal("0,00", Valor(browser, "txtVlProdVend"));
            Assert.Equal("", Valor(browser, "hfReembolsoRegraID"));

            // Values use comma decimals and dd/MM/yyyy dates: 10,5 must reach the database as 10.5
            // and 01/03/2026 as 2026-03-01 00:00:00, as the next assertion checks.
            browser.Post(Campos("drpEstabSecreto", "0", "drpTipoSecreto", "2", "drpMercRegraSecreto", "692", "drpProdSecreto", "00101",
                "txtVlProdVend", "0,00", "txtVlReemb", "30,00", "txtPercReemb", "10,5", "txtDataVigIniRole", "01/03/2026", "txtDataVigFimRole", "31/12/2026"), "btnSave");
            // sqlite3 joins the columns with '|'. The row is found by product and market because
            // the new idRole is not known beforehand.
            Assert.Equal("0|2|0|30|10.5|2026-03-01 00:00:00|2026-12-31 00:00:00", site.Sql(
                "SELECT cod_estabel, idTipoRole, vlProdVend, vlReemb, percReemb, dataVigIniRole, dataVigFimRole FROM ksReembolsoRegra WHERE itemId = '00101' AND mercadoRegraID = 692"));

            browser.Post(Campos("drpTipoRegra", "2", "drpProd", "00101"), target: "drpTipoRegra");
            // Filtering on type 2 and product 00101 brings the new row into view. Its cells start
            // with establishment 0 and type 2, the empty description renders as &nbsp; and the
            // percent shows as 10,50.
            Assert.Contains("<td>0</td><td>2</td><td>&nbsp;</td><td>00101</td><td>R$ 0,00</td><td>R$ 30,00</td><td>10,50</td><td>01/03/2026</td><td>31/12/2026</td><td>692</td>", browser.Html);
        }

        [Fact]
        public void ViewShowsTheRuleInReaisAndSaveModifiesIt()
        {
            Browser browser = Abrir(Regras);
            // The link's markup is HTML-encoded, so its quotes appear as &#39;. The regex takes
            // the postback target from the Visualizar link in the row whose next cell is 603.
            string visualizar = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Visualizar</a>\\s*</td><td>603</td>").Groups[1].Value;
            browser.Post(target: visualizar);
            // The view form shows money with the R$ prefix, while the new form showed a bare 0,00.
            Assert.Equal("R$ 150,00", Valor(browser, "txtVlProdVend"));
            Assert.Equal("5,00", Valor(browser, "txtPercReemb"));
            Assert.Equal("01/02/2026", Valor(browser, "txtDataVigIniRole"));
            Assert.Equal("603", Valor(browser, "hfReembolsoRegraID"));
            // Rule 603's market, 691, comes back selected in the market dropdown.
            Assert.Contains("<option selected=\"selected\" value=\"691\">Mercado Grande</option>", browser.Html);

            Dictionary<string, string> campos = Campos("txtCliMedDesc", "Carlos Mendes", "txtVlProdVend", "R$ 160,00", "txtVlReemb", "R$ 0,00",
                "txtPercReemb", "5,00", "txtDataVigIniRole", "01/02/2026", "txtDataVigFimRole", "31/07/2026");
            // Posting the value box as the event target runs its change handler; a positive R$
            // 160,00 resets the percent to 0,00.
            browser.Post(campos, target: "txtVlProdVend");
            Assert.Equal("0,00", Valor(browser, "txtPercReemb"));

            campos["txtPercReemb"] = "0,00";
            // Establishment, type, product and market are not listed in campos, yet the saved row
            // 4|3|00202|...|691 keeps the viewed rule's values; the grid then shows row 603
            // updated.
            browser.Post(campos, "btnSave");
            Assert.Equal("4|3|00202|160|0|0|2026-07-31 00:00:00|691", site.Sql(
                "SELECT cod_estabel, idTipoRole, itemId, vlProdVend, vlReemb, percReemb, dataVigFimRole, mercadoRegraID FROM ksReembolsoRegra WHERE idRole = 603"));
            Assert.Contains("<td>603</td><td>4</td><td>3</td><td>Carlos Mendes</td><td>00202</td><td>R$ 160,00</td><td>R$ 0,00</td><td>0,00</td>", browser.Html);
        }

        [Fact]
        public void APositiveValueZeroesTheOtherBox()
        {
            Browser browser = Abrir(Regras);
            browser.Post(button: "btnNovo");
            // A zero value leaves the percent untouched and 10,00 zeroes it. A positive txtVlReemb
            // zeroes the value box in turn, so a change clears the other box only when it is above
            // zero.
            browser.Post(Campos("txtVlProdVend", "0", "txtPercReemb", "5,00"), target: "txtVlProdVend");
            Assert.Equal("5,00", Valor(browser, "txtPercReemb"));

            browser.Post(Campos("txtVlProdVend", "10,00", "txtPercReemb", "5,00"), target: "txtVlProdVend");
            Assert.Equal("0,00", Valor(browser, "txtPercReemb"));

            browser.Post(Campos("txtVlProdVend", "10,00", "txtVlReemb", "3,00", "txtPercReemb", "0,00"), target: "txtVlReemb");
            Assert.Equal("0,00", Valor(browser, "txtVlProdVend"));
        }

        [Fact]
        public void ValueBoxRunsItsPostbackKeyAndTheCurrencyMaskAfterAPartialPostback()
        {
            Browser browser = Abrir(Regras);
            // The ctl00$smMaster field carries the ScriptManager's panel|trigger pair. That makes
            // this an asynchronous postback, answered in the pipe-delimited partial-rendering
            // format instead of a full page.
            string resposta = browser.Post(Campos("ctl00$smMaster", "ctl00$ContentPlaceHolder1$body|" + browser.Name("btnNovo")), "btnNovo");
            string caixa = Regex.Match(resposta, "<input[^>]*\\$txtVlProdVend\"[^>]*>").Value;
            // The box must carry exactly one onkeypress that combines ASP.NET's
            // WebForm_TextBoxKeyHandler with the currency mask. The response must also register
            // that handler as a script block, so it exists after the partial update.
            Assert.Single(Regex.Matches(caixa, "onkeypress="));
            Assert.Contains("onkeypress=\"if (WebForm_TextBoxKeyHandler(event) == false) return false;javascript:return CurrencyMask(this, event);\"", caixa);
            Assert.Contains("|scriptBlock|ScriptContentNoTags|function WebForm_TextBoxKeyHandler(event)", resposta);
        }

        /// <summary>
        /// Gives every field of a new rule for establishment 4, market 690 and product 00303, with
        /// percent 1,00 and validity through 2026. Callers choose the type, the description and the
        /// value; an empty value reaches the validation message.
        /// </summary>
        private static Dictionary<string, string> NovaRegra(string tipo, string descricao, string valor)
        {
            return Campos("drpEstabSecreto", "4", "drpTipoSecreto", tipo, "drpMercRegraSecreto", "690", "drpProdSecreto", "00303", "txtCliMedDesc", descricao,
                "txtVlProdVend", valor, "txtVlReemb", "0,00", "txtPercReemb", "1,00", "txtDataVigIniRole", "01/01/2026", "txtDataVigFimRole", "31/12/2026");
        }

        /// <summary>
        /// Posts the target of the Visualizar link in the row for idRole, using the same pattern as
        /// the view test; when no row matches, the target is an empty string.
        /// </summary>
        private static void Visualizar(Browser browser, string idRole)
        {
            browser.Post(target: Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Visualizar</a>\\s*</td><td>" + idRole + "</td>").Groups[1].Value);
        }

        [Fact]
        public void NewRuleOfAClientShowsTheDescriptionAndViewAfterNewShowsItToo()
        {
            Browser browser = Abrir(Regras);
            browser.Post(button: "btnNovo");
            // Type 1 is chosen with its own postback first; the save then posts type 1 again with
            // the description, and the saved row is read back by that description.
            browser.Post(Campos("drpTipoSecreto", "1"), target: "drpTipoSecreto");
            browser.Post(NovaRegra("1", "Hospital Sol", "0,00"), "btnSave");
            Assert.Equal("4|1|00303", site.Sql("SELECT cod_estabel, idTipoRole, itemId FROM ksReembolsoRegra WHERE cliMedDesc = 'Hospital Sol'"));

            // Closing the panel, opening New, closing again and then viewing rule 601 checks that
            // the view fills in the description Ana Lima after a New form was last shown.
            browser.ClickImage("imgFechaPanel");
            browser.Post(button: "btnNovo");
            browser.ClickImage("imgFechaPanel");
            Visualizar(browser, "601");
            Assert.Equal("Ana Lima", Valor(browser, "txtCliMedDesc"));
        }

        [Fact]
        public void NewRuleTheDatabaseRefusesIsReported()
        {
            Browser browser = Abrir(Regras);
            browser.Post(button: "btnNovo");
            // The trigger set by Recusando aborts the insert, and the page must show its error
            // text.
            site.Recusando("INSERT", "ksReembolsoRegra", () => browser.Post(NovaRegra("2", "", "0,00"), "btnSave"));
            Assert.Contains("Erro ao incluir a regra", browser.Html);
        }

        [Fact]
        public void ChangeToAViewedRuleTheDatabaseRefusesIsReported()
        {
            Browser browser = Abrir(Regras);
            // Viewing 602 first makes the save an update, which the UPDATE trigger then refuses.
            Visualizar(browser, "602");
            site.Recusando("UPDATE", "ksReembolsoRegra", () => browser.Post(Campos("txtCliMedDesc", "Bruno Alves", "txtVlProdVend", "R$ 0,00", "txtVlReemb", "R$ 20,00",
                "txtPercReemb", "0,00", "txtDataVigIniRole", "01/01/2026", "txtDataVigFimRole", "30/06/2026"), "btnSave"));
            Assert.Contains("Erro ao alterar a regra", browser.Html);
        }

        [Fact]
        public void AnEmptiedValueBoxIsReportedInsteadOfEndingOnTheErrorPage()
        {
            Browser browser = Abrir(Regras);
            browser.Post(button: "btnNovo");
            // Emptying the value box in a postback leaves the percent at 5,00 rather than failing.
            browser.Post(Campos("txtVlProdVend", "", "txtPercReemb", "5,00"), target: "txtVlProdVend");
            Assert.Equal("5,00", Valor(browser, "txtPercReemb"));

            // Saving with an empty value gives the validation text instead of an error page.
            browser.Post(NovaRegra("2", "", ""), "btnSave");
            Assert.Contains("Informe valores e datas válidos.", browser.Html);
        }

        [Fact]
        public void PickingAMarketRuleShowsItsEstablishmentsPaged()
        {
            Browser browser = Abrir(Mercados);
            // The market filter lists the existing market rules by id and name.
            Assert.Contains("<option value=\"691\">Mercado Grande</option>", browser.Html);

            // Market 691's establishments span grid pages: 608 appears on page 1, and
            // establishment 1 appears only on page 2.
            browser.Post(Campos("drpMercadoRegraFiltro", "691"), target: "drpMercadoRegraFiltro");
            Assert.Contains("<td>608</td><td>Onco Loja 608</td>", browser.Html);
            Assert.DoesNotContain("Onco Matriz Ltda", browser.Html);

            browser.Post(target: "grdEstabelecimentosMercado", argument: "Page$2");
            Assert.Contains("<td>1</td><td>Onco Matriz Ltda</td>", browser.Html);
            Assert.DoesNotContain("Onco Loja 608", browser.Html);
        }

        [Fact]
        public void NewMarketRuleTakesTheEstablishmentsMovedRight()
        {
            Browser browser = Abrir(Mercados);
            // btnAddNew starts an empty market rule. Each btnIncluir post moves the establishment
            // selected in lbEsquerda to the right list, and btnAssociar saves the name with those
            // establishments.
            browser.Post(button: "btnAddNew");
            browser.Post(Campos("lbEsquerda", "4"), "btnIncluir");
            browser.Post(Campos("lbEsquerda", "7"), "btnIncluir");
            browser.Post(Campos("txtRegraMercado", "Mercado Leste"), "btnAssociar");

            string id = site.Sql("SELECT id FROM ksReembolsoRegraMercado WHERE nomeMercado = 'Mercado Leste'");
            // ORDER BY 1 returns the rows 4 and 7, one per line, which Sql gives back joined by a
            // newline.
            Assert.Equal("4\n7", site.Sql("SELECT estabelecimentoId FROM ksReembolsoRegraMercadoEstabelecimento WHERE mercadoRegraId = " + id + " ORDER BY 1"));
            Assert.Contains("<option value=\"" + id + "\">Mercado Leste</option>", browser.Html);

            browser.Post(Campos("drpMercadoRegraFiltro", id), target: "drpMercadoRegraFiltro");
            Assert.Contains("<td>4</td>", browser.Html);
            Assert.Contains("<td>7</td>", browser.Html);
        }

        [Fact]
        public void EditRenamesTheMarketRuleAndReplacesItsLinks()
        {
            Browser browser = Abrir(Mercados);
            browser.Post(Campos("drpMercadoRegraFiltro", "690"), target: "drpMercadoRegraFiltro");
            // Edit loads 690's name and its linked establishments into the right list, with 4
            // first.
            browser.Post(Campos("drpMercadoRegraFiltro", "690"), "btnEdit");
            Assert.Equal("Mercado Sul", Valor(browser, "txtRegraMercado"));
            Assert.Matches("\\$lbDireita\"[^>]*>\\s*<option value=\"4\">", browser.Html);

            // Removing 4 and adding 7 replaces the links under the same id 690. Establishment 1,
            // already linked, stays; 4 goes and 7 is added.
            browser.Post(Campos("lbDireita", "4"), "btnRetirar");
            browser.Post(Campos("lbEsquerda", "7"), "btnIncluir");
            browser.Post(Campos("txtRegraMercado", "Mercado Sul Novo"), "btnAssociar");

            Assert.Equal("Mercado Sul Novo", site.Sql("SELECT nomeMercado FROM ksReembolsoRegraMercado WHERE id = 690"));
            Assert.Equal("1\n7", site.Sql("SELECT estabelecimentoId FROM ksReembolsoRegraMercadoEstabelecimento WHERE mercadoRegraId = 690 ORDER BY 1"));
            Assert.Contains("<option value=\"690\">Mercado Sul Novo</option>", browser.Html);
        }

        [Fact]
        public void EditAfterANewRuleWasClosedSavesOntoTheShownRule()
        {
            Browser browser = Abrir(Mercados);
            browser.Post(Campos("drpMercadoRegraFiltro", "692"), target: "drpMercadoRegraFiltro");
            // Starting a new rule and closing it with ImageButton1 must not leave the form in
            // insert mode. group_concat returns just 692, so the rename updated the shown rule and
            // added no row.
            browser.Post(Campos("drpMercadoRegraFiltro", "692"), "btnAddNew");
            browser.ClickImage("ImageButton1");
            browser.Post(Campos("drpMercadoRegraFiltro", "692"), "btnEdit");
            Assert.Equal("Mercado Norte", Valor(browser, "txtRegraMercado"));
            browser.Post(Campos("txtRegraMercado", "Mercado Norte Novo"), "btnAssociar");

            Assert.Equal("692", site.Sql("SELECT group_concat(id) FROM ksReembolsoRegraMercado WHERE nomeMercado = 'Mercado Norte Novo'"));
        }
    }
}
