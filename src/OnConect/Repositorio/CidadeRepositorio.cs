/*
 * Lists cities as Cidade objects: the cities registered for a state in ksUFCapital, or the cities
 * a manager has chosen in the geo config table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>The cities are those registered per state in ksUFCapital.</summary>
    public class CidadeRepositorio : RepositorioBase, ICidadeRepositorio
    {
        private static List<Cidade> Lista(DataTable tabela)
        {
            // DescricaoCompleta joins state and city with a pipe; for example, SP and Campinas
            // give "SP|Campinas".
            return tabela.Rows.Cast<DataRow>().Select(r => new Cidade { Descricao = Texto(r, "cidade"), DescricaoCompleta = Texto(r, "ufId") + "|" + Texto(r, "cidade") }).ToList();
        }

        public List<Cidade> Listar(string uf, string cidade)
        {
            // DISTINCT folds a city registered twice for the state into one entry, and a null
            // cidade lists all of the state's cities.
            return Lista(Consultar("SELECT DISTINCT ufId, ufCapital AS cidade FROM ksUFCapital WHERE paisId = '001' AND ufId = @p0 AND ufCapital LIKE '%' || COALESCE(@p1, '') || '%' ORDER BY ufCapital", uf, cidade));
        }

        public List<Cidade> ListarSelecionados(int gerenteId)
        {
            return Lista(Consultar("SELECT DISTINCT ufId, cidade FROM ksGerenteConfigGeo WHERE gerenteId = @p0 ORDER BY cidade", gerenteId));
        }
    }
}
