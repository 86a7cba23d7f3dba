using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ControleDevolucaoRepositorio : RepositorioBase, IControleDevolucaoRepositorio { }
}
