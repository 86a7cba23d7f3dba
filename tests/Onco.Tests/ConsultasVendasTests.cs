/*
 * Checks the reservations query page and the sales ranking page against seeded rows, signed in as
 * admin or as issuer logins such as 801. Texto, Pedidos and Planilha pull results out of
 * responses: label text by id suffix, order numbers in page order, and the shared strings of an
 * xlsx download. Paging and grid links are sent as __EVENTTARGET and __EVENTARGUMENT, and dropdown
 * changes post the new value with the dropdown itself as target. Most ranking rows are dated in
 * the current month, so expectations are built from DateTime.Now. The Theory rewrites one order
 * row before each case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>esp_reservas_con and esp_rankme, over the rows of tests/data/8_consultas.sql.</summary>
    [Collection("site")]
    public class ConsultasVendasTests
    {
        /// <summary>
        /// Reservations query page.
        /// </summary>
        private const string Reservas = "/AppPaginas/Consultas/esp_reservas_con.aspx";
        /// <summary>
        /// Sales ranking page.
        /// </summary>
        private const string Ranking = "/AppPaginas/Consultas/esp_rankme.aspx";
        /// <summary>
        /// Shared fixture from the "site" collection; its data is shared by all tests in that
        /// collection.
        /// </summary>
        private readonly Site site;

        public ConsultasVendasTests(Site site)
        {
            this.site = site;
        }

        /// <summary>The text of the element whose id ends with "_" + id.</summary>
        private static string Texto(string html, string id)
        {
            // Requires the id attribute to end with "_" + id and captures the text up to the next
            // "<". When nothing matches, the group's value is "", so a missing label fails as an
            // empty-string mismatch.
            return Regex.Match(html, "id=\"[^\"]*_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        private static string[] Pedidos(string html)
        {
            // Matches cells holding "801R" plus one digit or "8P" plus two digits, in page order.
            // "8P01" and "801R1" match; "801P1" does not.
            return Regex.Matches(html, "<td>(801R\\d|8P\\d\\d)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The texts of the xlsx file that the last response carried.</summary>
        private static string Planilha(Browser browser)
        {
            // Reads the whole response body as a zip, since an xlsx is a zip package. Cell texts
            // are taken from xl/sharedStrings.xml using the "x:" prefixed t elements, decoded and
            // joined by "|", so empty cells add nothing.
            using (ZipArchive zip = new ZipArchive(new MemoryStream(browser.Response.Content.ReadAsByteArrayAsync().Result)))
            using (StreamReader reader = new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open()))
                return string.Join("|", Regex.Matches(reader.ReadToEnd(), "<x:t[^>]*>([^<]*)</x:t>").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)));
        }

        [Fact]
        public void ReservasListsTheLastMonthPagesAndFilters()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Reservas);
            // With no filter, the first page shows ten orders.
            Assert.Equal(new[] { "8P01", "8P02", "8P03", "8P04", "8P05", "8P06", "8P07", "8P08", "8P09", "8P10" }, Pedidos(browser.Html));

            // The grid's paging command: Page$2 holds the remaining four orders.
            browser.Post(target: "grdReservas", argument: "Page$2");
            Assert.Equal(new[] { "8P11", "8P12", "801R1", "801R2" }, Pedidos(browser.Html));

            // Period 3 together with establishment 1 narrows the list to two orders and shows
            // their issuer and product names.
            browser.Post(new Dictionary<string, string> { { "drpPeriodo", "3" }, { "drpEstab", "1" } }, "btnfiltrar");
            Assert.Equal(new[] { "801R1", "801R3" }, Pedidos(browser.Html));
            Assert.Contains("Ana Gerente", browser.Html);
            Assert.Contains("DOCETAXEL 80MG", browser.Html);

            // drpEstab is sent empty to lift the establishment filter while the product is set.
            browser.Post(new Dictionary<string, string> { { "drpEstab", "" }, { "drpProd", "00202" } }, "btnfiltrar");
            Assert.Equal(new[] { "801R2" }, Pedidos(browser.Html));

            browser.Post(new Dictionary<string, string> { { "drpProd", "" }, { "drpEmissor", "801" }, { "drpUnidadeNegocio", "UN1" } }, "btnfiltrar");
            Assert.Equal(new[] { "801R1", "801R3" }, Pedidos(browser.Html));

            browser.Post(new Dictionary<string, string> { { "drpUnidadeNegocio", "UN2" } }, "btnfiltrar");
            // No match shows the empty-grid message.
            Assert.Contains("Nenhuma reserva encontrada.", browser.Html);
        }

        [Fact]
        public void ReservasExportsTheFilteredRowsAsXls()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Reservas);
            // The filter fields go with the export click, so the file holds only the two filtered
            // rows.
            browser.Post(new Dictionary<string, string> { { "drpPeriodo", "3" }, { "drpEstab", "1" } }, "btnxls");

            Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
            // Trim removes the quotes that may surround the file name in the header.
            Assert.Equal("Reservas.xls", browser.Response.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Contains("<td>801R1</td>", browser.Html);
            Assert.Contains("<td>801R3</td>", browser.Html);
            Assert.Equal(2, Pedidos(browser.Html).Length);
        }

        [Fact]
        public void RankingShowsTheSignedInIssuersMonth()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            string html = browser.Get(Ranking);

            Assert.Contains("<option selected=\"selected\" value=\"801\">801 - Ana Gerente</option>", html);
            // The month dropdown starts at the current month.
            Assert.Contains("<option selected=\"selected\" value=\"" + DateTime.Now.Month + "\">", html);
            Assert.Equal("Ana Gerente", Texto(html, "LblUserName"));
            Assert.Equal("Varejo", Texto(html, "lblMercado"));
            // The order of the month before (999,00) is left out.
            Assert.Equal("R$ 1.200,00", Texto(html, "lblVtotalFat"));
            // Net = billed - returned: 1.200,00 - 100,00 = 1.100,00.
            Assert.Equal("R$ 100,00", Texto(html, "lblVtotalDev"));
            Assert.Equal("R$ 1.100,00", Texto(html, "lblVliquid"));
            Assert.Equal("R$ 1.000,00", Texto(html, "lblVmeta"));
            // 1.100 / 1.000 = 110,00%. Being over the goal shows firemeta.gif.
            Assert.Equal("110,00%", Texto(html, "lblPercReached"));
            Assert.Contains("imgMetaStat\" src=\"../../imagemCliente/firemeta.gif\"", html);
            Assert.Contains("<td>Devolvido</td><td>1</td><td>500,00</td>", html);
            Assert.Contains("<td>Pendente</td><td>1</td><td>300,00</td>", html);
            // Per account, net / goal × 100: 1400 / 1500 = 93,33 and 100 / 2100 = 4,76.
            Assert.Contains("<td>801A</td><td>Conta Sul</td><td>1400</td><td>1500</td><td>93,33</td>", html);
            Assert.Contains("<td>802A</td><td>Conta Norte</td><td>100</td><td>2100</td><td>4,76</td>", html);
            // Totals over the accounts: 1400 + 100 = 1500 billed, 1500 + 2100 = 3600 goal, and
            // 1500 / 3600 = 41,67%, which shows worry.gif.
            Assert.Equal("1.500,00", Texto(html, "lblVLRtotalFat"));
            Assert.Equal("3.600,00", Texto(html, "lblVLRtotalMeta"));
            Assert.Equal("41,67%", Texto(html, "LblVLRMetaAting"));
            Assert.Contains("Imgchamp\" src=\"../../imagemCliente/worry.gif\"", html);
        }

        [Fact]
        public void RankingChangesIssuerAndView()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Ranking);
            // For admin, the issuer list starts at its own login.
            Assert.Contains("<option selected=\"selected\" value=\"admin\">", browser.Html);

            // Changing the dropdown is posted as its own event target. Issuer 802 has 300,00
            // against a goal of 500,00, which is 60,00%, so no firemeta.gif.
            browser.Post(new Dictionary<string, string> { { "drpEmissor", "802" } }, target: "drpEmissor");
            Assert.Equal("Bruno Vendedor", Texto(browser.Html, "LblUserName"));
            Assert.Equal("R$ 300,00", Texto(browser.Html, "lblVliquid"));
            Assert.Equal("60,00%", Texto(browser.Html, "lblPercReached"));
            Assert.DoesNotContain("firemeta.gif", browser.Html);

            // View 2 lists one row per day and hides the account grid.
            browser.Post(new Dictionary<string, string> { { "drpVisao", "2" } }, target: "drpVisao");
            Assert.Contains("<td>01/" + DateTime.Now.ToString("MM/yyyy") + "</td><td>300,00</td><td>0,00</td><td>300,00</td>", browser.Html);
            Assert.DoesNotContain("Conta Sul", browser.Html);

            // View 3 lists products, and the day rows are gone.
            browser.Post(new Dictionary<string, string> { { "drpVisao", "3" } }, target: "drpVisao");
            Assert.Contains("<td>00303</td><td>DOCETAXEL 80MG</td><td>300,00</td>", browser.Html);
            Assert.DoesNotContain("<td>01/", browser.Html);
        }

        [Fact]
        public void ChangingTheIssuerShowsThePanelOfTheViewItSelects()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Ranking);
            browser.Post(new Dictionary<string, string> { { "drpVisao", "3" } }, target: "drpVisao");
            // drpVisao is posted as 3 along with the issuer change, yet the page returns to view
            // 1, "Contas de vendas", with its account grid.
            browser.Post(new Dictionary<string, string> { { "drpEmissor", "802" }, { "drpVisao", "3" } }, target: "drpEmissor");

            Assert.Contains("<option selected=\"selected\" value=\"1\">Contas de vendas</option>", browser.Html);
            Assert.Contains("<td>801A</td><td>Conta Sul</td>", browser.Html);
            Assert.DoesNotContain("<td>00303</td><td>DOCETAXEL 80MG</td>", browser.Html);
        }

        [Fact]
        public void RankingOfAMarketWhoseGoalsAreZeroShowsItsAccounts()
        {
            string html = new Browser(site).SignIn("809", "x").Get(Ranking);
            // An account whose goal is 0 is still listed with its billed amount.
            Assert.Contains("<td>809A</td><td>Conta Meta Zero</td><td>200</td><td>0</td>", html);
            Assert.Equal("200,00", Texto(html, "lblVLRtotalFat"));
        }

        [Fact]
        public void AnAtdCannotChangeTheIssuer()
        {
            // Captures only the opening tag of the issuer select.
            string emissor = "<select name=\"[^\"]*drpEmissor\"[^>]*>";
            Assert.Contains("disabled=\"disabled\"", Regex.Match(new Browser(site).SignIn("803", "x").Get(Ranking), emissor).Value);
            Assert.DoesNotContain("disabled", Regex.Match(new Browser(site).SignIn("802", "x").Get(Ranking), emissor).Value);
        }

        [Fact]
        public void OnlySupervisorsManagersAndAdministratorsDrillIntoAnAccount()
        {
            Browser browser = new Browser(site).SignIn("802", "x");
            browser.Get(Ranking);
            // ctl02, ctl03 and ctl04 address the rows of grdListConta in order. Issuer 802's
            // profile is refused the drill.
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            Assert.Contains("O Seu perfil nao permite a visualização de detalhes", browser.Html);
            Assert.DoesNotContain("DrillDown de Conta", browser.Html);

            browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            // For 801, the row at ctl04 is refused with the goal message.
            browser.Post(target: "grdListConta$ctl04$lnkConta");
            Assert.Contains("Não é possivel exibir as informações, verifique o valor da meta.", browser.Html);
            Assert.DoesNotContain("DrillDown de Conta", browser.Html);
        }

        [Fact]
        public void DrillIntoAnAccountAndSwitchItsView()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");

            Assert.Equal("DrillDown de Conta de Vendas : 801A", Texto(browser.Html, "lblDrillCell"));
            // The drill's percentage matches 801A's row in the account grid: 93,33%.
            Assert.Contains("Percentual Atingido: 93,33%", Texto(browser.Html, "lblvalor"));
            Assert.Contains("<td>801</td><td>Ana Gerente</td><td>1.100,00</td><td>1.000,00</td><td>110,00</td>", browser.Html);
            // Issuers of the account: 801 has 1.100 / 1.000 = 110,00 and 802 has 300 / 500 =
            // 60,00.
            Assert.Contains("<td>802</td><td>Bruno Vendedor</td><td>300,00</td><td>500,00</td><td>60,00</td>", browser.Html);

            // drpTipoVisCell 1 switches the drill to days, with a calendar image, and hides the
            // issuer grid.
            browser.Post(new Dictionary<string, string> { { "drpTipoVisCell", "1" } }, target: "drpTipoVisCell");
            Assert.Contains("<td>01/" + DateTime.Now.ToString("MM/yyyy") + "</td><td>1.000,00</td><td>0,00</td><td>1.000,00</td>", browser.Html);
            Assert.Contains("calendary.jpg", browser.Html);
            Assert.DoesNotContain("<td>Bruno Vendedor</td>", browser.Html);

            // ImageButton1 closes the drill panel.
            browser.ClickImage("ImageButton1");
            Assert.DoesNotContain("DrillDown de Conta", browser.Html);
        }

        [Fact]
        public void DrillIntoAnIssuerOfTheAccountShowsItsDays()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            // The second issuer row of the drill (ctl03) is 802. Clicking it closes the drill and
            // shows 802's ranking in the day view.
            browser.Post(target: "grdOperaCell$ctl03$lnkEmissor");

            Assert.DoesNotContain("DrillDown de Conta", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"802\">", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"2\">Por dia</option>", browser.Html);
            Assert.Equal("R$ 300,00", Texto(browser.Html, "lblVtotalFat"));
            Assert.Contains("<td>01/" + DateTime.Now.ToString("MM/yyyy") + "</td><td>300,00</td>", browser.Html);
        }

        [Fact]
        public void DrillIntoAStatusListsItsOrders()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            // The status row at ctl03 is Faturado. The drill lists that status's orders, and 801P2
            // and 801P9 are absent.
            browser.Post(target: "grdStats$ctl03$lnkStatus");

            Assert.Equal("DrillDown de Status Faturado", Texto(browser.Html, "lblDrillType"));
            Assert.Contains("<td>801P1</td><td>01/" + DateTime.Now.ToString("MM/yyyy") + "</td><td>PACLITAXEL 100MG</td><td>700,00</td>", browser.Html);
            Assert.DoesNotContain("801P2", browser.Html);
            Assert.DoesNotContain("801P9", browser.Html);
            // The row's details button is not offered.
            Assert.DoesNotContain("$Select\"", browser.Html);
        }

        [Fact]
        public void ExportsTheShownGridAndTheDrillGridAsXlsx()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            browser.Post(new Dictionary<string, string> { { "drpVisao", "3" } }, target: "drpVisao");
            // The export holds the grid shown, view 3 here: headers first, then the product rows.
            browser.ClickImage("btnExportarExcel");
            Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("Excel.xlsx", browser.Response.Content.Headers.ContentDisposition.FileName);
            Assert.StartsWith("Produto|Descrição|Faturado|Devolvido|Líquido|00101|PACLITAXEL 100MG|700,00|", Planilha(browser));

            // A fresh GET returns to the account grid, whose export keeps the "Detalhar" header.
            browser.Get(Ranking);
            browser.ClickImage("btnExportarExcel");
            Assert.StartsWith("Conta|Nome|Faturado líquido|Meta|% da meta|Detalhar|801A|Conta Sul|1400|1500|93,33|", Planilha(browser));

            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            // The drill grid has its own export button.
            browser.ClickImage("btnExportarExcelViscell");
            Assert.Equal("Excel.xlsx", browser.Response.Content.Headers.ContentDisposition.FileName);
            Assert.StartsWith("Emissor|Nome|Faturado líquido|Meta|% da meta|Ver emissor|801|Ana Gerente|1.100,00|1.000,00|110,00|", Planilha(browser));
            Assert.Contains("|Bruno Vendedor|", Planilha(browser));
        }

        [Fact]
        public void ExportOfAnEmptyDrillDayViewKeepsThePage()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            // Year 2020 has no movement in the day view, so the export returns the page with its
            // message instead of a file.
            browser.Post(new Dictionary<string, string> { { "drpTipoVisCell", "1" }, { "drpAno", "2020" } }, target: "drpTipoVisCell");
            browser.ClickImage("btnExportarExcelViscell");

            // No ContentDisposition means nothing was downloaded.
            Assert.Null(browser.Response.Content.Headers.ContentDisposition);
            Assert.Contains("Nenhum movimento no mês.", browser.Html);
        }

        [Fact]
        public void DrillIntoAnotherAccountShowsAndExportsItsIssuers()
        {
            Browser browser = new Browser(site).SignIn("801", "x");
            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            browser.Post(new Dictionary<string, string> { { "drpTipoVisCell", "1" } }, target: "drpTipoVisCell");
            // With the drill open in the day view, clicking another account's link reopens the
            // drill on that account's issuers, starting with 804.
            browser.Post(target: "grdListConta$ctl03$lnkConta");
            browser.ClickImage("btnExportarExcelViscell");

            Assert.StartsWith("Emissor|Nome|Faturado líquido|Meta|% da meta|Ver emissor|804|Diego Norte|", Planilha(browser));
        }

        [Fact]
        public void AmountsWithCentsAfterAWholeFirstRowKeepTheirCents()
        {
            Browser browser = new Browser(site).SignIn("806", "x");
            string html = browser.Get(Ranking);
            // Cents survive the sums: two pending orders total 350,24.
            Assert.Contains("<td>Pendente</td><td>2</td><td>350,24</td>", html);
            // 1350,24 / 1000 = 135,02%.
            Assert.Contains("<td>806B</td><td>Conta Centavos</td><td>1350,24</td><td>1000</td><td>135,02</td>", html);
            Assert.Equal("3.350,24", Texto(html, "lblVLRtotalFat"));

            browser.Post(new Dictionary<string, string> { { "drpVisao", "2" } }, target: "drpVisao");
            Assert.Contains("<td>350,24</td><td>0,00</td><td>350,24</td>", browser.Html);
            browser.Post(new Dictionary<string, string> { { "drpVisao", "3" } }, target: "drpVisao");
            Assert.Contains("<td>00202</td><td>CISPLATINA 50MG</td><td>350,24</td>", browser.Html);

            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl03$lnkConta");
            // The drill shows the account's billed total with its cents.
            Assert.Contains("Valor Faturado : R$ 1.350,24", Texto(browser.Html, "lblvalor"));
        }

        [Fact]
        public void ExportsHoldTheTextTheGridShows()
        {
            Browser browser = new Browser(site).SignIn("808", "x");
            browser.Get(Ranking);
            browser.ClickImage("btnExportarExcel");
            // The ampersand and accents reach the file as text, after Planilha decodes them.
            Assert.Contains("|808A|Conta São Paulo & Cia|", Planilha(browser));

            browser.Get(Ranking);
            browser.Post(new Dictionary<string, string> { { "drpVisao", "3" } }, target: "drpVisao");
            browser.ClickImage("btnExportarExcel");
            // The product that the register lacks shows no description, and its cell holds no text.
            Assert.EndsWith("|09999|100,00", Planilha(browser));

            browser.Get(Ranking);
            browser.Post(target: "grdListConta$ctl02$lnkConta");
            browser.ClickImage("btnExportarExcelViscell");
            // A name with non-ASCII letters is exported as shown.
            Assert.Contains("|808|João Atacadista|", Planilha(browser));
        }

        [Theory]
        [InlineData(300, "sad.gif", false)]
        [InlineData(310, "worry.gif", false)]
        [InlineData(1000, "happy.gif", false)]
        [InlineData(1010, "happy.gif", true)]
        public void GoalImagesFollowTheShareReached(int faturado, string imagem, bool superada)
        {
            // Each case writes order 805P1 dated the first of the current month, using SQLite date
            // modifiers, with billed value faturado.
            site.Sql("INSERT OR REPLACE INTO ksOperaPay (pedidoId, usuarioId, itemId, opData, opStatus, opValor, opFaturado) VALUES ('805P1', '805', '00101', date('now', 'localtime', 'start of month'), 'Faturado', " + faturado + ", " + faturado + ")");
            string html = new Browser(site).SignIn("805", "x").Get(Ranking);

            // The expected share is faturado / 10 in pt-BR n2, so issuer 805's goal is 1000: 310
            // gives "31,00%". worry.gif starts between 30% and 31%, happy.gif shows at 100%, and
            // firemeta.gif appears only above 100%, as with 1010.
            Assert.Equal((faturado / 10m).ToString("n2", new System.Globalization.CultureInfo("pt-BR")) + "%", Texto(html, "LblVLRMetaAting"));
            Assert.Contains("Imgchamp\" src=\"../../imagemCliente/" + imagem + "\"", html);
            Assert.Equal(superada, html.Contains("firemeta.gif"));
        }
    }
}
