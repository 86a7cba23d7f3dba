/*
 * Drives the city-per-state page and the carrier-per-establishment page over HTTP as a signed-in
 * admin, then checks the HTML they return and the table rows they leave. The static helpers read
 * values out of raw markup with regular expressions: the postback name of a row's view link, the
 * number of grid rows, the popup's display style, and a dropdown's options or selected value. Each
 * test follows the page's postback order, where Get loads the page and each later Post replays a
 * search, page change, popup opening, dropdown change or save on top of the previous response.
 * Saved records are read back through the shared Site's Sql.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>esp_ufcapital (cities per state) and esp_ufcapitaltransportadora (carriers per establishment and state).</summary>
    [Collection("site")]
    public class UfCapitalTests
    {
        private const string Capitais = "/AppPaginas/Cadastros/esp_ufcapital.aspx";
        private const string Transportadoras = "/AppPaginas/Cadastros/esp_ufcapitaltransportadora.aspx";
        /// <summary>
        /// Shared fixture. Its Sql returns columns joined by "|" and rows joined by "\n", so two
        /// rows of state and city come back as "PB|Campina Grande\nPB|Patos".
        /// </summary>
        private readonly Site site;

        public UfCapitalTests(Site site)
        {
            this.site = site;
        }

        /// <summary>The postback name of the "Visualizar" link in the grid row whose cells contain the text.</summary>
        private static string Visualizar(string html, string cells)
        {
            // Splitting on the literal "<tr>" makes each piece begin at one grid row. First takes
            // the earliest row containing the cell text and throws when none does, which fails the
            // test.
            string row = html.Split(new[] { "<tr>" }, System.StringSplitOptions.None).First(r => r.Contains(cells));
            // The postback call is HTML-encoded, so its quotes appear as &#39;. The group captures
            // the whole control name up to lnkVisualizar, and the result is empty when the row has
            // no such link.
            return Regex.Match(row, "__doPostBack\\(&#39;([^&]*lnkVisualizar)&#39;").Groups[1].Value;
        }

        private static int Rows(string html)
        {
            // Each grid row carries one view link, so counting its encoded name counts rows. A
            // full first page gives 10.
            return Regex.Matches(html, "lnkVisualizar&#39;").Count;
        }

        private static string Popup(string html)
        {
            // Only matches when the id ending in panelInsert, class="popup" and the style
            // attribute come in that order. Returns the display value, such as "block" or "none",
            // or an empty string when the markup differs.
            return Regex.Match(html, "id=\"[^\"]*panelInsert\" class=\"popup\" style=\"display:(\\w+)").Groups[1].Value;
        }

        private static string Selected(string html, string combo)
        {
            // The name must end in "$" plus the combo name, so the naming-container prefix is
            // skipped. The lazy match in Singleline mode stops at the first </select>, which keeps
            // the match to that one list.
            string select = Regex.Match(html, "<select name=\"[^\"]*\\$" + combo + "\".*?</select>", RegexOptions.Singleline).Value;
            // Expects selected="selected" before value. It yields an empty string both when the
            // chosen option's value is empty and when nothing is selected.
            return Regex.Match(select, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        private static List<string> Options(string html, string combo)
        {
            string select = Regex.Match(html, "<select name=\"[^\"]*\\$" + combo + "\".*?</select>", RegexOptions.Singleline).Value;
            // Returns every option value in document order, so tests can compare the exact list
            // the server filled.
            return Regex.Matches(select, "value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void CapitalsListFilterAndPage()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            string html = browser.Get(Capitais);
            // Page one holds 10 rows: it shows AC's Rio Branco, while SP's Campinas only appears
            // after paging.
            Assert.Equal(10, Rows(html));
            Assert.Contains("<td>AC</td><td>Rio Branco</td>", html);
            Assert.DoesNotContain("<td>SP</td><td>Campinas</td>", html);

            // Posts the grid as the event target with "Page$2" as its argument, the same command a
            // pager link sends.
            html = browser.Post(target: "grdUfCapital", argument: "Page$2");
            Assert.Contains("<td>SP</td><td>Campinas</td>", html);
            Assert.DoesNotContain("Rio Branco", html);

            // The lower-case "sp" still finds the two SP rows, so the filter is not case-sensitive
            // here.
            html = browser.Post(new Dictionary<string, string> { { "txtlocalizar", "sp" } }, "btnPesquisar");
            Assert.Equal(2, Rows(html));
            Assert.Contains("<td>SP</td><td>Campinas</td>", html);
            // The ã is rendered as the entity &#227;, so the expected cell text uses it.
            Assert.Contains("<td>SP</td><td>S&#227;o Paulo</td>", html);

            // An empty filter brings back the unfiltered first page.
            html = browser.Post(new Dictionary<string, string> { { "txtlocalizar", "" } }, "btnPesquisar");
            Assert.Equal(10, Rows(html));
        }

        [Fact]
        public void CapitalViewOpensThePopupWithCountryStateAndCity()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            string html = browser.Get(Capitais);
            // On first load the popup is rendered hidden.
            Assert.Equal("none", Popup(html));

            // Posting the AM row's view link reopens the page with the popup shown and its fields
            // filled from that record.
            html = browser.Post(target: Visualizar(html, "<td>AM</td>"));
            Assert.Equal("block", Popup(html));
            Assert.Equal("001", Selected(html, "ddlPais"));
            Assert.Equal("AM", Selected(html, "ddlUF"));
            // The alternation accepts the name and value attributes in either order.
            Assert.Matches("name=\"[^\"]*txtCidade\"[^>]*value=\"Manaus\"|value=\"Manaus\"[^>]*name=\"[^\"]*txtCidade\"", html);
        }

        [Fact]
        public void PopupOpensForItsOwnPostbackOnlyAndAPartialOneShowsItByScript()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Capitais);
            // Pressing "Novo" renders the popup open.
            Assert.Equal("block", Popup(browser.Post(button: "btnNovo")));
            // Closed by "Fechar" on the client, the popup isn't opened again by the next search.
            Assert.Equal("none", Popup(browser.Post(button: "btnPesquisar")));

            // A partial postback (the ScriptManager's field names the panel and the button) doesn't render the popup.
            string resposta = browser.Post(new Dictionary<string, string> { { "ctl00$smMaster", "ctl00$ContentPlaceHolder1$body|" + browser.Name("btnNovo") } }, "btnNovo");
            // A partial response is a "|"-delimited delta. Instead of re-rendering the panel, it
            // carries a startup script that sets the panel's display to block.
            Assert.Contains("|scriptStartupBlock|ScriptContentNoTags|document.getElementById('ctl00_ContentPlaceHolder1_panelInsert').style.display='block';|", resposta);
        }

        [Fact]
        public void CapitalSavedNewOrEditedIsListed()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Capitais);
            browser.Post(button: "btnNovo");
            browser.Post(new Dictionary<string, string> { { "ddlUF", "PE" }, { "txtCidade", "Olinda" } }, "btnSave");
            Assert.Contains("<td>PE</td><td>Olinda</td>", browser.Post(new Dictionary<string, string> { { "txtlocalizar", "PE" } }, "btnPesquisar"));
            Assert.Equal("001|PE", site.Sql("SELECT paisId, ufId FROM ksUFCapital WHERE ufCapital = 'Olinda'"));

            // Html is the last response, the PE search result, so it still has Olinda's row to
            // view.
            browser.Post(target: Visualizar(browser.Html, "<td>Olinda</td>"));
            browser.Post(new Dictionary<string, string> { { "ddlUF", "PB" }, { "txtCidade", "Campina Grande" } }, "btnSave");
            string html = browser.Post(new Dictionary<string, string> { { "txtlocalizar", "PB" } }, "btnPesquisar");
            Assert.Contains("<td>PB</td><td>Campina Grande</td>", html);
            // Saving after viewing updates that record. Olinda is renamed to Campina Grande in PB,
            // not added alongside it.
            Assert.Equal("0", site.Sql("SELECT count(*) FROM ksUFCapital WHERE ufCapital = 'Olinda'"));

            // "Novo" after viewing a row starts a new record instead of overwriting the viewed one.
            browser.Post(target: Visualizar(html, "<td>Campina Grande</td>"));
            browser.Post(button: "btnNovo");
            // Only the city is posted, so the state stays PB from the viewed record. Because
            // "Novo" cleared the edited record, this leaves both Campina Grande and Patos under
            // PB.
            browser.Post(new Dictionary<string, string> { { "txtCidade", "Patos" } }, "btnSave");
            Assert.Equal("PB|Campina Grande\nPB|Patos", site.Sql("SELECT ufId, ufCapital FROM ksUFCapital WHERE ufId = 'PB' ORDER BY ufCapital"));
        }

        [Fact]
        public void CarriersListFilterAndPage()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            string html = browser.Get(Transportadoras);
            Assert.Equal(10, Rows(html));
            Assert.Contains("<td>4</td><td>SP</td><td>T2</td><td>T3</td><td>T1</td><td>&nbsp;</td>", html);
            Assert.DoesNotContain("<td>7</td><td>PE</td>", html);

            html = browser.Post(target: "grdUfCapitalTransp", argument: "Page$2");
            Assert.Contains("<td>7</td><td>PE</td><td>T3</td><td>T1</td><td>T2</td>", html);

            // Searching a city name narrows the grid to the single row of establishment 1 in BA.
            html = browser.Post(new Dictionary<string, string> { { "txtlocalizar", "Salvador" } }, "btnPesquisar");
            Assert.Equal(1, Rows(html));
            Assert.Contains("<td>1</td><td>BA</td>", html);
        }

        [Fact]
        public void CarrierViewReloadsTheStatesCitiesAndSelectsTheSavedOnes()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            // Views the 4/SP row straight from the freshly loaded list.
            string html = browser.Post(target: Visualizar(browser.Get(Transportadoras), "<td>4</td><td>SP</td>"));

            Assert.Equal("block", Popup(html));
            Assert.Equal("4", Selected(html, "ddlEstab"));
            Assert.Equal("SP", Selected(html, "ddlUF"));
            // The city list is rebuilt for SP with exactly 413 and 412 in that order, and the
            // saved 412 is selected.
            Assert.Equal(new[] { "413", "412" }, Options(html, "ddlCidade"));
            Assert.Equal("412", Selected(html, "ddlCidade"));
            Assert.Equal("T2", Selected(html, "ddlCapital"));
            Assert.Equal("T1", Selected(html, "ddlInterior"));
            Assert.Equal("T3", Selected(html, "ddlRedespachoCapital"));
            // An empty value means no interior redispatch carrier is stored for this row.
            Assert.Equal("", Selected(html, "ddlRedespachoInterior"));
        }

        [Fact]
        public void CarrierPopupOpensReloadsCitiesWithTheStateAndCloses()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Transportadoras);
            string html = browser.Post(button: "btnNovo");
            Assert.Equal("block", Popup(html));
            // With the popup's default state, the city list holds only 401.
            Assert.Equal(new[] { "401" }, Options(html, "ddlCidade"));

            // Posting the state dropdown as the event target mimics its auto-postback. The cities
            // are reloaded for SP and the popup stays open.
            html = browser.Post(new Dictionary<string, string> { { "ddlUF", "SP" } }, target: "ddlUF");
            Assert.Equal("block", Popup(html));
            Assert.Equal(new[] { "413", "412" }, Options(html, "ddlCidade"));

            // Clicking the close image posts back and hides the popup on the server side.
            html = browser.ClickImage("imgFechaPanel");
            Assert.Equal("none", Popup(html));
        }

        [Fact]
        public void CarrierSavedNewOrEditedIsListed()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Transportadoras);
            browser.Post(button: "btnNovo");
            // The state is changed before saving, so the posted city 411 comes from the list
            // reloaded for RJ.
            browser.Post(new Dictionary<string, string> { { "ddlUF", "RJ" } }, target: "ddlUF");
            browser.Post(new Dictionary<string, string>
            {
                { "ddlEstab", "7" }, { "ddlCidade", "411" }, { "ddlCapital", "T1" }, { "ddlInterior", "T3" },
                { "ddlRedespachoCapital", "T2" }, { "ddlRedespachoInterior", "T2" }
            }, "btnSave");
            string html = browser.Post(new Dictionary<string, string> { { "txtlocalizar", "Rio de Janeiro" } }, "btnPesquisar");
            // The grid order differs from the field order: T1, T3, T2, T2 posted for capital,
            // interior and the two redispatches are listed as T1, T2, T3, T2.
            Assert.Contains("<td>7</td><td>RJ</td><td>T1</td><td>T2</td><td>T3</td><td>T2</td>", html);
            // The only row with T3 as interior carrier is this one, so the query finds it without
            // knowing its id.
            Assert.Equal("7|RJ|411", site.Sql("SELECT estabelecimentoId, ufId, IdUfCapital FROM ksUFCapitalTransportadora WHERE transportadoraIdInterior = 'T3'"));

            browser.Post(target: Visualizar(html, "<td>7</td><td>RJ</td>"));
            browser.Post(new Dictionary<string, string> { { "ddlUF", "MG" } }, target: "ddlUF");
            // Only city and capital carrier are posted. The interior and both redispatch carriers
            // keep the values loaded by the view, giving 7|MG|409|T2|T3|T2|T2.
            browser.Post(new Dictionary<string, string> { { "ddlCidade", "409" }, { "ddlCapital", "T2" } }, "btnSave");
            Assert.Equal("7|MG|409|T2|T3|T2|T2", site.Sql("SELECT estabelecimentoId, ufId, IdUfCapital, transportadoraIdCapital, transportadoraIdInterior, " +
                "transportadoraIdRedespCapital, transportadoraIdRedespInterior FROM ksUFCapitalTransportadora WHERE transportadoraIdInterior = 'T3'"));
        }

        [Fact]
        public void CarrierSavedWithoutRedispatchCarriersStoresNone()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Post(target: Visualizar(browser.Get(Transportadoras), "<td>1</td><td>AC</td>"));
            browser.Post(button: "btnSave");
            // COALESCE turns NULL into an empty string, so "|" means both redispatch columns are
            // null or empty after saving row 401 unchanged.
            Assert.Equal("|", site.Sql("SELECT COALESCE(transportadoraIdRedespCapital, ''), COALESCE(transportadoraIdRedespInterior, '') FROM ksUFCapitalTransportadora WHERE idUfCapitalTransportadora = 401"));
        }
    }
}
