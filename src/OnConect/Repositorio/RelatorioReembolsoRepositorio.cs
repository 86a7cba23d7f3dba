/*
 * Declares no members of its own and only inherits RepositorioBase's protected query helpers.
 */
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class RelatorioReembolsoRepositorio : RepositorioBase, IRelatorioReembolsoRepositorio
    {
    }
}
