/*
 * Exercises the mobile price-table import page and the price query and simulator pages on the
 * shared site. Import tests upload a semicolon-separated file through Importa, read the page
 * message with Mensagem and the tables with site.Sql, and restore the table afterwards. Query
 * tests read the grid's five-digit item cells with Itens. ComMaisItens adds three rows around a
 * case and removes them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Onco.Tests
{
    [Collection("site")]
    public class TabelaPrecoMobileTests
    {
        private const string Importacao = "/AppPaginas/Cadastros/CadTabelaPrecoImportacaoMobile.aspx";
        private const string Consulta = "/AppPaginas/Consultas/esp_tabelaPrecoMobile.aspx";
        /// <summary>
        /// Gives twenty-one semicolon-separated column names, with the eight price columns last,
        /// followed by a newline.
        /// </summary>
        private const string Cabecalho = "ItemId;ItemDescricao;EstabelecimentoId;EstabelecimentoDescricao;Laboratorio;Tipo;NomeQuimico;NCM;Categoria;EAN;Observacoes;Hospitalar;Lista;Preco_17;Preco_17_5;Preco_18;Preco_20;PF_CMED_17;PF_CMED_17_5;PF_CMED_18;PF_CMED_20\n";
        private readonly Site site;

        public TabelaPrecoMobileTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// The file tuple gives the upload field, the file name the server sees and the text sent
        /// as content. The name matters, as the .txt refusal and the saved precos7.csv show.
        /// </summary>
        private Browser Importa(string arquivo, string texto)
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Importacao);
            browser.Post(button: "btnUpload", file: ("fulArquivo", arquivo, texto));
            return browser;
        }

        private static string Mensagem(Browser browser)
        {
            // Returns the text of the label whose id ends in lblMensagem, up to the first tag, or
            // an empty string when the label is absent.
            return Regex.Match(browser.Html, "lblMensagem\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>The item ids the grid shows, in order.</summary>
        private static string Itens(Browser browser)
        {
            // Only cells of exactly five digits count: rows 07011, 07011, 07022 give
            // "07011,07011,07022", and a three-digit id such as 712 is left out.
            return string.Join(",", Regex.Matches(browser.Html, "<td>(\\d{5})</td>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void ImportReplacesTheTableDropsNonNumericItemsZeroesBlankPricesAndRecordsTheUser()
        {
            // bk7 keeps the seeded rows because the import replaces the whole table; finally
            // restores them and empties the history whatever the outcome.
            site.Sql("CREATE TABLE bk7 AS SELECT * FROM ksTabelaPrecoMobile");
            try
            {
                // Row 101 has a short id, a quoted field holding a semicolon, a thousands
                // separator in 1.234,56 and blank PF_CMED prices. Row 00202 has blank Preco
                // prices, and the Total line has a non-numeric id.
                Browser browser = Importa("precos7.csv", Cabecalho +
                    "101;PACLITAXEL 100MG;1;Onco Matriz Ltda;Lab A;Genérico;Paclitaxel;3004;Onco;789;\"Frasco; 16,7 ml\";Sim;Positiva;1.234,56;10,50;11;12,25;;;;\n" +
                    "00202;CISPLATINA 50MG;4;Onco Filial São Paulo Ltda;Lab B;Referência;Cisplatina;3004;Onco;790;;Não;Negativa;;;;;5;6;7;8\n" +
                    "Total;;;;;;;;;;;;;;;;;;;;\n");

                Assert.Equal("Importação efetuada com sucesso", Mensagem(browser));
                // The page shows the last import with today's date and the user's name.
                Assert.Contains(DateTime.Now.ToString("dd/MM/yyyy") + " ", browser.Html);
                Assert.Contains(" - Administrador</span>", browser.Html);
                // 101 is stored as 00101, the quoted field keeps its semicolon and 1.234,56
                // becomes 1234.56. Blanks become 0.0, and the Total line is gone, leaving two
                // rows.
                Assert.Equal("00101|1|Frasco; 16,7 ml|1234.56|10.5|11.0|12.25|0.0|0.0|0.0|0.0\n00202|4||0.0|0.0|0.0|0.0|5.0|6.0|7.0|8.0",
                    site.Sql("SELECT ItemId, EstabelecimentoId, Observacoes, Preco_17, Preco_17_5, Preco_18, Preco_20, PF_CMED_17, PF_CMED_17_5, PF_CMED_18, PF_CMED_20 FROM ksTabelaPrecoMobile ORDER BY ItemId"));
                Assert.Equal("admin|Administrador", site.Sql("SELECT UsuarioID, UsuarioNome FROM ksHistoricoTabelaPrecoMobile"));
                // The uploaded file is also kept under App_Data/TabelaPrecoMobile, the folder the
                // Web.config setting names.
                Assert.True(File.Exists(Path.Combine(site.Root, "site", "App_Data", "TabelaPrecoMobile", "precos7.csv")));
            }
            finally
            {
                site.Sql("DELETE FROM ksTabelaPrecoMobile; INSERT INTO ksTabelaPrecoMobile SELECT * FROM bk7; DROP TABLE bk7; DELETE FROM ksHistoricoTabelaPrecoMobile;");
            }
        }

        [Theory]
        [InlineData("zero7.csv", "0;X;1;E;;;;;;;;;;1;1;1;1;1;1;1;1\n", "Existe ItemId igual a zero na planilha !")]
        [InlineData("zero7.csv", "5;X;0;E;;;;;;;;;;1;1;1;1;1;1;1;1\n", "Existe EstabelecimentoId igual a zero na planilha !")]
        [InlineData("vazio7.csv", "", "Não foi encontrado nenhum registro na planilha")]
        [InlineData("precos7.txt", "5;X;1;E;;;;;;;;;;1;1;1;1;1;1;1;1\n", "Extensão de arquivo não permitida: envie um arquivo .csv.")]
        [InlineData("parcial7.csv", "5;X;1;E;;;;;;;;;;1;;1;1;1;1;1;1\n", "Couldn't store")]
        public void ImportRefusesTheFileWithTheCodesAlertAndKeepsTheTable(string arquivo, string linhas, string alerta)
        {
            // The empty case sends a file with no header at all.
            Browser browser = Importa(arquivo, linhas == "" ? "" : Cabecalho + linhas);

            Assert.Contains(alerta, Mensagem(browser));
            // The table keeps its 11 seeded rows and no history row is written, so a refused
            // import changes nothing.
            Assert.Equal("11", site.Sql("SELECT count(*) FROM ksTabelaPrecoMobile"));
            Assert.Equal("0", site.Sql("SELECT count(*) FROM ksHistoricoTabelaPrecoMobile"));
        }

        [Fact]
        public void ImportWithTheFolderSettingUnsetGivesTheAlert()
        {
            // Web.config here is the temporary copy; the original text is written back in finally.
            string config = Path.Combine(site.Root, "site", "Web.config"), original = File.ReadAllText(config);
            Browser browser = new Browser(site).SignIn("admin", "admin");
            try
            {
                // Emptying the folder setting makes the import report the missing path.
                File.WriteAllText(config, original.Replace("value=\"App_Data/TabelaPrecoMobile/\"", "value=\"\""));
                // Writing Web.config restarts the application; waiting lets the next sign-in reach
                // the restarted site.
                EsperaReinicio(browser);
                browser = Importa("precos7.csv", Cabecalho + "5;X;1;E;;;;;;;;;;1;1;1;1;1;1;1;1\n");

                Assert.Equal("Caminho para arquivo não definido em Web.Config!", Mensagem(browser));
            }
            finally
            {
                File.WriteAllText(config, original);
                EsperaReinicio(browser);
            }
        }

        /// <summary>The site restarts on a Web.config change, which ends the signed-in browser's session.</summary>
        private static void EsperaReinicio(Browser browser)
        {
            // Polls the import page every 500 ms, up to 120 times, until the sign-in button shows.
            // AggregateException is swallowed during the restart, and after the last try the
            // method returns without failing.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (browser.Get(Importacao).Contains("btnEntrar"))
                        return;
                }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void QueryListsThePriceTableAndPages()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Consulta);
            // The first page holds ten ids in order, with 07011 twice for two establishments; the
            // eleventh row, 07108, is on page 2.
            Assert.Equal("07011,07011,07022,07101,07102,07103,07104,07105,07106,07107", Itens(browser));
            Assert.Contains("<option value=\"07011\">CARBOPLATINA 150MG</option>", browser.Html);
            Assert.Contains("<option value=\"7\">Onco Filial Recife Ltda</option>", browser.Html);

            browser.Post(target: "grdItensPreco", argument: "Page$2");
            Assert.Equal("07108", Itens(browser));
        }

        [Fact]
        public void QueryFiltersByProductTypedIdAndEstablishmentAndClears()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Consulta);

            browser.Post(new Dictionary<string, string> { { "ddlProdutos", "07011" } }, "btnPesquisa");
            Assert.Equal("07011,07011", Itens(browser));
            // This search sets only the establishment yet still shows a single 07011, so the
            // product chosen earlier stays selected until btnLimpar clears it.
            browser.Post(new Dictionary<string, string> { { "ddlEstabelecimento", "4" } }, "btnPesquisa");
            Assert.Equal("07011", Itens(browser));
            Assert.Contains("Onco Filial S&#227;o Paulo Ltda", browser.Html);

            browser.Post(button: "btnLimpar");
            Assert.Equal(10, Itens(browser).Split(',').Length);
            Assert.DoesNotContain("selected=\"selected\" value=\"07011\"", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtItemId", "07022" } }, "btnPesquisa");
            Assert.Equal("07022", Itens(browser));
            // The typed id must have five digits.
            browser.Post(new Dictionary<string, string> { { "txtItemId", "7022" } }, "btnPesquisa");
            Assert.Equal("", Itens(browser));
        }

        /// <summary>Signs in on the query with items 07109, 07110 and 712 of establishment 7 added, and removes them after the case.</summary>
        private void ComMaisItens(Action<Browser> caso)
        {
            // Each tuple has 21 columns. 07109 and 07110 give establishment 7 a second page, and
            // 712 has a three-digit id.
            site.Sql("INSERT INTO ksTabelaPrecoMobile VALUES ('07109', 'VINORELBINA LOTE 09', 7, 'Onco Filial Recife Ltda', '', '', '', '', '', '', '', '', '', 1, 1, 1, 1, 0, 0, 0, 0)," +
                " ('07110', 'VINORELBINA LOTE 10', 7, 'Onco Filial Recife Ltda', '', '', '', '', '', '', '', '', '', 1, 1, 1, 1, 0, 0, 0, 0)," +
                " ('712', 'ZOLEDRONATO 4MG', 7, 'Onco Filial Recife Ltda', '', '', '', '', '', '', '', '', '', 1, 1, 1, 1, 0, 0, 0, 0)");
            try
            {
                Browser browser = new Browser(site).SignIn("admin", "admin");
                browser.Get(Consulta);
                caso(browser);
            }
            finally
            {
                // The rows are removed even when the case fails, so later tests see the 11 seeded
                // rows again.
                site.Sql("DELETE FROM ksTabelaPrecoMobile WHERE ItemId IN ('07109', '07110', '712')");
            }
        }

        [Fact]
        public void QueryFindsAProductWhoseIdHasFewerThanFiveDigits()
        {
            ComMaisItens(browser =>
            {
                browser.Post(new Dictionary<string, string> { { "ddlProdutos", "712" } }, "btnPesquisa");
                // Itens skips three-digit ids, so the row is matched in the HTML.
                Assert.Contains("<td>712</td><td>ZOLEDRONATO 4MG</td>", browser.Html);
            });
        }

        [Fact]
        public void QueryPagingKeepsTheFilter()
        {
            ComMaisItens(browser =>
            {
                browser.Post(new Dictionary<string, string> { { "ddlEstabelecimento", "7" } }, "btnPesquisa");
                // With establishment 7 chosen, page 2 holds only 07110, which shows the filter
                // survives the page change.
                browser.Post(target: "grdItensPreco", argument: "Page$2");
                Assert.Equal("07110", Itens(browser));
            });
        }

        [Fact]
        public void QueryShowsAnItemsDetailWithItsPrices()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Consulta);
            // In GridView naming ctl01 is the header, so ctl02 is the first data row, whose link
            // opens the detail for 07011.
            browser.Post(target: "grdItensPreco$ctl02$lnkVisualizar");

            Assert.Contains("Detalhe do Item: 07011 - CARBOPLATINA 150MG", browser.Html);
            Assert.Matches("value=\"Frasco-ampola\"[^>]*txtObs", browser.Html);
            Assert.Matches("value=\"Onco Matriz Ltda\"[^>]*txtEstabelecimentoDescricao", browser.Html);
            // The Preco_ and PF_CMED_ values render as two rows of R$ amounts with comma decimals.
            Assert.Contains("<td>R$ 10,50</td><td>R$ 10,75</td><td>R$ 11,00</td><td>R$ 12,25</td>", browser.Html);
            Assert.Contains("<td>R$ 12,00</td><td>R$ 12,10</td><td>R$ 12,20</td><td>R$ 12,30</td>", browser.Html);

            // btnOk closes the detail panel.
            browser.Post(button: "btnOk");
            Assert.DoesNotContain("Detalhe do Item", browser.Html);
        }

        [Fact]
        public void SimulatorOpenedWithoutAReferrerLoadsAndReturnsToTheQuery()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            // Opening the simulator with referrer: false sends no referring page; its return
            // button must still lead to the query page.
            browser.Get("/AppPaginas/Consultas/esp_simuladorPrecos.aspx", referrer: false);
            Assert.Contains("<option value=\"SP\">", browser.Html);

            browser.Post(button: "btnPesquisa");
            Assert.Equal(Consulta, browser.Path);
        }

        [Fact]
        public void SimulatorOpensFromTheQueryListsTheStatesAndReturns()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Consulta);
            browser.Post(button: "btnSimulador");

            Assert.Equal("/AppPaginas/Consultas/esp_simuladorPrecos.aspx", browser.Path);
            // Counts the 28 option tags in the raw HTML; the page encodes ã, so HtmlDecode is
            // needed before matching.
            Assert.Equal(28, Regex.Matches(browser.Html, "<option").Count);
            Assert.Contains("<option value=\"SP\">SP - São Paulo</option>", WebUtility.HtmlDecode(browser.Html));

            browser.Post(button: "btnPesquisa");
            Assert.Equal(Consulta, browser.Path);
        }
    }
}
