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
    }
}
