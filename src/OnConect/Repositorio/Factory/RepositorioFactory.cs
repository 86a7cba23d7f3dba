using OnConect.Dominio;

namespace OnConect.Repositorio.Factory
{
    public enum TipoRepositorio
    {
        AdoNet = 1
    }

    /// <summary>Set by each page from "defaultConnection" and the app setting "TipoRepositorio".</summary>
    public static class RepositorioFactory
    {
        public static string ProviderName { get; set; }
        public static string ConnectionString { get; set; }
        public static TipoRepositorio TipoRepositorio { get; set; }

        public static IUsuarioKraftRepositorio GetUsuarioKraftRepositorio()
        {
            return new UsuarioKraftRepositorio();
        }

        public static IEstabelecimentoRepositorio GetEstabelecimentoRepositorio()
        {
            return new EstabelecimentoRepositorio();
        }

        public static IProdutoRepositorio GetProdutoRepositorio()
        {
            return new ProdutoRepositorio();
        }

        public static IUfRepositorio GetUfRepositorio()
        {
            return new UfRepositorio();
        }

        public static IUnidadeNegocioRepositorio GetUnidadeNegocioRepositorio()
        {
            return new UnidadeNegocioRepositorio();
        }

        public static IUFCapitalTransportadoraRepositorio GetUFCapitalTransportadoraRepositorio()
        {
            return new UFCapitalTransportadoraRepositorio();
        }

        // issue 3


        // issue 4


        // issue 5


        // issue 6


        // issue 7


        // issue 8


        // issue 9
        public static IFatBiRepositorio GetFatBiRepositorio()
        {
            return new FatBiRepositorio();
        }

        public static IClienteGrupoRepositorio GetClienteGrupoRepositorio()
        {
            return new ClienteGrupoRepositorio();
        }

        public static IRepresentanteRepositorio GetRepresentanteRepositorio()
        {
            return new RepresentanteRepositorio();
        }

        public static IGerenteRepositorio GetGerenteRepositorio()
        {
            return new GerenteRepositorio();
        }

        public static ICidadeRepositorio GetCidadeRepositorio()
        {
            return new CidadeRepositorio();
        }

        public static IGerenteConfigGeoRepositorio GetGerenteConfigGeoRepositorio()
        {
            return new GerenteConfigGeoRepositorio();
        }

        public static IGerenteConfigVarejoRepositorio GetGerenteConfigVarejoRepositorio()
        {
            return new GerenteConfigVarejoRepositorio();
        }


        // issue 10


        // issue 11

    }
}
