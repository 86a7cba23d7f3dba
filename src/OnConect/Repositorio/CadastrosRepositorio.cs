/*
 * Reads the establishment, product, state and business unit lookups through RepositorioBase.
 * Consultar runs a query with its arguments bound in order to @p0, @p1 and so on, and each class
 * maps the rows into domain objects with Texto. The ListarSelecionados-style methods return what a
 * manager (gerenteId) has picked by joining the lookup to that manager's config table, and
 * IncluiProdutoConfiguracao adds one such pick. Text filters wrap the argument as '%' ||
 * COALESCE(arg, '') || '%', so a null or empty argument matches every row whose column is not
 * null.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class EstabelecimentoRepositorio : RepositorioBase, IEstabelecimentoRepositorio
    {
        public List<Estabelecimento> Listar()
        {
            return Consultar("SELECT * FROM ksEstabelecimento ORDER BY estabelecimentoRazaoSocial").Rows.Cast<DataRow>()
                .Select(r => new Estabelecimento { estabelecimentoId = Texto(r, "estabelecimentoId"), estabelecimentoRazaoSocial = Texto(r, "estabelecimentoRazaoSocial") }).ToList();
        }

        private static List<Estabelecimento> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new Estabelecimento { estabelecimentoId = Texto(r, "estabelecimentoId"), estabelecimentoRazaoSocial = Texto(r, "estabelecimentoRazaoSocial") }).ToList();
        }

        public List<Estabelecimento> Listar(string texto)
        {
            // Sorted by the id cast to an integer, so "9" comes before "10"; the unfiltered
            // Listar() sorts by name instead. Example: texto "Far" gives the pattern %Far%.
            return Lista(Consultar("SELECT * FROM ksEstabelecimento WHERE estabelecimentoRazaoSocial LIKE '%' || COALESCE(@p0, '') || '%' ORDER BY CAST(estabelecimentoId AS INTEGER)", texto));
        }

        public List<Estabelecimento> ListarSelecionados(int gerenteId)
        {
            // An establishment linked twice to the same manager appears twice, because the join
            // has no DISTINCT.
            return Lista(Consultar("SELECT e.* FROM ksEstabelecimento e JOIN ksGerenteConfigVarejo c ON c.estabelecimentoId = e.estabelecimentoId WHERE c.gerenteId = @p0 ORDER BY CAST(e.estabelecimentoId AS INTEGER)", gerenteId));
        }
    }

    public class ProdutoRepositorio : RepositorioBase, IProdutoRepositorio
    {
        public List<Produto> Listar()
        {
            // itemDescricaoFull is built in SQL as id, " - ", description: item "123" with "Soro"
            // gives "123 - Soro".
            return Consultar("SELECT itemId, itemId || ' - ' || itemDescricao AS itemDescricaoFull FROM ksProduto ORDER BY itemDescricao").Rows.Cast<DataRow>()
                .Select(r => new Produto { itemId = Texto(r, "itemId"), itemDescricaoFull = Texto(r, "itemDescricaoFull") }).ToList();
        }

        private static List<Produto> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new Produto { itemId = Texto(r, "itemId"), itemDescricaoFull = Texto(r, "itemDescricaoFull") }).ToList();
        }

        public List<Produto> Listar(string texto)
        {
            // The filter runs on the combined text, so the argument can match part of the id, part
            // of the description, or span the " - " between them.
            return Lista(Consultar("SELECT itemId, itemId || ' - ' || itemDescricao AS itemDescricaoFull FROM ksProduto WHERE itemId || ' - ' || itemDescricao LIKE '%' || COALESCE(@p0, '') || '%' ORDER BY itemDescricao", texto));
        }

        public List<Produto> ListarProdutoSelecionadoConfiguracao(int gerenteId)
        {
            return Lista(Consultar("SELECT p.itemId, p.itemId || ' - ' || p.itemDescricao AS itemDescricaoFull FROM ksProduto p JOIN ksGerenteConfigProduto c ON c.itemId = p.itemId WHERE c.gerenteId = @p0 ORDER BY p.itemDescricao", gerenteId));
        }

        public void IncluiProdutoConfiguracao(int gerenteId, string itemId)
        {
            // Adds one row per call; the reset in AlteraConfiguracoesGerente clears these saved
            // products.
            Executar("INSERT INTO ksGerenteConfigProduto (gerenteId, itemId) VALUES (@p0, @p1)", gerenteId, itemId);
        }
    }

    public class UfRepositorio : RepositorioBase, IUfRepositorio
    {
        private static List<UF> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new UF { ufId = Texto(r, "ufId"), paisId = Texto(r, "paisId"), estadoNome = Texto(r, "estadoNome") }).ToList();
        }

        public List<UF> Listar()
        {
            return Lista(Consultar("SELECT * FROM ksUF ORDER BY estadoNome"));
        }

        public List<UF> Listar(string paisId)
        {
            return Lista(Consultar("SELECT * FROM ksUF WHERE paisId = @p0 ORDER BY estadoNome", paisId));
        }

        public List<UF> ListarSelecionados(int gerenteId)
        {
            // The IN subquery lists a state once even when the manager has several city rows for
            // it, and only states with paisId '001' are kept.
            return Lista(Consultar("SELECT * FROM ksUF WHERE paisId = '001' AND ufId IN (SELECT ufId FROM ksGerenteConfigGeo WHERE gerenteId = @p0) ORDER BY estadoNome", gerenteId));
        }
    }

    public class UnidadeNegocioRepositorio : RepositorioBase, IUnidadeNegocioRepositorio
    {
        private static List<UnidadeNegocio> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new UnidadeNegocio { unidadeNegocioId = Texto(r, "unidadeNegocioId"), unidadeNegocioDescricao = Texto(r, "unidadeNegocioDescricao") }).ToList();
        }

        public List<UnidadeNegocio> Listar()
        {
            return Lista(Consultar("SELECT * FROM ksUnidadeNegocio ORDER BY unidadeNegocioDescricao"));
        }

        public List<UnidadeNegocio> Listar(string usuarioId)
        {
            // Returns only the units linked to the user in ksUsuarioUnidadeNegocio.
            return Lista(Consultar("SELECT u.* FROM ksUnidadeNegocio u JOIN ksUsuarioUnidadeNegocio x ON x.unidadeNegocioId = u.unidadeNegocioId WHERE x.usuarioId = @p0 ORDER BY u.unidadeNegocioDescricao", usuarioId));
        }
    }
}
