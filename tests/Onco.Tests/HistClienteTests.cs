/*
 * Exercises the customer history page as admin. It covers the default period, filters by outlet,
 * product and a typed search, date-box fallbacks, history paging, the order-note popup, the
 * customer search popup that fills the search, and XLS export. Pedidos and Clientes pull order and
 * customer codes out of table cells by their prefixes. Abre opens the signed-in page and Busca
 * posts a search type and text with a chosen button. Dates are given as day offsets from today
 * through Dia.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>esp_histcli, over the rows of tests/data/8b_histcli.sql.</summary>
    [Collection("site")]
    public class HistClienteTests
    {
        private const string Pagina = "/AppPaginas/Consultas/esp_histcli.aspx";
        private readonly Site site;

        public HistClienteTests(Site site)
        {
            this.site = site;
        }

        private static string[] Pedidos(string html)
        {
            // Order codes are "8H" plus two digits, returned in page order, with repeats kept.
            return Regex.Matches(html, "<td>(8H\\d\\d)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private static string[] Clientes(string html)
        {
            // Those of the search popup, which follows the history grid.
            html = html.Substring(Math.Max(0, html.IndexOf("_pnlGrid\"")));
            // Two or more digits, so codes such as 8C411 match.
            return Regex.Matches(html, "<td>(8C\\d\\d+)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private static string Dia(int dias)
        {
            // InvariantCulture keeps "/" as the separator whatever the machine's culture is.
            return DateTime.Now.AddDays(dias).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        private Browser Abre()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Pagina);
            return browser;
        }

        private static void Busca(Browser browser, string tipo, string busca, string button = "btnfiltrar")
        {
            // Passing "btxls" as the button exports the same search instead of filtering.
            browser.Post(new Dictionary<string, string> { { "drpTipoBusca", tipo }, { "txtBusca", busca } }, button);
        }

        [Fact]
        public void ShowsTheLast60DaysAndFiltersByStoreProductAndSearch()
        {
            Browser browser = Abre();
            // The period boxes open on 60 days ago and today.
            Assert.Contains("value=\"" + Dia(-60) + "\"", browser.Html);
            Assert.Contains("value=\"" + Dia(0) + "\"", browser.Html);
            Assert.Equal("8H01", Pedidos(browser.Html)[0]);
            Busca(browser, "erpId", "8C02");
            Assert.Equal(new[] { "8H20", "8H21" }, Pedidos(browser.Html));

            // Fields left out of a post keep what the last response rendered, so the search text
            // is cleared here on purpose.
            browser.Post(new Dictionary<string, string> { { "txtBusca", "" }, { "drpEstab", "4" } }, "btnfiltrar");
            Assert.Equal(new[] { "8H20" }, Pedidos(browser.Html));

            browser.Post(new Dictionary<string, string> { { "drpEstab", "" }, { "drpProd", "00303" } }, "btnfiltrar");
            Assert.Equal(new[] { "8H30", "8H21" }, Pedidos(browser.Html));

            // A post with no button clears the product before the next search.
            browser.Post(new Dictionary<string, string> { { "drpProd", "" } });
            Busca(browser, "cliente", "oito beta");
            Assert.Equal(new[] { "8H20", "8H21" }, Pedidos(browser.Html));
            Busca(browser, "pedido", "8H21");
            Assert.Equal(new[] { "8H21" }, Pedidos(browser.Html));
            Busca(browser, "nota", "8N20");
            Assert.Equal(new[] { "8H20" }, Pedidos(browser.Html));

            // An 80-day start brings in 8H22, and the padded code still matches, so the search
            // text is trimmed.
            browser.Post(new Dictionary<string, string> { { "txtInicio", Dia(-80) }, { "drpTipoBusca", "erpId" }, { "txtBusca", " 8C02 " } }, "btnfiltrar");
            Assert.Equal(new[] { "8H20", "8H21", "8H22" }, Pedidos(browser.Html));
        }

        [Fact]
        public void PeriodBoxesCheckDatesAndFallBackWhenEmpty()
        {
            Browser browser = Abre();
            // Both period boxes carry the date mask and the validation handler.
            Assert.Equal(2, Regex.Matches(browser.Html, "onkeypress=\"javascript:return DateMask\\(this, event\\);\" onblur=\"javascript:fnValidaData\\(this, event\\);\"").Count);

            // An empty start is the PERIODOMINIMOPESQUISA days (30) before now; an empty end, no end.
            browser.Post(new Dictionary<string, string> { { "txtInicio", "" }, { "drpTipoBusca", "erpId" }, { "txtBusca", "8C02" } }, "btnfiltrar");
            Assert.Equal(new[] { "8H20" }, Pedidos(browser.Html));
            // An empty end leaves the period open at the end.
            browser.Post(new Dictionary<string, string> { { "txtInicio", Dia(-80) }, { "txtFim", "" } }, "btnfiltrar");
            Assert.Equal(new[] { "8H20", "8H21", "8H22" }, Pedidos(browser.Html));
            // Both bounds apply: from 50 to 10 days back only 8H21 is left.
            browser.Post(new Dictionary<string, string> { { "txtInicio", Dia(-50) }, { "txtFim", Dia(-10) } }, "btnfiltrar");
            Assert.Equal(new[] { "8H21" }, Pedidos(browser.Html));
        }

        [Fact]
        public void CalendarButtonOpensTheDateInputByItsOwnAttributeAfterAPartialPostback()
        {
            Browser browser = Abre();
            // Naming the update panel and button in smMaster makes this an asynchronous partial
            // postback. Browser.Name supplies the button's posted name.
            string resposta = browser.Post(new Dictionary<string, string> { { "ctl00$smMaster", "ctl00$ContentPlaceHolder1$uppFiltros|" + browser.Name("btnfiltrar") } }, "btnfiltrar");
            // The calendar opener must be the image's own onclick in the partial response, with no
            // script block.
            Assert.Contains("<img id=\"ctl00_ContentPlaceHolder1_dtAt_imgInicio\" onclick=\"document.getElementById(&#39;ctl00_ContentPlaceHolder1_dtAt_cldInicio&#39;).style.display=&#39;inline&#39;;\"", resposta);
            Assert.DoesNotContain("<script", resposta);
        }

        [Fact]
        public void HistoryPages()
        {
            Browser browser = Abre();
            Busca(browser, "erpId", "8C01");
            // The history grid shows 10 orders a page: this customer has 12.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "8H" + i.ToString("00")), Pedidos(browser.Html));

            browser.Post(target: "grdHistCli", argument: "Page$2");
            Assert.Equal(new[] { "8H11", "8H12" }, Pedidos(browser.Html));
        }

        [Fact]
        public void InfoShowsTheOrdersNote()
        {
            Browser browser = Abre();
            Busca(browser, "pedido", "8H01");
            Assert.DoesNotContain("Entregar na farmácia central", browser.Html);

            // The info link opens a message whose title and text come from the order's note.
            browser.Post(target: "lnkInfo");
            Assert.Matches("_lblTitulo\">Observeção do pedido<", browser.Html);
            Assert.Matches("_lblMensagem\">Entregar na farmácia central<", browser.Html);
        }

        [Fact]
        public void CustomerSearchPagesAndSelectsTheHistoryOfOne()
        {
            Browser browser = Abre();
            browser.Post(button: "btncli");
            // Searching with no name lists no customer.
            Assert.Contains("Nenhum cliente encontrado.", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtBuscaNome", "hospital gama" } }, "btBuscaNome");
            Assert.Equal(new[] { "8C03" }, Clientes(browser.Html));
            browser.Post(new Dictionary<string, string> { { "txtBuscaNome", "Hospital Oitavo" } }, "btBuscaNome");
            Assert.Equal(new[] { "8C01", "8C03" }, Clientes(browser.Html));

            browser.Post(new Dictionary<string, string> { { "txtBuscaNome", "posto oito" } }, "btBuscaNome");
            // The customer search shows 10 rows a page; the eleventh is on page 2.
            Assert.Equal(10, Clientes(browser.Html).Length);
            browser.Post(target: "grdBuscaCli", argument: "Page$2");
            Assert.Equal(new[] { "8C411" }, Clientes(browser.Html));

            browser.Post(new Dictionary<string, string> { { "txtBuscaNome", "hospital gama" } }, "btBuscaNome");
            // Selecting a customer closes the popup and fills the search with erpId and its code,
            // so the history shows only that customer's orders.
            browser.Post(target: "lnkSelecionar");
            Assert.DoesNotContain("_pnlGrid\"", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"erpId\">", browser.Html);
            Assert.Contains("value=\"8C03\"", browser.Html);
            Assert.Equal(new[] { "8H30" }, Pedidos(browser.Html));

            browser.Post(button: "btncli");
            Assert.Contains("_pnlGrid\"", browser.Html);
            // ClickImage posts the close image button, which hides the popup.
            browser.ClickImage("imbGridClose");
            Assert.DoesNotContain("_pnlGrid\"", browser.Html);
        }

        [Fact]
        public void ExportsTheFilteredHistoryAsXls()
        {
            Browser browser = Abre();
            Busca(browser, "cliente", "beta", "btxls");

            // The export is sent as an Excel attachment whose body is the filtered table.
            Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("Historico.xls", browser.Response.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal(new[] { "8H20", "8H21" }, Pedidos(browser.Html));
        }

        [Fact]
        public void ExportsAnEmptySheetWhenNothingMatches()
        {
            Browser browser = Abre();
            Busca(browser, "cliente", "ninguém", "btxls");

            Assert.Equal("Historico.xls", browser.Response.Content.Headers.ContentDisposition.FileName.Trim('"'));
            // With no matching orders the file is still sent, with no order rows.
            Assert.Empty(Pedidos(browser.Html));
        }
    }
}
