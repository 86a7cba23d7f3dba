/*
 * Lists the users whose usuarioTipoId is 'REP', sorted by name. Each one becomes a Representante
 * holding only its id and name, read through RepositorioBase.Consultar on a connection opened for
 * that call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>The representatives are the users of type "REP".</summary>
    public class RepresentanteRepositorio : RepositorioBase, IRepresentanteRepositorio
    {
        public List<Representante> Listar()
        {
            return Consultar("SELECT usuarioId, usuarioNome FROM ksUsuario WHERE usuarioTipoId = 'REP' ORDER BY usuarioNome").Rows.Cast<DataRow>()
                .Select(r => new Representante { representanteId = Texto(r, "usuarioId"), representanteNome = Texto(r, "usuarioNome") }).ToList();
        }
    }
}
