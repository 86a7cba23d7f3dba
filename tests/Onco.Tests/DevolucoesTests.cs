/*
 * Exercises the return-control page for several roles: its list and filters, creating a return
 * from an invoice, moving between approval stages, follows, attachments, the Excel export and the
 * password rule. Abrir signs in by login and opens the page; the login decides what the page
 * offers. Link and Visualizar pull postback targets out of the HTML, and Mail reads the last
 * message the site dropped into the mail folder. Tests check both the HTML and the rows site.Sql
 * returns. Several wrap one post in site.Recusando to check that a failing write shows an error
 * and leaves nothing half done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>
    /// Same xUnit "site" collection as the other page tests: the Site fixture and its database are
    /// shared, and these tests don't run in parallel with the others in it.
    /// </summary>
    [Collection("site")]
    public class DevolucoesTests
    {
        private const string Pagina = "/AppPaginas/Cadastros/esp_fadcontrole.aspx";
        /// <summary>
        /// Full naming-container name of the quantity box in the gridDevo row named ctl02. Posting
        /// to it both sets the value and raises its postback.
        /// </summary>
        private const string Qtd = "ctl00$ContentPlaceHolder1$gridDevo$ctl02$txtquantidade";
        private readonly Site site;

        public DevolucoesTests(Site site)
        {
            this.site = site;
        }

        private Browser Abrir(string login)
        {
            // Every user signs in with the password "x". The login alone picks the role, as
            // RolesDecideWhatTheReturnOffers shows with u10sac, u10tec and u10nada.
            Browser browser = new Browser(site).SignIn(login, "x");
            browser.Get(Pagina);
            return browser;
        }

        private static string Link(Browser browser, string id, string texto)
        {
            // Matches a postback link with an empty argument whose control name ends with id and
            // whose text is texto. Both go into the pattern as they are. Returns an empty string
            // when nothing matches.
            return Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*" + id + ")&#39;,&#39;&#39;\\)\">" + texto + "<").Groups[1].Value;
        }

        private static void Visualizar(Browser browser, int fadId)
        {
            // Picks the Visualizar link in the row whose next cell is fadId, since the link text
            // is the same on every row.
            browser.Post(target: Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*lnkVisualizar)&#39;,&#39;&#39;\\)\">Visualizar</a>\\s*</td><td>" + fadId + "<").Groups[1].Value);
        }

        /// <summary>The last mail sent to that address: its headers and its body (decoded when base64).</summary>
        private string Mail(string destinatario)
        {
            // Reads every file in the "new" folder and keeps the last one addressed to
            // destinatario. Assert.NotNull fails the test when no such mail was written.
            string mail = Directory.GetFiles(Path.Combine(site.MailFolder, "new")).Select(File.ReadAllText).LastOrDefault(m => m.Contains("To: " + destinatario));
            Assert.NotNull(mail);
            // The first blank line ends the headers. A base64 body may be split further by blank
            // lines, so every part after the first is joined before decoding as UTF-8, with the
            // headers kept in front.
            string[] partes = Regex.Split(mail, "\r?\n\r?\n");
            return mail.Contains("Content-Transfer-Encoding: base64") ? partes[0] + "\n\n" + Encoding.UTF8.GetString(Convert.FromBase64String(string.Join("", partes.Skip(1)))) : mail;
        }

        [Fact]
        public void ListShowsStageImagesAndMailFlagFiltersByRecordAndRecordsTheVisit()
        {
            Browser browser = Abrir("u10sac");
            // Singleline lets ".*?" cross newlines, so the match runs from the 1002 cell to the
            // end of that row and the image checks stay within it.
            string linha1002 = Regex.Match(browser.Html, "<td>1002</td>.*?</tr>", RegexOptions.Singleline).Value;
            Assert.Contains("LabelGreen.png", linha1002);
            Assert.Contains("LabelOrange.png", linha1002);
            Assert.Contains("mailFalse.png", linha1002);
            Assert.Contains("mailTrue.png", Regex.Match(browser.Html, "<td>1001</td>.*?</tr>", RegexOptions.Singleline).Value);
            // The visit is logged under the login in uppercase.
            Assert.NotEqual("0", site.Sql("SELECT COUNT(*) FROM ksNaviLog WHERE usuarioId = 'U10SAC' AND pagina = 'Cadastro de Devoluções'"));

            browser.Post(new Dictionary<string, string> { { "txtregistro", "1002" } }, "btnfiltrar");
            Assert.Contains("<td>1002</td>", browser.Html);
            Assert.DoesNotContain("<td>1001</td>", browser.Html);
        }

        [Fact]
        public void NewReturnFromAnInvoiceIsStoredListedAndMailsTheApprovalLink()
        {
            Browser browser = Abrir("u10sac");
            browser.Post(button: "btnAddNew");
            browser.Post(button: "btnRefresh");
            browser.Post(new Dictionary<string, string> { { "TxtclienteERP", "C1099" } }, "btnBusca");
            // Client C1099 has 10 invoices on the first grid page and 2 on page 2.
            Assert.Equal(10, Regex.Matches(browser.Html, ">Selecionar<").Count);
            browser.Post(target: "grdHistCli", argument: "Page$2");
            Assert.Equal(2, Regex.Matches(browser.Html, ">Selecionar<").Count);

            browser.Post(new Dictionary<string, string> { { "TxtclienteERP", "C1002" } }, "btnBusca");
            // Selects client C1002's invoice. Its value R$ 800,00 is 4 units of item 00303 at 200
            // each, as the stored item row below confirms.
            browser.Post(target: Link(browser, "lnkSelecionar", "Selecionar"));
            Assert.Contains("value=\"Clínica Recife\"", browser.Html);
            Assert.Contains("value=\"R$ 800,00\"", browser.Html);
            Assert.Contains("<td>00303</td><td>DOCETAXEL 80MG</td>", browser.Html);

            // Typing 2 posts back on the quantity box and recomputes the total: 2 × 200 = 400,00.
            browser.Post(new Dictionary<string, string> { { Qtd, "2" } }, target: Qtd);
            Assert.Contains("lblGrandTotal\">400,00<", browser.Html);
            browser.Post(new Dictionary<string, string> { { Qtd, "2" }, { "drpTipoDev", "P" }, { "drpMotDevo", "3" }, { "txtMailDest", "gerente10@onco.example" } }, "btnSalvar");

            // The new return's id is looked up by its invoice number, 100002.
            string fadId = site.Sql("SELECT fadId FROM ksControleDevolucao WHERE nr_nota_fis = '100002'");
            // Header fields include total 400, motive 3, type P, and fadMail 1 for the mail sent.
            Assert.Equal("7|P1002|2|400|3|P|1", site.Sql("SELECT estabelecimentoId, nr_pedCli, serie, fadTotalDev, fadCodMot, fadTipoDev, fadMail FROM ksControleDevolucao WHERE fadId = " + fadId));
            // Item row: 4 on the invoice, 2 returned, unit price 200, total 2 × 200 = 400.
            Assert.Equal("00303|DOCETAXEL 80MG|4|2|200|400", site.Sql("SELECT fadCodItem, fadDescItem, fadQtdOrig, fadQtdDevolucao, fadPrecoUnit, fadTotalDevolucao FROM ksControleDevolucaoItem WHERE fadId = " + fadId));
            Assert.Contains("<td>" + fadId + "</td>", browser.Html);

            string mail = Mail("gerente10@onco.example");
            Assert.Contains("Subject: ", mail);
            // The mail links to the answer page under site.Url, with At=Gen and the new fadId
            // among its query arguments.
            Assert.Contains("<a href='" + site.Url + "/AppPaginas/Cadastros/esp_fadResposta.aspx?", mail);
            Assert.Matches("esp_fadResposta.aspx\\?[^']*&At=Gen&fadId=" + fadId + "&", mail);
        }

        [Fact]
        public void ANewReturnThatIsNotStoredGetsNoItemsNorMail()
        {
            Browser browser = Abrir("u10sac");
            browser.Post(button: "btnAddNew");
            browser.Post(button: "btnRefresh");
            // This time the invoice is found by its number instead of by client.
            browser.Post(new Dictionary<string, string> { { "txtBuscaNfs", "100001" } }, "btnBusca");
            browser.Post(target: Link(browser, "lnkSelecionar", "Selecionar"));
            site.Recusando("INSERT", "ksControleDevolucao", () => browser.Post(new Dictionary<string, string> { { Qtd, "1" }, { "drpTipoDev", "P" }, { "drpMotDevo", "1" }, { "txtMailDest", "falha10@onco.example" } }, "btnSalvar"));

            // The header insert was refused during the save. No item row may then point at a
            // missing header, and no mail may go to the address given.
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM ksControleDevolucaoItem WHERE fadId NOT IN (SELECT fadId FROM ksControleDevolucao)"));
            Assert.DoesNotContain(Directory.GetFiles(Path.Combine(site.MailFolder, "new")), m => File.ReadAllText(m).Contains("falha10@"));
        }

        [Fact]
        public void TotalReturnFillsTheBalancesAndAQuantityOverTheBalanceIsRefused()
        {
            Browser browser = Abrir("u10sac");
            browser.Post(button: "btnAddNew");
            browser.Post(button: "btnRefresh");
            browser.Post(new Dictionary<string, string> { { "txtBuscaNfs", "100003" } }, "btnBusca");
            browser.Post(target: Link(browser, "lnkSelecionar", "Selecionar"));
            // Invoice 100003 sold 40 of lot L103; return 1002 took back 10.
            Assert.Contains("<td>L103</td><td>30</td>", browser.Html);

            // btnSelecNfs toggles. The first press fills each quantity with its balance, 30 here,
            // and relabels the button "Resetar devolução". The second press sets the quantities
            // back, so the total returns to 0,00.
            browser.Post(button: "btnSelecNfs");
            Assert.Contains("value=\"30\"", browser.Html);
            Assert.Contains("value=\"Resetar devolução\"", browser.Html);
            Assert.Contains("lblGrandTotal\">375,00<", browser.Html);
            browser.Post(button: "btnSelecNfs");
            Assert.Contains("lblGrandTotal\">0,00<", browser.Html);

            // 31 is one over the balance of 30. The message must match exactly, doubled space
            // included.
            browser.Post(new Dictionary<string, string> { { Qtd, "31" }, { "drpTipoDev", "T" }, { "drpMotDevo", "2" }, { "txtMailDest", "g@onco.example" } }, "btnSalvar");
            Assert.Contains("possui saldo 30, devolução solicitada é de  31", browser.Html);
            // Invoice 100003 keeps only the return it already had, so nothing was stored.
            Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM ksControleDevolucao WHERE nr_nota_fis = '100003'"));
        }

        [Fact]
        public void RolesDecideWhatTheReturnOffers()
        {
            Browser browser = Abrir("u10sac");
            // The SAC role can save changes and offers the total return.
            Visualizar(browser, 1001);
            Assert.Contains("value=\"Salvar Alterações\"", browser.Html);
            Assert.Contains("value=\"Devolução total\"", browser.Html);

            browser = Abrir("u10tec");
            // The technical role finishes its stage instead of editing and has no total-return
            // button. Its stage list is disabled: aspNetDisabled is the class ASP.NET gives
            // disabled controls.
            Visualizar(browser, 1001);
            Assert.Contains("value=\"Finalizar Etapa\"", browser.Html);
            Assert.Contains("value=\"Fechar\"", browser.Html);
            Assert.DoesNotContain("value=\"Devolução total\"", browser.Html);
            Assert.Contains("aspNetDisabled", Regex.Match(browser.Html, "<select[^>]*drpStage[^>]*>").Value);
            // Neither the technical role nor u10nada may start a return.
            browser.Post(button: "btnAddNew");
            Assert.Contains("Sua perfil não possui acesso ao registro de devoluções", browser.Html);

            browser = Abrir("u10nada");
            browser.Post(button: "btnAddNew");
            Assert.Contains("Sua perfil não possui acesso ao registro de devoluções", browser.Html);
        }

        [Fact]
        public void SacJumpsStagesWithStepJumper()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1003);
            // Choosing stage 4 and saving marks the first three stages 1, each with U10SAC as
            // responsible. The last two stay at 0 with no responsible, and a follow names the
            // target stage.
            browser.Post(new Dictionary<string, string> { { "drpStage", "4" }, { "drpTipoDev", "P" }, { "drpMotDevo", "2" } }, "btnSalvarAlter");
            Assert.Equal("1|U10SAC|1|U10SAC|1|U10SAC|0||0|", site.Sql("SELECT fadAut_Gen, fadAut_GenResp, fadAut_Proc, fadAut_ProcResp, fadAut_Tecno, fadAut_TecnoResp, fadAut_Rec, fadAut_RecResp, fadAut_Exp, fadAut_ExpResp FROM ksControleDevolucao WHERE fadId = 1003"));
            Assert.Equal("Redirecionamento para Etapa Recebimento por : U10SAC", site.Sql("SELECT assuntoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1003"));

            Visualizar(browser, 1003);
            // On reopening, U10SAC shows as responsible in the technical stage label.
            Assert.Matches("lbltecTxt[^>]*>U10SAC<", browser.Html);
            // Jumping back to stage 1 clears all five flags and responsibles. The newest follow
            // lists the three approvals removed.
            browser.Post(new Dictionary<string, string> { { "drpStage", "1" }, { "drpTipoDev", "P" }, { "drpMotDevo", "2" } }, "btnSalvarAlter");
            Assert.Equal("0||0||0||0||0|", site.Sql("SELECT fadAut_Gen, fadAut_GenResp, fadAut_Proc, fadAut_ProcResp, fadAut_Tecno, fadAut_TecnoResp, fadAut_Rec, fadAut_RecResp, fadAut_Exp, fadAut_ExpResp FROM ksControleDevolucao WHERE fadId = 1003"));
            Assert.Contains("Os usuarios abaixo tiveram as Permissões removidas:  U10SAC  U10SAC  U10SAC", site.Sql("SELECT textoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1003 ORDER BY idFollow DESC LIMIT 1"));
        }

        [Fact]
        public void SacJumpToProcessAndFinishCloseTheirStages()
        {
            const string etapas = "SELECT fadAut_Gen, fadAut_Proc, fadAut_Tecno, fadAut_Rec, fadAut_Exp FROM ksControleDevolucao WHERE fadId = 1004";
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1004);
            // Jumping to stage 2 closes Gen and Proc. Jumping to stage 6 then closes all five.
            browser.Post(new Dictionary<string, string> { { "drpStage", "2" }, { "drpTipoDev", "P" }, { "drpMotDevo", "2" } }, "btnSalvarAlter");
            Assert.Equal("1|1|0|0|0", site.Sql(etapas));

            Visualizar(browser, 1004);
            browser.Post(new Dictionary<string, string> { { "drpStage", "6" }, { "drpTipoDev", "P" }, { "drpMotDevo", "2" } }, "btnSalvarAlter");
            Assert.Equal("1|1|1|1|1", site.Sql(etapas));
        }

        [Fact]
        public void ItsRoleFinishesAStageOnce()
        {
            Browser browser = Abrir("u10tec");
            Visualizar(browser, 1002);
            // For the technical role, btnSalvarAlter opens the stage-finishing panel. Registering
            // the occurrence asks for confirmation, and btnSim finishes the stage.
            browser.Post(button: "btnSalvarAlter");
            Assert.Contains("value=\"Finalização de Etapa\"", browser.Html);
            browser.Post(new Dictionary<string, string> { { "txtOcorrencia", "laudo ok" } }, "btnRegFollowApv");
            Assert.Contains("Esta operação irá finalizar sua etapa de Aprovação.", browser.Html);
            browser.Post(button: "btnSim");

            // Only the technical stage is marked, with U10TEC as responsible. The follow keeps its
            // subject and text in uppercase.
            Assert.Equal("1|U10TEC", site.Sql("SELECT fadAut_Tecno, fadAut_TecnoResp FROM ksControleDevolucao WHERE fadId = 1002"));
            Assert.Equal("U10TEC|APROVAÇÃO DE ETAPA TEC|LAUDO OK", site.Sql("SELECT usuarioId, assuntoFollow, textoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1002"));

            Visualizar(browser, 1002);
            // A second attempt on the same stage is refused.
            browser.Post(button: "btnSalvarAlter");
            Assert.Contains("Esta etapa já foi finalizada", browser.Html);
        }

        [Fact]
        public void AStageFinishThatIsNotStoredIsNotReportedAsDone()
        {
            Browser browser = Abrir("u10tec");
            Visualizar(browser, 1003);
            browser.Post(button: "btnSalvarAlter");
            browser.Post(new Dictionary<string, string> { { "txtOcorrencia", "laudo ok" } }, "btnRegFollowApv");
            // The follow insert is refused at confirmation. The page must show the database error
            // and keep btnRegFollowApv, so the finish can be tried again.
            site.Recusando("INSERT", "ksControleDevolucaoFollow", () => browser.Post(button: "btnSim"));
            Assert.Contains("banco indisponivel", browser.Html);
            Assert.Contains("btnRegFollowApv", browser.Html);
        }

        [Fact]
        public void FollowIsAddedAndSelectedFollowsAreMailed()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1001);
            browser.Post(button: "btnAddFollow");
            // The follow panel lists the follow that 1001 already has.
            Assert.Contains("COLETA AGENDADA", browser.Html);
            browser.Post(new Dictionary<string, string> { { "txtFollowSub", "Contato" }, { "txtOcorrencia", "cliente avisado" } }, "btnRegFollow");
            browser.Post(button: "btnSim");
            Assert.Contains("Follow registrado com sucesso", browser.Html);
            // The occurrence is stored and shown in uppercase, with U10SAC as its author.
            Assert.Contains("<td>CLIENTE AVISADO</td>", browser.Html);
            Assert.Equal("U10SAC|CONTATO", site.Sql("SELECT usuarioId, assuntoFollow FROM ksControleDevolucaoFollow WHERE fadId = 1001 AND textoFollow = 'CLIENTE AVISADO'"));

            // Ticks the checkbox in the grdFollow row named ctl02, which the mail below shows is
            // the existing COLETA AGENDADA follow. It then opens the mail form.
            browser.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$grdFollow$ctl02$chkSelect", "on" } }, "btnRegFollow1");
            browser.Post(new Dictionary<string, string> { { "txtDestFollowMail", "cliente10@onco.example" }, { "txtMailSubject", "Andamento 1001" }, { "txtMailBody", "Segue o andamento" } }, "btnFollowSendMail");
            browser.Post(button: "btnSim");

            string mail = Mail("cliente10@onco.example");
            Assert.Contains("Subject: Andamento 1001", mail);
            Assert.Contains("Segue o andamento", mail);
            Assert.Contains("Assunto : COLETA AGENDADA", mail);
            // Only ticked follows go into the mail, so the follow added above is left out.
            Assert.DoesNotContain("CLIENTE AVISADO", mail);
        }

        [Fact]
        public void AFollowThatIsNotStoredIsNotReportedAsRegistered()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1003);
            browser.Post(button: "btnAddFollow");
            browser.Post(new Dictionary<string, string> { { "txtFollowSub", "Contato" }, { "txtOcorrencia", "cliente avisado" } }, "btnRegFollow");
            // Refusing the follow insert must bring up the database error, not the success
            // message.
            site.Recusando("INSERT", "ksControleDevolucaoFollow", () => browser.Post(button: "btnSim"));
            Assert.Contains("banco indisponivel", browser.Html);
        }

        [Fact]
        public void AFollowMailThatCannotGoIsNotReportedAsSent()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1001);
            browser.Post(button: "btnAddFollow");
            browser.Post(button: "btnRegFollow1");
            // "cliente10" is not a full mail address, so sending fails. The page must report an
            // error and keep the send button.
            browser.Post(new Dictionary<string, string> { { "txtDestFollowMail", "cliente10" }, { "txtMailSubject", "Andamento 1001" }, { "txtMailBody", "Segue o andamento" } }, "btnFollowSendMail");
            browser.Post(button: "btnSim");
            Assert.Contains("Ocorreu um erro", browser.Html);
            Assert.Contains("btnFollowSendMail", browser.Html);
        }

        [Fact]
        public void AttachmentIsUploadedListedDownloadedAndDeleted()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1001);
            browser.Post(button: "btnAddAnexo");
            browser.Upload("fuAnexo", "laudo10.txt", Encoding.UTF8.GetBytes("laudo tecnico"), "btnAnexar");
            // Attachments go under the site root in Anexos_SAC, one folder per fadId. The table
            // stores the app-relative "~/" path.
            string arquivo = Path.Combine(site.Root, "site", "Anexos_SAC", "1001", "laudo10.txt");
            Assert.True(File.Exists(arquivo));
            Assert.Equal("~/Anexos_SAC/1001/laudo10.txt", site.Sql("SELECT caminhoAnexo FROM ksControleDevolucaoAnexo WHERE fadId = 1001"));
            // Both link targets are read before the delete. The download target is reused once the
            // same file is uploaded again into the same place in the list.
            string download = Link(browser, "lnkDownload", "laudo10.txt");
            string excluir = Link(browser, "lnkExcluir", "Excluir");

            browser.Post(target: excluir);
            Assert.False(File.Exists(arquivo));
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM ksControleDevolucaoAnexo WHERE fadId = 1001"));
            Assert.DoesNotContain("laudo10.txt", browser.Html);

            browser.Upload("fuAnexo", "laudo10.txt", Encoding.UTF8.GetBytes("laudo tecnico"), "btnAnexar");
            // Post returns the response body, here the file's text, served as an attachment.
            Assert.Equal("laudo tecnico", browser.Post(target: download));
            Assert.Equal("attachment", browser.Response.Content.Headers.ContentDisposition.DispositionType);
        }

        [Fact]
        public void AnAttachmentThatTheServerWouldRunIsRefused()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1003);
            browser.Post(button: "btnAddAnexo");
            // A .aspx file is refused and never written to the folder.
            browser.Upload("fuAnexo", "laudo10.aspx", Encoding.UTF8.GetBytes("laudo tecnico"), "btnAnexar");
            Assert.Contains("não pode ser anexado", browser.Html);
            Assert.False(File.Exists(Path.Combine(site.Root, "site", "Anexos_SAC", "1003", "laudo10.aspx")));
        }

        [Fact]
        public void AnAttachmentWhoseRecordIsNotStoredIsNotKept()
        {
            Browser browser = Abrir("u10sac");
            Visualizar(browser, 1004);
            browser.Post(button: "btnAddAnexo");
            // The attachment-row insert is refused. The page reports the error, and the uploaded
            // file must not stay on disk.
            site.Recusando("INSERT", "ksControleDevolucaoAnexo", () => browser.Upload("fuAnexo", "laudo10.pdf", Encoding.UTF8.GetBytes("laudo tecnico"), "btnAnexar"));
            Assert.Contains("banco indisponivel", browser.Html);
            Assert.False(File.Exists(Path.Combine(site.Root, "site", "Anexos_SAC", "1004", "laudo10.pdf")));
        }

        [Fact]
        public void ExportListsTheReturnedItemsOfTheOrder()
        {
            Browser browser = Abrir("u10sac");
            // The export filters by order number P1003 and answers with an Excel-typed download.
            browser.Post(new Dictionary<string, string> { { "txtNumeroPedido", "P1003" } }, "btnxls");

            Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("RelatorioControleDevolucao.xls", browser.Response.Content.Headers.ContentDisposition.ToString());
            // The body is an HTML table whose first row names the columns. Return 1002 of that
            // order appears with lot L103 quantity 10; return 1001 does not.
            Assert.Contains("<td>fadId</td><td>fadDataEmiss</td>", browser.Html);
            Assert.Contains("<td>1002</td>", browser.Html);
            Assert.Contains("<td>L103</td><td>10</td>", browser.Html);
            Assert.DoesNotContain("<td>1001</td>", browser.Html);
        }

        [Fact]
        public void PasswordPolicyWantsLengthLettersAndDigitsAndNoLoginOrName()
        {
            // Walks up from the test output folder until src/Onco.csproj is found. If it never is,
            // GetDirectoryName ends at null and Path.Combine throws.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "src", "Onco.csproj")))
                repo = Path.GetDirectoryName(repo);
            // Loads the built site assembly from src/bin and calls the static
            // PasswordPolicy.IsValid by reflection, passing the password, the login and the user's
            // name.
            MethodInfo isValid = Assembly.LoadFrom(Path.Combine(repo, "src", "bin", "Onco.dll")).GetType("JALLENIX.Onco.AppBaseInfo.PasswordPolicy").GetMethod("IsValid");
            Func<string, bool> valida = senha => (bool)isValid.Invoke(null, new object[] { senha, "usuario.exemplo", "usuario exemplo" });

            // Accepted: ten characters mixing letters and digits, sharing nothing with the login
            // or the name.
            Assert.True(valida("Devol2026x"));
            // Refused in turn: seven characters, no digit, no letter, the login in another case,
            // and a word of the name.
            Assert.False(valida("Dev2026"));
            Assert.False(valida("Devolucoes"));
            Assert.False(valida("2026202620"));
            Assert.False(valida("x1USUARIO.EXEMPLO"));
            Assert.False(valida("Exemplo2026"));
        }
    }
}
