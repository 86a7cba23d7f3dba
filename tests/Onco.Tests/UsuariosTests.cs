/*
 * Exercises the user-blocking page and the representative page as signed-in users, covering access
 * refusal, text and visibility filters, paging, block and unblock, Excel export and edits. Buscar
 * signs in as admin, opens the block page and posts a search. Bloquear builds on it by selecting a
 * listed user and posting a reason with the chosen button, so every step depends on the page state
 * left by the previous post. Results are checked in the returned HTML, in rows read through the
 * shared Site's Sql, and by fresh sign-ins that show whether a block took effect.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>
    /// Shares the Site fixture with the other classes in the "site" collection, which xUnit does
    /// not run in parallel with each other. The tests that write use separate user ids: u301, u302,
    /// u314, u315 and u325.
    /// </summary>
    [Collection("site")]
    public class UsuariosTests
    {
        private const string BlockUser = "/AppPaginas/Cadastros/esp_BlockUser.aspx";
        private const string Pefrep = "/AppPaginas/Cadastros/esp_pefrep.aspx";
        private readonly Site site;

        public UsuariosTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Posts the text and visibility together with the search button. "T" is the default
        /// visibility, and the browser is returned positioned on the result page.
        /// </summary>
        private Browser Buscar(string texto, string visibilidade = "T")
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(BlockUser);
            browser.Post(new Dictionary<string, string> { { "TxtBusca", texto }, { "drpVisu", visibilidade } }, "btnPesquisar");
            return browser;
        }

        /// <summary>Searches for one user, picks it and presses block or unblock with the reason.</summary>
        private Browser Bloquear(string usuario, string motivo, string botao)
        {
            Browser browser = Buscar(usuario);
            // Uses the select link of the listed user, so the search text must leave the intended
            // user in the grid.
            browser.Post(target: "lnkSelecionar");
            browser.Post(new Dictionary<string, string> { { "txtMotBlock", motivo } }, botao);
            return browser;
        }

        [Fact]
        public void BlockUserSendsNonAdministratorsToTheErrorPage()
        {
            Browser browser = new Browser(site).SignIn("u303", "x3");
            browser.Get(BlockUser);

            // A non-administrator ends up on the error page instead of the block page.
            Assert.Equal("/AppPaginaErro/ErrorPage.aspx", browser.Path);
            Assert.Contains("Acesso não permitido.", browser.Html);
        }

        [Fact]
        public void BlockUserListsUsersByTextAndVisibilityAndPages()
        {
            Browser browser = Buscar("u30", "B");
            Assert.Contains("Inativo Trezentos Quatro", browser.Html);
            Assert.Contains("10/02/2026 09:15", browser.Html);
            Assert.DoesNotContain("u303", browser.Html);

            browser.Post(new Dictionary<string, string> { { "TxtBusca", "u30" }, { "drpVisu", "A" } }, "btnPesquisar");
            Assert.Contains("u303", browser.Html);
            Assert.DoesNotContain("u304", browser.Html);

            // Text that is not in any id still finds u303, so the search covers more than the
            // login column.
            browser.Post(new Dictionary<string, string> { { "TxtBusca", "três" }, { "drpVisu", "T" } }, "btnPesquisar");
            Assert.Contains("u303", browser.Html);
            Assert.DoesNotContain("u304", browser.Html);

            // The first page ends before "Paginado 31", and page two starts after "Paginado 30".
            browser.Post(new Dictionary<string, string> { { "TxtBusca", "Paginado" } }, "btnPesquisar");
            Assert.Contains("Paginado 30", browser.Html);
            Assert.DoesNotContain("Paginado 31", browser.Html);
            browser.Post(target: "grdUserKraft", argument: "Page$2");
            Assert.Contains("Paginado 32", browser.Html);
            Assert.DoesNotContain("Paginado 30", browser.Html);
        }

        [Fact]
        public void SelectingAUserShowsItsUnitsAndAnEmptyReasonIsRefused()
        {
            Browser browser = Buscar("u303");
            browser.Post(target: "lnkSelecionar");
            // Selecting the user fills the unit list with that user's units and puts the login
            // into a field.
            Assert.Contains("<option value=\"UN2\">Hospitalar</option>", browser.Html);
            Assert.Contains("<option value=\"UN1\">Oncologia</option>", browser.Html);
            Assert.Contains("value=\"u303\"", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtMotBlock", "" } }, "btnBlock");
            Assert.Contains("O preenchimento dos campos são obrigatórios.", browser.Html);
            browser.Post(new Dictionary<string, string> { { "txtusuCancel", "" }, { "txtMotBlock", "Motivo" } }, "btnUnblock");
            Assert.Contains("O preenchimento dos campos são obrigatórios.", browser.Html);
            // Both refusals leave the row untouched: still active, with an empty reason.
            Assert.Equal("1|", site.Sql("SELECT usuarioAtivo, blockMotivo FROM ksUsuario WHERE usuarioId = 'u303'"));
        }

        /// <summary>What a browser posts from a multi-line box: the text served in it, less the line break after the tag.</summary>
        private static string Caixa(string html, string id)
        {
            // Browsers drop one line break right after the opening textarea tag, so the pattern
            // skips an optional \r\n before capturing. The captured text is entity-decoded, so
            // "&amp;" comes back as "&".
            string texto = Regex.Match(html, "<textarea[^>]*name=\"[^\"]*\\$" + id + "\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value;
            return WebUtility.HtmlDecode(texto);
        }

        [Fact]
        public void ReasonBoxIsServedWithItsTextAloneSoItComesBackAsTyped()
        {
            Browser browser = Buscar("u325");
            browser.Post(target: "lnkSelecionar");
            // Posting the served box unchanged is refused as empty, which shows the box was served
            // with no stray whitespace.
            browser.Post(new Dictionary<string, string> { { "txtMotBlock", Caixa(browser.Html, "txtMotBlock") } }, "btnBlock");
            Assert.Contains("O preenchimento dos campos são obrigatórios.", browser.Html);

            // The search postback re-renders the box holding "Volta", and reposting it stores
            // exactly "Volta".
            browser.Post(new Dictionary<string, string> { { "txtMotBlock", "Volta" } }, "btnPesquisar");
            browser.Post(new Dictionary<string, string> { { "txtMotBlock", Caixa(browser.Html, "txtMotBlock") } }, "btnBlock");
            Assert.Equal("0|Volta", site.Sql("SELECT usuarioAtivo, blockMotivo FROM ksUsuario WHERE usuarioId = 'u325'"));
        }

        [Fact]
        public void BlockedUserCanNoLongerSignIn()
        {
            // u301 can sign in before the block.
            Assert.Contains("Bem-vindo", new Browser(site).SignIn("u301", "x3").Html);

            Browser browser = Bloquear("u301", "Saiu da empresa", "btnBlock");
            Assert.Contains("Usuário bloqueado com sussesso", browser.Html);
            // After a successful block the reason box is no longer rendered.
            Assert.DoesNotContain("txtMotBlock", browser.Html);
            Assert.Equal("0|Saiu da empresa", site.Sql("SELECT usuarioAtivo, blockMotivo FROM ksUsuario WHERE usuarioId = 'u301'"));

            browser = new Browser(site).SignIn("u301", "x3");
            Assert.Contains("Usuário ou senha inválidos.", browser.Html);
            Assert.DoesNotContain("Bem-vindo", browser.Html);
        }

        [Fact]
        public void UnblockedUserSignsInAgain()
        {
            // u302 starts blocked, so sign-in fails until the unblock.
            Assert.Contains("Usuário ou senha inválidos.", new Browser(site).SignIn("u302", "x3").Html);

            Browser browser = Bloquear("u302", "Voltou de licença", "btnUnblock");
            Assert.Contains("Usuário desbloqueado com sussesso", browser.Html);
            Assert.Equal("1|Voltou de licença", site.Sql("SELECT usuarioAtivo, blockMotivo FROM ksUsuario WHERE usuarioId = 'u302'"));

            Assert.Contains("Bem-vindo, Bloqueado Trezentos Dois", new Browser(site).SignIn("u302", "x3").Html);
        }

        [Fact]
        public void ExportSendsTheFilteredUsersAsExcel()
        {
            Browser browser = Buscar("u30", "B");
            // The export repeats the same "u30"/"B" filter, so only u304 appears in the file.
            browser.Post(new Dictionary<string, string> { { "TxtBusca", "u30" }, { "drpVisu", "B" } }, "btnxls");

            Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("\"Usuarios.xls\"", browser.Response.Content.Headers.ContentDisposition.FileName);
            Assert.Contains("<td>u304</td><td>u304</td><td>Inativo Trezentos Quatro</td><td>REP</td><td>False</td><td>Férias</td><td>10/02/2026 09:15</td>", browser.Html);
            Assert.DoesNotContain("u303", browser.Html);
            // The body is a bare table fragment with no <html> wrapper, served as Excel with a
            // quoted file name.
            Assert.DoesNotContain("<html", browser.Html);
        }

        [Fact]
        public void PefrepListsRepresentativesByTextAndManagerAndPages()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Pefrep);
            Assert.Contains("Bloqueado Trezentos Dois", browser.Html);
            // The representative list excludes the administrator account.
            Assert.DoesNotContain("Administrador", browser.Html);

            // "sul" in the manager filter also keeps "Representante Oeste", so that box matches
            // the manager rather than the representative's name.
            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "representante" }, { "txtGerBusc", "sul" } }, "btnPesquisar");
            Assert.Contains("Representante Sul", browser.Html);
            Assert.Contains("Representante Oeste", browser.Html);
            Assert.DoesNotContain("Representante Norte", browser.Html);

            // With the manager filter cleared, a search for u303 finds no representative and shows
            // the empty-list message.
            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "u303" }, { "txtGerBusc", "" } }, "btnPesquisar");
            Assert.Contains("Nenhum representante encontrado.", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "Paginado" } }, "btnPesquisar");
            // Page two of the "Paginado" search holds entry 31 and not entry 21.
            browser.Post(target: "grdReps", argument: "Page$2");
            Assert.Contains("Paginado 31", browser.Html);
            Assert.DoesNotContain("Paginado 21", browser.Html);
        }

        [Fact]
        public void PefrepOpensARepresentativeAndSavesTheChanges()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Pefrep);
            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "u314" } }, "btnPesquisar");
            // Opening the found representative fills the edit form with its name, e-mail and
            // manager.
            browser.Post(target: "lnkVisualizar");
            Assert.Contains("value=\"Representante Edição\"", browser.Html);
            Assert.Contains("value=\"edicao@onco.com\"", browser.Html);
            Assert.Contains("value=\"Gerente Leste\"", browser.Html);

            browser.Post(new Dictionary<string, string> { { "txtUsuario", "Representante Editado" }, { "txtEmail", "novo@onco.com" },
                { "ckAtivo", "on" }, { "ckIpad", "on" }, { "ckXlsExport", "on" } }, "btnSalvar");
            Assert.Contains("Alteração efetuada com sucesso", browser.Html);
            Assert.Contains("<td>Representante Editado</td><td>novo@onco.com</td>", browser.Html);
            // After saving, the edit form closes and the grid shows the new name and e-mail.
            Assert.DoesNotContain("txtUsuario", browser.Html);
            Assert.Equal("Representante Editado|novo@onco.com|1|1|0|1", site.Sql("SELECT usuarioNome, usuarioEmail, usuarioAtivo, perIpadMode, perWebMode, perXlsExport FROM ksUsuario WHERE usuarioId = 'u314'"));
        }

        [Fact]
        public void PefrepSavesANewLoginOnTheOpenedRepresentative()
        {
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(Pefrep);
            browser.Post(new Dictionary<string, string> { { "txtlocalizar", "u315" } }, "btnPesquisar");
            browser.Post(target: "lnkVisualizar");
            browser.Post(new Dictionary<string, string> { { "txtlogin", "u315novo" }, { "txtUsuario", "Representante Renomeado" }, { "txtEmail", "login@onco.com" } }, "btnSalvar");

            Assert.Contains("Alteração efetuada com sucesso", browser.Html);
            // The record is still found by usuarioId u315 after its login changes to u315novo.
            Assert.Equal("u315novo|Representante Renomeado", site.Sql("SELECT usuarioLogin, usuarioNome FROM ksUsuario WHERE usuarioId = 'u315'"));
        }
    }
}
