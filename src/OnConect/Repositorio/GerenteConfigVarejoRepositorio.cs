/*
 * Adds one row to ksGerenteConfigVarejo that links a manager id to an establishment id; the
 * insert's result is not read back.
 */
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class GerenteConfigVarejoRepositorio : RepositorioBase, IGerenteConfigVarejoRepositorio
    {
        public void AddConfig(int gerenteId, string estabelecimentoId)
        {
            Executar("INSERT INTO ksGerenteConfigVarejo (gerenteId, estabelecimentoId) VALUES (@p0, @p1)", gerenteId, estabelecimentoId);
        }
    }
}
