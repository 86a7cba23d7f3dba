/*
 * Drives the return-approval page through Browser as a visitor who follows the mail link, then
 * checks the database with site.Sql and reads the mail the site writes to its mail folder. The
 * same class also exercises the milestones page and the esp_modelo_2 filter and export, signed in
 * as admin. Abrir and Responder are the two halves of a mail-link answer: a GET of the page for a
 * stage and fadId, then a postback carrying the justification, login, password and button. Every
 * test builds its own Browser but shares the "site" collection fixture and its seeded returns 1101
 * to 1103.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    [Collection("site")]
    public class AprovacoesTests
    {
        /// <summary>
        /// {0} is the stage ("Gen" or "Tec") and {1} the return's fadId; for example, Abrir("Gen",
        /// 1101) requests ...?onco=1&amp;At=Gen&amp;fadId=1101&amp;Ems=1.
        /// </summary>
        private const string Resposta = "/AppPaginas/Cadastros/esp_fadResposta.aspx?onco=1&At={0}&fadId={1}&Ems=1";
        /// <summary>
        /// Ends with "fadId = " so a test appends the number. The assertions read the five columns
        /// joined by "|", so "1|U11GEN|0||1" means the management step is set with its user, the
        /// technical step is untouched and fadMail is 1.
        /// </summary>
        private const string Etapas = "SELECT fadAut_Gen, fadAut_GenResp, fadAut_Tecno, fadAut_TecnoResp, fadMail FROM ksControleDevolucao WHERE fadId = ";
        private readonly Site site;

        public AprovacoesTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Opens the mail's link with nobody signed in.</summary>
        private Browser Abrir(string etapa, int fadId)
        {
            // A fresh Browser has an empty cookie container, so no session is carried over from
            // another test.
            Browser browser = new Browser(site);
            browser.Get(string.Format(Resposta, etapa, fadId));
            return browser;
        }

        private static void Responder(Browser browser, string botao, string justificativa, string login, string senha)
        {
            // Fields are named by their ID ends and resolved by Browser.Name. The button's posted
            // value is read from the page's submit input, so the page must still render that
            // button for the click to count.
            browser.Post(new Dictionary<string, string> { { "txtObsGen", justificativa }, { "txtUsuAut", login }, { "txtSenhaAut", senha } }, botao);
        }

        [Fact]
        public void RightApproverApprovesFromTheMailLinkAndTheStepFollowAndFeedbackMailAreRecorded()
        {
            Browser browser = Abrir("Gen", 1101);
            // The link must land on the response page itself and not be redirected, although
            // nobody is signed in.
            Assert.Equal("/AppPaginas/Cadastros/esp_fadResposta.aspx", browser.Path);
            Assert.Contains("value=\"Hospital Aurora\"", browser.Html);
            Assert.Contains("value=\"R$ 1.500,00\"", browser.Html);
            Assert.Contains("<td>00202</td><td>CISPLATINA 50MG</td><td>30/06/2028</td><td>L1101</td><td>15</td><td>2</td>", browser.Html);
            Assert.Contains("lblGrandTotal\">R$ 200,00<", browser.Html);
            // The return's data is shown prefilled; a selected option with value 4 is part of what
            // the seed makes visible.
            Assert.Contains("<option selected=\"selected\" value=\"4\">", browser.Html);
            // The recipients field shows the semicolon-separated addresses and is disabled, so the
            // visitor cannot change where the feedback goes.
            Assert.Matches("<input[^>]*value=\"sac11@onco.example;vendas11@onco.example\"[^>]*disabled", browser.Html);

            Responder(browser, "btnSalvar", "coleta autorizada", "u11gen", "g11");
            Assert.Contains("Seu feedback foi registrado com sucesso.", browser.Html);
            // Once the feedback is saved, the approve button is gone, so the same page cannot be
            // answered twice.
            Assert.DoesNotContain("btnSalvar", browser.Html);
            Assert.Equal("1|U11GEN|0||1", site.Sql(Etapas + 1101));
            // The follow row stores the login, subject and justification upper-cased: "coleta
            // autorizada" becomes "COLETA AUTORIZADA".
            Assert.Equal("U11GEN|APROVAÇÃO DA GERENCIA|COLETA AUTORIZADA", site.Sql("SELECT usuarioId, assuntoFollow, textoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1101"));

            // Single requires exactly one mail in the "new" folder that is addressed to both
            // recipients, which now appear comma-separated instead of semicolon-separated.
            string mail = Directory.GetFiles(Path.Combine(site.MailFolder, "new")).Select(File.ReadAllText).Single(m => m.Contains("To: sac11@onco.example, vendas11@onco.example"));
            Assert.Contains("Cc: copia11@onco.example", mail);
            // The headers end at the first blank line; everything after it is joined and decoded
            // as one base64 UTF-8 body, which holds only while the mail has a single base64 part.
            string corpo = Encoding.UTF8.GetString(Convert.FromBase64String(string.Join("", Regex.Split(mail, "\r?\n\r?\n").Skip(1))));
            Assert.Contains("Devolução <b>Aprovada</b> por U11GEN", corpo);
            Assert.Contains("Motivo : COLETA AUTORIZADA", corpo);
        }

        [Fact]
        public void MissingJustificationOrCredentialsWrongOrBlockedUserAndAnotherRoleAreRefused()
        {
            // With an unknown fadId the page offers no approve button.
            Browser browser = Abrir("Gen", 9999);
            Assert.DoesNotContain("btnSalvar", browser.Html);

            browser = Abrir("Gen", 1102);
            // An empty justification is refused for approval and for rejection alike, before the
            // credentials are checked.
            Responder(browser, "btnSalvar", "", "u11gen", "g11");
            Assert.Contains("É necessario justificar a operação", browser.Html);
            Responder(browser, "btnCancelar", "", "u11gen", "g11");
            Assert.Contains("É necessario justificar a operação", browser.Html);

            Responder(browser, "btnSalvar", "ok", "u11gen", "");
            Assert.Contains("Favor informar usuario e senha para prosseguir.", browser.Html);
            // A wrong password and a blocked user get the same message, so the page does not
            // reveal which of the two failed.
            Responder(browser, "btnSalvar", "ok", "u11gen", "errada");
            Assert.Contains("Usuario/Senha inválida ou acesso bloqueado.", browser.Html);
            Responder(browser, "btnSalvar", "ok", "u11blq", "b11");
            Assert.Contains("Usuario/Senha inválida ou acesso bloqueado.", browser.Html);
            Responder(browser, "btnCancelar", "ok", "u11tec", "t11");
            // A technical-team user answering a management-stage link is refused. The double space
            // is part of the page's text and is matched as is.
            Assert.Contains("O fluxo esta no processo  aprovação da Gerência.", browser.Html);

            // After all of these refusals on the same page, neither the steps nor the follow table
            // has changed.
            Assert.Equal("0||0||0", site.Sql(Etapas + 1102));
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM ksControleDevolucaoFollow WHERE fadId = 1102"));
        }

        [Fact]
        public void ApproverOfTheLinksStageRejectsThatStageAndAMailThatCantGoIsRecorded()
        {
            Browser browser = Abrir("Tec", 1103);
            Responder(browser, "btnCancelar", "laudo reprovado", "u11tec", "t11");

            Assert.Contains("Seu feedback foi registrado com sucesso.", browser.Html);
            // The rejection leaves fadAut_Tecno at 0 but records U11TEC as the responder. fadMail
            // stays 0, which the test's name reads as the feedback mail that could not be sent.
            Assert.Equal("0||0|U11TEC|0", site.Sql(Etapas + 1103));
            Assert.Equal("U11TEC|REPROVAÇÃO DA EQUIPE TECNICA|LAUDO REPROVADO", site.Sql("SELECT usuarioId, assuntoFollow, textoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1103"));
        }

        [Fact]
        public void MilestonesListTheReturnsWithGeneratedColumnsTheFilterTogglesAndThePopupOpensAndCloses()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get("/AppPaginas/Cadastros/esp_Mylestones.aspx");
            // The grid's headers are the query's column names, such as "fadId".
            Assert.Contains("<th scope=\"col\">fadId</th><th scope=\"col\">usuarioId</th>", browser.Html);
            Assert.Contains("<td>1102</td><td>U10SAC</td><td>7</td><td>110002</td>", browser.Html);

            // The first click on imbFiltros hides the panel holding btnAddNew, and the second
            // click shows it again.
            browser.ClickImage("imbFiltros");
            Assert.DoesNotContain("btnAddNew", browser.Html);
            browser.ClickImage("imbFiltros");
            // btnAddNew opens the follow-up popup with txtFollowSub, and ImageButton1 closes it.
            browser.Post(button: "btnAddNew");
            Assert.Contains("txtFollowSub", browser.Html);
            browser.ClickImage("ImageButton1");
            Assert.DoesNotContain("txtFollowSub", browser.Html);
        }

        [Fact]
        public void Modelo2FilterBindsTheReturnsToTheRepeaterAndTheExportDownloadsRelatorio()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get("/AppPaginas/Cadastros/esp_modelo_2.aspx");
            // Before any filter is applied, no returns are bound.
            Assert.DoesNotContain("<td>1101</td>", browser.Html);
            // Dates are sent as dd/MM/yyyy. Only the fields given are posted, because Browser
            // copies just the hidden inputs from the page.
            browser.Post(new Dictionary<string, string> { { "txtInicio", "01/11/2026" }, { "txtFim", "30/11/2026" }, { "txtFiltrosItemIdDe", "1" }, { "txtFiltrosEstabelecimentoIdAte", "9" } }, "btnfiltrar");
            Assert.Matches("<td>1101</td>\\s*<td>20/11/2026</td>\\s*<td>U10SAC</td>\\s*<td>4</td>\\s*<td>P1101</td>", browser.Html);

            // The export file on disk is named after the session cookie. It is deleted first so
            // that File.Exists at the end proves this export wrote it.
            string sessao = browser.Cookies.GetCookies(new Uri(site.Url))["ASP.NET_SessionId"].Value;
            string arquivo = Path.Combine(site.Root, "site", "Arquivos_Reserva", "Relatorio" + sessao + ".xls");
            File.Delete(arquivo);
            browser.Post(button: "btxls");
            Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("Relatorio.xls", browser.Response.Content.Headers.ContentDisposition.FileName);
            Assert.True(File.Exists(arquivo));
        }

        [Fact]
        public void Modelo2DateThatDoesNotParseEndsOnTheErrorPage()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get("/AppPaginas/Cadastros/esp_modelo_2.aspx");
            // 31/02 is not a valid date, and the request ends on the site's error page.
            browser.Post(new Dictionary<string, string> { { "txtInicio", "31/02/2026" } }, "btnfiltrar");
            Assert.Equal("/AppPaginaErro/ErrorPage.aspx", browser.Path);
        }

        /// <summary>Filters esp_modelo_2 and returns the numbers of the returns listed, in order.</summary>
        private static string Modelo2Filtrar(Browser browser, string inicio, string fim, string estabelecimentoDe, string itemAte, string fornecedorDe = "")
        {
            // All five filter fields are sent every time, blanks included. Browser posts only
            // hidden inputs plus the given fields, so this fixes the whole filter for each call.
            browser.Post(new Dictionary<string, string> { { "txtInicio", inicio }, { "txtFim", fim }, { "txtFiltrosEstabelecimentoIdDe", estabelecimentoDe },
                { "txtFiltrosItemIdAte", itemAte }, { "txtFiltrosFornecedorDe", fornecedorDe } }, "btnfiltrar");
            // Takes the first cell of each row and sorts the ids as text before joining them with
            // spaces, so the result does not depend on the grid's order.
            return string.Join(" ", Regex.Matches(browser.Html, "<tr>\\s*<td>(\\d+)</td>").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(id => id));
        }

        [Fact]
        public void Modelo2FilterKeepsTheReturnsInTheEstablishmentItemAndDateRanges()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get("/AppPaginas/Cadastros/esp_modelo_2.aspx");
            // Establishments from 5 upward, with no item limit, leave 1102 and 1103.
            Assert.Equal("1102 1103", Modelo2Filtrar(browser, "01/11/2026", "30/11/2026", "5", ""));
            Assert.Equal("1001 1002 1101", Modelo2Filtrar(browser, "01/11/2026", "30/11/2026", "", "202"));
            // A one-day range from 21/11 to 21/11 still keeps 1102, so the end date counts as part
            // of the range.
            Assert.Equal("1102", Modelo2Filtrar(browser, "21/11/2026", "21/11/2026", "", ""));
        }

        [Fact]
        public void Modelo2RangeThatIsNotANumberIsReportedInTheAlert()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get("/AppPaginas/Cadastros/esp_modelo_2.aspx");
            // "F1" in a range field is not an integer. The page stays where it is and reports it
            // in an alert instead of failing.
            Modelo2Filtrar(browser, "01/11/2026", "30/11/2026", "", "", "F1");
            Assert.Equal("/AppPaginas/Cadastros/esp_modelo_2.aspx", browser.Path);
            Assert.Contains("Informe números inteiros nas faixas de / até.", browser.Html);
        }
    }
}
