/*
 * Adds one row to ksGerenteConfigGeo that links a manager id to a clienteGrupoComercialId, a ufId
 * and a city; nothing is read back.
 */
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class GerenteConfigGeoRepositorio : RepositorioBase, IGerenteConfigGeoRepositorio
    {
        public void AdicionaConfig(int gerenteId, string grupo, string uf, string cidade)
        {
            Executar("INSERT INTO ksGerenteConfigGeo (gerenteId, clienteGrupoComercialId, ufId, cidade) VALUES (@p0, @p1, @p2, @p3)", gerenteId, grupo, uf, cidade);
        }
    }
}
