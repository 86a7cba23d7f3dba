/*
 * Hands out repository instances: every getter creates a new object on each call, and nothing is
 * cached or shared between calls. The three static properties hold the provider name, the
 * connection string and the repository type as process-wide state. None of the getters reads them,
 * and TipoRepositorio does not change which class a getter returns.
 */
using OnConect.Dominio;

namespace OnConect.Repositorio.Factory
{
    /// <summary>
    /// Only AdoNet is defined.
    /// </summary>
    public enum TipoRepositorio
    {
        /// <summary>
        /// An unset property of this type holds 0, which names no member.
        /// </summary>
        AdoNet = 1
    }

    /// <summary>Set by each page from "defaultConnection" and the app setting "TipoRepositorio".</summary>
    public static class RepositorioFactory
    {
        /// <summary>
        /// These are static and settable from anywhere, so a value set by one page is the value
        /// every later caller sees.
        /// </summary>
        public static string ProviderName { get; set; }
        public static string ConnectionString { get; set; }
        public static TipoRepositorio TipoRepositorio { get; set; }

        /// <summary>
        /// Because each call returns a fresh instance, state held in one repository object is never
        /// visible through another.
        /// </summary>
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

        public static IUfCapitalRepositorio GetUfCapitalRepositorio()
        {
            return new UfCapitalRepositorio();
        }

        public static IPaisRepositorio GetPaisRepositorio()
        {
            return new PaisRepositorio();
        }

        public static ITransportadoraRepositorio GetTransportadoraRepositorio()
        {
            return new TransportadoraRepositorio();
        }

        public static IItemDeptoRepositorio GetItemDeptoRepositorio()
        {
            return new ItemDeptoRepositorio();
        }

        public static IItemDeptoDetailRepositorio GetItemDeptoDetailRepositorio()
        {
            return new ItemDeptoDetailRepositorio();
        }

        public static IReembolsoRegraRepositorio GetReembolsoRegraRepositorio()
        {
            return new ReembolsoRegraRepositorio();
        }

        /// <summary>
        /// Here the return type is IReembolsoRegraMercado, the interface that
        /// ReembolsoRegraMercadoRepositorio is handed out as.
        /// </summary>
        public static IReembolsoRegraMercado GetReembolsoRegraMercadoRepositorio()
        {
            return new ReembolsoRegraMercadoRepositorio();
        }

        public static ITabelaPrecoMobileRepositorio GetTabelaPrecoMobileRepositorio()
        {
            return new TabelaPrecoMobileRepositorio();
        }

        public static IHistoricoTabelaPrecoMobileRepositorio GetHistoricoTabelaPrecoMobileRepositorio()
        {
            return new HistoricoTabelaPrecoMobileRepositorio();
        }

        public static IPedidoReservaRepositorio GetPedidoReservaRepositorio()
        {
            return new PedidoReservaRepositorio();
        }

        public static IOperaPayRepositorio GetOperaPayRepositorio()
        {
            return new OperaPayRepositorio();
        }

        public static IClienteRepositorio GetClienteRepositorio()
        {
            return new ClienteRepositorio();
        }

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

        public static IControleDevolucaoRepositorio GetControleDevolucaoRepositorio()
        {
            return new ControleDevolucaoRepositorio();
        }

        public static IHistClienteRepositorio GetHistClienteRepositorio()
        {
            return new HistClienteRepositorio();
        }

        public static INaviLogRepositorio GetNaviLogRepositorio()
        {
            return new NaviLogRepositorio();
        }

        public static IRelatorioReembolsoRepositorio GetRelatorioReembolsoRepositorio()
        {
            return new RelatorioReembolsoRepositorio();
        }
    }
}
