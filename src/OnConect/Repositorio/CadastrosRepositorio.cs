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
    }

    public class ProdutoRepositorio : RepositorioBase, IProdutoRepositorio
    {
        public List<Produto> Listar()
        {
            return Consultar("SELECT itemId, itemId || ' - ' || itemDescricao AS itemDescricaoFull FROM ksProduto ORDER BY itemDescricao").Rows.Cast<DataRow>()
                .Select(r => new Produto { itemId = Texto(r, "itemId"), itemDescricaoFull = Texto(r, "itemDescricaoFull") }).ToList();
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
            return Lista(Consultar("SELECT u.* FROM ksUnidadeNegocio u JOIN ksUsuarioUnidadeNegocio x ON x.unidadeNegocioId = u.unidadeNegocioId WHERE x.usuarioId = @p0 ORDER BY u.unidadeNegocioDescricao", usuarioId));
        }
    }
}
