/*
 * Drives the site end to end through a Browser that signs in, gets pages and posts forms, then
 * checks the rendered HTML, the final path and, through Site.Sql, the rows the pages write. xUnit
 * hands every class in the "site" collection the same Site instance and does not run those classes
 * in parallel. The last three tests skip the browser. They call ExportExcel and CtlDataOnco
 * directly and reach the control's private txtData field and parameterless AddScripts through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;
using Xunit;

namespace Onco.Tests
{
    [Collection("site")]
    public class FoundationTests
    {
        private readonly Site site;

        /// <summary>
        /// xUnit injects the collection's shared Site here, so rows written through it stay in the
        /// same site for the other tests that use it.
        /// </summary>
        public FoundationTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void SignInShowsUserAndLastAccessInMasterAndRecordsTheAccess()
        {
            // SignIn returns the same Browser, so the sign-in can be chained and its resulting
            // page read from Html.
            Browser browser = new Browser(site).SignIn("maria", "segredo");

            Assert.Contains("Bem-vindo, Maria Souza", browser.Html);
            Assert.Contains("Usuário: MARIA", browser.Html);
            // This line must show the value stored before this sign-in, because the query below
            // expects the sign-in to have replaced it with today's date.
            Assert.Contains("Último acesso em 05 de Março de 2026 às 14:30", browser.Html);
            Assert.Contains("usuarioMulher.png", browser.Html);
            // Only the yyyy-MM-dd prefix is compared, so the time of day stored with the access
            // does not matter.
            Assert.StartsWith(System.DateTime.Now.ToString("yyyy-MM-dd"), site.Sql("SELECT usuarioUltimoAcesso FROM ksUsuario WHERE usuarioId = 'MARIA'"));
        }

        [Fact]
        public void FirstAccessShowsNoLastAccess()
        {
            // The new user is inserted with no last-access value, so the master has no previous
            // access to report and must drop the whole line.
            site.Sql("INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES ('NOVO', 'novo', 'x', 'Novo', 'REP')");
            Browser browser = new Browser(site).SignIn("novo", "x");

            Assert.Contains("Usuário: NOVO", browser.Html);
            Assert.DoesNotContain("Último acesso", browser.Html);
        }

        [Fact]
        public void WrongPasswordOrInactiveUserIsRefusedWithAnAlert()
        {
            // A failed sign-in leaves the visitor signed out, which the master shows as the guest
            // name.
            Browser browser = new Browser(site).SignIn("maria", "errada");
            Assert.Contains("Usuário ou senha inválidos.", browser.Html);
            Assert.Contains("Usuário: Visitante", browser.Html);

            // An inactive user with the right password gets the same message as a wrong password,
            // so the alert does not tell the two apart.
            browser = new Browser(site).SignIn("inativo", "segredo");
            Assert.Contains("Usuário ou senha inválidos.", browser.Html);
        }

        [Fact]
        public void PageOpenedWithNobodySignedInLandsOnHome()
        {
            Browser browser = new Browser(site);
            // With nobody signed in, the protected page redirects; Path is the address the browser
            // ended on, and the home page shows its sign-in button.
            browser.Get("/AppPaginas/Cadastros/OncoTeste.aspx");

            Assert.Equal("/AppPaginas/Home/Home.aspx", browser.Path);
            Assert.Contains("btnEntrar", browser.Html);
        }

        [Fact]
        public void MasterBuildsTheMenuFromKsMenu()
        {
            string html = new Browser(site).Get("/AppPaginas/Home/Home.aspx");

            // The lazy (<li>.*?</li>)* skips any sub-items listed before the wanted one, so its
            // position under Cadastros is not fixed. Without Singleline, "." stops at line breaks,
            // so the menu must render on one line.
            Assert.Matches("<li><a href=\"#\">Cadastros</a><ul>(<li>.*?</li>)*<li><a href=\"/AppPaginas/Cadastros/OncoTeste.aspx\">Dados do usuário</a>", html);
        }

        [Fact]
        public void SignOutAsksAndYesEndsTheSession()
        {
            Browser browser = new Browser(site).SignIn("maria", "segredo");
            // Posting with target alone raises the link's postback; the first click only asks for
            // confirmation.
            browser.Post(target: "lbLogOnLogOff");
            Assert.Contains("Deseja realmente sair do sistema?", browser.Html);

            // Answering no keeps the session, which the protected page opening without a redirect
            // confirms.
            browser.Post(button: "btnNao");
            browser.Get("/AppPaginas/Cadastros/OncoTeste.aspx");
            Assert.Equal("/AppPaginas/Cadastros/OncoTeste.aspx", browser.Path);

            browser.Post(target: "lbLogOnLogOff");
            // Answering yes ends the session: the master falls back to the guest name and the
            // protected page sends the browser home again.
            browser.Post(button: "btnSim");
            Assert.Contains("Usuário: Visitante", browser.Html);
            browser.Get("/AppPaginas/Cadastros/OncoTeste.aspx");
            Assert.Equal("/AppPaginas/Home/Home.aspx", browser.Path);
        }

        [Fact]
        public void ErrorPageShowsTheCodedNotices()
        {
            Browser browser = new Browser(site);
            // Msg selects the notice: 0 gives the access-denied text and image, 1 and 2 other
            // images, 9 the generic application error, and no Msg the unexpected-error text.
            Assert.Contains("Acesso não permitido.", browser.Get("/AppPaginaErro/ErrorPage.aspx?Msg=0"));
            Assert.Contains("denied.png", browser.Html);
            // Line breaks and tabs are removed first, so the title matches however the markup
            // wraps it.
            Assert.Contains("<title>OncoSales - Erro na aplicação</title>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
            Assert.Contains("criticalWraning.png", browser.Get("/AppPaginaErro/ErrorPage.aspx?Msg=1"));
            Assert.Contains("_error.png", browser.Get("/AppPaginaErro/ErrorPage.aspx?Msg=2"));
            Assert.Contains("Erro na aplicação!", browser.Get("/AppPaginaErro/ErrorPage.aspx?Msg=9"));
            Assert.Contains("Ocorreu um erro inesperado.", browser.Get("/AppPaginaErro/ErrorPage.aspx"));
        }

        [Fact]
        public void AnUnhandledErrorIsShownOnceOnTheErrorPage()
        {
            Browser browser = new Browser(site);
            browser.Get("/AppPaginas/Home/Home.aspx");
            // A corrupt __VIEWSTATE posted with the sign-in button makes the postback fail, which
            // must land on the error page.
            browser.Post(new Dictionary<string, string> { { "__VIEWSTATE", "quebrado" } }, "btnEntrar");

            Assert.Equal("/AppPaginaErro/ErrorPage.aspx", browser.Path);
            Assert.Matches(@"Ocorrido em: \d\d/\d\d/\d{4} \d\d:\d\d:\d\d<br>", browser.Html);
            Assert.Contains("Classe: ", browser.Html);
            Assert.Contains("Erro Ocorrido: ", browser.Html);
            // The page shows the error's time, class and message instead of the generic text.
            Assert.DoesNotContain("Ocorreu um erro inesperado.", browser.Html);

            // A second visit shows only the generic text, so the captured error is shown once and
            // then discarded.
            browser.Get("/AppPaginaErro/ErrorPage.aspx");
            Assert.Contains("Ocorreu um erro inesperado.", browser.Html);
        }

        /// <summary>
        /// Scans the site's markup, code and resource files for ~/Imagens/ and ~/ImagemCliente/
        /// (either case) image paths. Each client-folder name becomes two URLs, one per spelling,
        /// and Distinct drops repeats across files.
        /// </summary>
        [Fact]
        public void EveryImageTheCodeNamesAnswersWithAnImageUnderBothSpellingsOfItsFolder()
        {
            // The header's logo under ImagemCliente/novo/ is used only when its file is there, so the pattern leaves it out.
            string[] urls = Directory.GetFiles(Path.Combine(site.Root, "site"), "*", SearchOption.AllDirectories)
                .Where(f => new[] { ".aspx", ".ascx", ".Master", ".cs", ".resx" }.Contains(Path.GetExtension(f)))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"~/(Imagens|[Ii]magemCliente)/([\w-]+\.(png|jpg|gif))").Cast<Match>())
                .SelectMany(m => m.Groups[1].Value == "Imagens" ? new[] { "/Imagens/" + m.Groups[2].Value }
                    : new[] { "/ImagemCliente/" + m.Groups[2].Value, "/imagemCliente/" + m.Groups[2].Value })
                .Distinct().ToArray();
            // These two known references prove the scan found files; an empty list would otherwise
            // pass the loop below without checking anything.
            Assert.Contains("/Imagens/usuarioMulher.png", urls);
            Assert.Contains("/imagemCliente/calendary.jpg", urls);

            Browser browser = new Browser(site);
            foreach (string url in urls)
            {
                browser.Get(url);
                // Equal paths rule out a redirect (for example to the home page); the URL is the
                // failure message, so a broken image names itself.
                Assert.True(browser.Path == url && browser.Response.StatusCode == HttpStatusCode.OK
                    && browser.Response.Content.Headers.ContentType.MediaType.StartsWith("image/"), url);
            }
        }

        [Fact]
        public void OncoTesteShowsTheSignedInUsersFields()
        {
            Browser browser = new Browser(site).SignIn("maria", "segredo");
            string html = browser.Get("/AppPaginas/Cadastros/OncoTeste.aspx");

            Assert.Contains("Usuário: MARIA", html);
            Assert.Contains("Login: maria", html);
            Assert.Contains("Nome: Maria Souza", html);
            // The signed-in user's first-access flag renders as the .NET bool text.
            Assert.Contains("1º Acesso: False", html);
            Assert.Contains("Perfil Nome: Representante", html);
            Assert.Contains("UN: Oncologia", html);
            // txtData shows the page's date control was rendered.
            Assert.Contains("txtData", html);
        }

        [Fact]
        public void ExportDataSetTakesANullableColumn()
        {
            // The anonymous type's property is DateTime?, so CreateDataSet must build a column
            // from the nullable type. It stores the value for the first row and DBNull for the
            // null one.
            DataSet ds = ExportExcel.CreateDataSet(new[] { new { Data = (DateTime?)new DateTime(2026, 3, 5) }, new { Data = (DateTime?)null } }.ToList());
            Assert.Equal(new DateTime(2026, 3, 5), ds.Tables[0].Rows[0]["Data"]);
            Assert.Equal(DBNull.Value, ds.Tables[0].Rows[1]["Data"]);
        }

        /// <summary>
        /// No page builds the control here, so its private txtData field is set by reflection to a
        /// new TextBox for the script methods to write on.
        /// </summary>
        private static CtlDataOnco ControleDeData()
        {
            CtlDataOnco controle = new CtlDataOnco();
            typeof(CtlDataOnco).GetField("txtData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(controle, new TextBox());
            return controle;
        }

        [Fact]
        public void AnotherDateControlKeepsItsMaskAfterOneTakesAKeypressScript()
        {
            // The public overload gives one control a custom onkeypress script.
            ControleDeData().AddScripts("onkeypress", "Conta();");
            CtlDataOnco outro = ControleDeData();
            // Only the private parameterless AddScripts matches NonPublic | Instance, so GetMethod
            // finds it without ambiguity; it applies the default scripts to the second control.
            typeof(CtlDataOnco).GetMethod("AddScripts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(outro, null);

            // The second control must still get the date mask, so a custom script given to one
            // instance must not carry over to another.
            Assert.Equal("javascript:return DateMask(this, event);", outro.TextBoxData.Attributes["onkeypress"]);
        }
    }
}
