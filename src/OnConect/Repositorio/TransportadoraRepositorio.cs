/*
 * Reads every carrier in ksTransportadora, ordered by name, into Transportadora objects. Only the
 * id and name are kept from the columns that SELECT * returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class TransportadoraRepositorio : RepositorioBase, ITransportadoraRepositorio
    {
        public List<Transportadora> Listar()
        {
            return Consultar("SELECT * FROM ksTransportadora ORDER BY transportadoraNome").Rows.Cast<DataRow>()
                .Select(r => new Transportadora { transportadoraId = Texto(r, "transportadoraId"), transportadoraNome = Texto(r, "transportadoraNome") }).ToList();
        }
    }
}
