/*
 * Drives the department pages and the item-to-department pages through a signed-in Browser and
 * checks both the rendered HTML and the rows left in the database through site.Sql. Abrir signs in
 * as admin and opens a page, Row pulls a postback target out of a grid row, and Campos turns
 * name/value pairs into the form fields a post sends. Each test chains posts in the order a user
 * would click, because each post depends on the state the earlier ones left on the server. As the
 * expected strings show, site.Sql answers with rows joined by newlines and columns joined by "|".
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Onco.Tests
{
    /// <summary>
    /// Joins the xUnit "site" collection, so the Site fixture given to the constructor is shared
    /// with the other classes in it and these tests don't run in parallel with them while writing
    /// to the same database.
    /// </summary>
    [Collection("site")]
    public class DeptosTests
    {
        private const string Deptos = "/AppPaginas/Cadastros/esp_deptos.aspx";
        private const string ItensDepto = "/AppPaginas/Cadastros/esp_itensDepto.aspx";
        private readonly Site site;

        public DeptosTests(Site site)
        {
            this.site = site;
        }

        /// <summary>The "Visualizar" link's postback target in the grid row holding all the cells given.</summary>
        private static string Row(Browser browser, params string[] cells)
        {
            // Splitting on "<tr" leaves each chunk holding one row's cells up to the next row. A
            // cell matches only as an exact "<td>text</td>", so "Oncologia" won't match a cell
            // holding a longer name. First throws when no row holds every cell given.
            string row = browser.Html.Split(new[] { "<tr" }, System.StringSplitOptions.None).First(r => cells.All(c => r.Contains("<td>" + c + "</td>")));
            // The onclick quotes are HTML-encoded as &#39;, so the target is the text between the
            // first encoded quote and the next '&'. A row without such a link yields an empty
            // string.
            return Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
        }

        /// <summary>
        /// Pairs are read as name, value, name, value. A repeated name keeps its last value, and an
        /// odd count throws on the missing value.
        /// </summary>
        private static Dictionary<string, string> Campos(params string[] pares)
        {
            var campos = new Dictionary<string, string>();
            for (int i = 0; i < pares.Length; i += 2)
                campos[pares[i]] = pares[i + 1];
            return campos;
        }

        private Browser Abrir(string pagina)
        {
            // Each call builds a new Browser and signs in again, so no page state carries over
            // from an earlier call.
            Browser browser = new Browser(site).SignIn("admin", "admin");
            browser.Get(pagina);
            return browser;
        }

        [Fact]
        public void DepartmentsAreListedPagedAndSearchedByName()
        {
            Browser browser = Abrir(Deptos);
            Assert.Contains("<td>Oncologia</td>", browser.Html);
            Assert.DoesNotContain("<td>Zeladoria</td>", browser.Html);

            // Page$2 is the GridView paging argument, posted to the grid's own control name.
            browser.Post(target: "grdDeptos", argument: "Page$2");
            Assert.Contains("<td>Zeladoria</td>", browser.Html);
            Assert.DoesNotContain("<td>Oncologia</td>", browser.Html);

            // The search text is uppercase, yet Hematologia and Urologia are listed, so matching
            // ignores case. Quimioterapia has no "logia" and drops out.
            browser.Post(Campos("txtlocalizar", "LOGIA"), "btnPesquisar");
            Assert.Contains("<td>Hematologia</td>", browser.Html);
            Assert.Contains("<td>Urologia</td>", browser.Html);
            Assert.DoesNotContain("<td>Quimioterapia</td>", browser.Html);
        }

        [Fact]
        public void PagingKeepsTheSearchAndTheProductFilter()
        {
            Browser browser = Abrir(Deptos);
            // The search box is posted again along with the page change, and page 2 must still
            // hold only matches: Zeladoria shows, while Suprimentos, which lacks "ia", does not.
            browser.Post(Campos("txtlocalizar", "ia"), "btnPesquisar");
            browser.Post(Campos("txtlocalizar", "ia"), target: "grdDeptos", argument: "Page$2");
            Assert.Contains("<td>Zeladoria</td>", browser.Html);
            Assert.DoesNotContain("<td>Suprimentos</td>", browser.Html);

            browser = Abrir(ItensDepto);
            // Same check for the product filter of the item-department grid: page 2 after
            // filtering on 00505 still lists only that product's links.
            browser.Post(Campos("drpProdutos", "00505"), "btnPesquisar");
            browser.Post(Campos("drpProdutos", "00505"), target: "grdItensDeptos", argument: "Page$2");
            Assert.Contains("<td>00505</td><td>ZOLEDRONICO 4MG</td><td>Urologia</td>", browser.Html);
            Assert.DoesNotContain("<td>Suporte</td>", browser.Html);
        }

        [Fact]
        public void NewAfterAViewedDepartmentStartsAnEmptyOne()
        {
            Browser browser = Abrir(Deptos);
            // Opening Mastologia fills the form; closing the grid panel and pressing Novo must
            // clear it. If the old values stayed, the save below would overwrite that department.
            browser.Post(target: Row(browser, "Mastologia"));
            browser.ClickImage("imbGridClose");
            browser.Post(button: "btnNovo");
            Assert.DoesNotContain("value=\"Mastologia\"", browser.Html);

            browser.Post(Campos("txtNomeDepto", "Oftalmologia", "chkAtivo", "on", "txtOrdemDepto", "30"), "btnSave");
            Assert.Contains("Cadastro efetuada com sucesso", browser.Html);
            // Mastologia still sits at IdDepto 507, so the save made a new row rather than
            // updating the one viewed before.
            Assert.Equal("Mastologia", site.Sql("SELECT nomeDepto FROM ksItemDepto WHERE IdDepto = 507"));
            // Stored as an empty description, 1 for the checked chkAtivo, the order 30 typed, and
            // parent 0 because chkSubDepto was left off.
            Assert.Equal("|1|30|0", site.Sql("SELECT descricaoDepto, ativoDepto, ordemDepto, idDeptoPai FROM ksItemDepto WHERE nomeDepto = 'Oftalmologia'"));
        }

        [Fact]
        public void ASubDepartmentSavedWithoutItsParentIsRefused()
        {
            Browser browser = Abrir(Deptos);
            browser.Post(button: "btnNovo");
            // Checking chkSubDepto is its own postback, which turns the form into a sub-department
            // form with a parent list. The save below then leaves drpDepartamentoPai out.
            browser.Post(Campos("chkSubDepto", "on"), target: "chkSubDepto");
            browser.Post(Campos("txtNomeDepto", "Otorrino", "txtOrdemDepto", "31", "chkSubDepto", "on"), "btnSave");
            Assert.Contains("Selecione o departamento pai.", browser.Html);
            // The refusal comes before any insert, so no Otorrino row exists.
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM ksItemDepto WHERE nomeDepto = 'Otorrino'"));
        }

        [Fact]
        public void NewDepartmentIsSavedUnderItsParentAndADuplicateNameIsRefused()
        {
            Browser browser = Abrir(Deptos);
            browser.Post(button: "btnNovo");
            browser.Post(Campos("chkSubDepto", "on"), target: "chkSubDepto");
            browser.Post(Campos("txtNomeDepto", "Radiologia", "txtDescricaoDepto", "Imagens", "chkAtivo", "on", "txtOrdemDepto", "0",
                "chkSubDepto", "on", "drpDepartamentoPai", "502"), "btnSave");

            Assert.Contains("Cadastro efetuada com sucesso", browser.Html);
            // The grid row shows name, description, "Sim" for active, order and the parent id 502.
            Assert.Contains("<td>Radiologia</td><td>Imagens</td><td>Sim</td><td>0</td><td>502</td>", browser.Html);
            Assert.Equal("Imagens|1|0|502", site.Sql("SELECT descricaoDepto, ativoDepto, ordemDepto, idDeptoPai FROM ksItemDepto WHERE nomeDepto = 'Radiologia'"));

            browser.Post(button: "btnNovo");
            // The duplicate check trims spaces and ignores case, so " radiologia " collides with
            // the Radiologia just saved and only one such row remains.
            browser.Post(Campos("txtNomeDepto", " radiologia ", "txtOrdemDepto", "13"), "btnSave");
            Assert.Contains("Departamento com o mesmo nome já cadastrado.", browser.Html);
            Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM ksItemDepto WHERE upper(trim(nomeDepto)) = 'RADIOLOGIA'"));
        }

        [Fact]
        public void ANameDifferingOnlyInTheCaseOfItsAccentedLettersIsADuplicate()
        {
            Browser browser = Abrir(Deptos);
            browser.Post(button: "btnNovo");
            browser.Post(Campos("txtNomeDepto", "Onco Pediátrica", "txtOrdemDepto", "12"), "btnSave");
            Assert.Contains("Departamento com o mesmo nome já cadastrado.", browser.Html);
            // Only department 514 matches the pattern, so the accented name typed was refused
            // rather than stored beside it.
            Assert.Equal("514", site.Sql("SELECT group_concat(IdDepto) FROM ksItemDepto WHERE nomeDepto LIKE 'onco p%'"));
        }

        [Fact]
        public void OpenedDepartmentIsEditedAndMayChangeCaseButNotTakeAnotherName()
        {
            Browser browser = Abrir(Deptos);
            // Opening Cirurgia loads its name, its description and its parent 501 as the selected
            // option. The queries below refer to this department as IdDepto 511.
            browser.Post(target: Row(browser, "Cirurgia"));
            Assert.Contains("value=\"Cirurgia\"", browser.Html);
            Assert.Contains("value=\"Centro cirúrgico\"", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"501\">Oncologia</option>", browser.Html);

            var campos = Campos("txtNomeDepto", "Urologia", "txtDescricaoDepto", "Bloco", "chkAtivo", "on", "txtOrdemDepto", "3",
                "chkSubDepto", "on", "drpDepartamentoPai", "501");
            // Renaming to Urologia, a name another department holds, is refused and leaves row 511
            // untouched.
            browser.Post(campos, "btnSave");
            Assert.Contains("Departamento com o mesmo nome já cadastrado.", browser.Html);
            Assert.Equal("Cirurgia|Centro cirúrgico", site.Sql("SELECT nomeDepto, descricaoDepto FROM ksItemDepto WHERE IdDepto = 511"));

            // Only the name changes in the reused fields. A name equal to the record's own apart
            // from case is not treated as a duplicate, so this edit goes through.
            campos["txtNomeDepto"] = "CIRURGIA";
            browser.Post(campos, "btnSave");
            Assert.Contains("Alteração efetuada com sucesso", browser.Html);
            Assert.Contains("<td>CIRURGIA</td><td>Bloco</td>", browser.Html);
            // Every posted field reached row 511: uppercase name, new description, active, order 3
            // and parent 501.
            Assert.Equal("CIRURGIA|Bloco|1|3|501", site.Sql("SELECT nomeDepto, descricaoDepto, ativoDepto, ordemDepto, idDeptoPai FROM ksItemDepto WHERE IdDepto = 511"));
        }

        [Fact]
        public void ItemDepartmentLinksAreListedAndFilteredByProduct()
        {
            Browser browser = Abrir(ItensDepto);
            Assert.Contains("<td>00101</td><td>PACLITAXEL 100MG</td>", browser.Html);
            Assert.Contains("<td>00202</td><td>CISPLATINA 50MG</td><td>Hematologia</td><td>2</td>", browser.Html);

            browser.Post(Campos("drpProdutos", "00202"), "btnPesquisar");
            Assert.Contains("<td>00202</td>", browser.Html);
            Assert.DoesNotContain("<td>00101</td>", browser.Html);
        }

        [Fact]
        public void NewItemGetsTheDepartmentsMovedToItsListAndOneRemovedAndAddedBackIsNoRemoval()
        {
            Browser browser = Abrir(ItensDepto);
            browser.Post(button: "btnNovo");
            // Picking the product posts back on drpItem. Each later post sends txtitemId again, so
            // the server keeps working on item 00303.
            browser.Post(Campos("drpItem", "00303"), target: "drpItem");
            browser.Post(Campos("txtitemId", "00303", "LstBoxAddDepart", "505"), "btnADD");
            browser.Post(Campos("txtitemId", "00303", "LstBoxAddDepart", "502"), "btnADD");
            // Removing 505 and adding it back must cancel out: the save stores both 502 and 505
            // and deletes nothing.
            browser.Post(Campos("txtitemId", "00303", "LstBoxAtualDepart", "505"), "btnRemove");
            browser.Post(Campos("txtitemId", "00303", "LstBoxAddDepart", "505"), "btnADD");
            browser.Post(Campos("txtitemId", "00303", "drpItemTipoSaida", "2"), "btnSave");

            Assert.Contains("Cadastro efetuada com sucesso", browser.Html);
            Assert.Contains("<td>00303</td><td>DOCETAXEL 80MG</td><td>Imunologia</td><td>2</td>", browser.Html);
            // Both links get the exit type 2 chosen at save, one row per department, ordered by
            // IdDepto.
            Assert.Equal("502|2\n505|2", site.Sql("SELECT IdDepto, ItemTipoSaida FROM ksItemDeptoDetail WHERE ItemId = '00303' ORDER BY IdDepto"));
        }

        [Fact]
        public void SavingAnOpenedItemDeletesTheRemovedDepartment()
        {
            Browser browser = Abrir(ItensDepto);
            // Row needs both cells because item 00101 appears in more than one grid row, one per
            // department. The Oncologia row opens the item with all its departments.
            browser.Post(target: Row(browser, "00101", "Oncologia"));
            Assert.Contains("value=\"PACLITAXEL 100MG\"", browser.Html);
            Assert.Matches("LstBoxAtualDepart\"[^>]*>\\s*<option value=\"501\">Oncologia</option>\\s*<option value=\"503\">", browser.Html);

            // Removing 503 and saving deletes that link, leaving only 501 with the exit type 2
            // chosen.
            browser.Post(Campos("LstBoxAtualDepart", "503"), "btnRemove");
            browser.Post(Campos("drpItemTipoSaida", "2"), "btnSave");

            Assert.Contains("Alteração efetuada com sucesso", browser.Html);
            Assert.Equal("501|2", site.Sql("SELECT IdDepto, ItemTipoSaida FROM ksItemDeptoDetail WHERE ItemId = '00101'"));
        }

        [Fact]
        public void AnItemDepartmentWhoseRemovalFailsIsReportedAsAnError()
        {
            Browser browser = Abrir(ItensDepto);
            browser.Post(target: Row(browser, "00202"));
            browser.Post(Campos("LstBoxAtualDepart", "502"), "btnRemove");
            // The save runs inside site.Recusando with DELETE on ksItemDeptoDetail. The page must
            // then report the error instead of success.
            site.Recusando("DELETE", "ksItemDeptoDetail", () => browser.Post(button: "btnSave"));
            Assert.Contains("Erro ao realizar o Cadastro.", browser.Html);
            Assert.DoesNotContain("sucesso", browser.Html);
        }
    }
}
