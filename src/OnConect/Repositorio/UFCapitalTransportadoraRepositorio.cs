using System.Data;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class UFCapitalTransportadoraRepositorio : RepositorioBase, IUFCapitalTransportadoraRepositorio
    {
        public string GetTransportadoraUfCapitalInterior(string estabelecimentoId, string ufId, string cidade)
        {
            DataTable tabela = Consultar(
                "SELECT CASE WHEN upper(c.ufCapital) = upper(@p2) THEN t.transportadoraIdCapital ELSE t.transportadoraIdInterior END AS transportadoraId " +
                "FROM ksUFCapitalTransportadora t LEFT JOIN ksUFCapital c ON c.idUfCapital = t.IdUfCapital " +
                "WHERE t.estabelecimentoId = @p0 AND t.ufId = @p1", estabelecimentoId, ufId, cidade);
            return tabela.Rows.Count == 0 ? null : Texto(tabela.Rows[0], "transportadoraId");
        }
    }
}
