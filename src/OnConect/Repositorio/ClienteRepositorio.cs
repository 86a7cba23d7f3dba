/*
 * Looks up customers in ksHistCliente whose company name matches a LIKE pattern, returning ERP id,
 * name, city and state, sorted by name and then by id.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>The customers are those the invoice lines of ksHistCliente name, one per ERP id.</summary>
    public class ClienteRepositorio : RepositorioBase, IClienteRepositorio
    {
        /// <summary>
        /// likePattern goes to LIKE as given, so the caller adds any % wildcards.
        /// </summary>
        public List<Cliente> Listar(string likePattern)
        {
            return Consultar(@"SELECT clienteErp, clienteRazao, clienteCidade, clienteEstado FROM ksHistCliente
                WHERE clienteRazao LIKE @p0 GROUP BY clienteErp ORDER BY clienteRazao, clienteErp", likePattern).Rows.Cast<DataRow>()
                .Select(r => new Cliente { clienteErp = Texto(r, "clienteErp"), clienteRazao = Texto(r, "clienteRazao"), clienteCidade = Texto(r, "clienteCidade"), clienteEstado = Texto(r, "clienteEstado") }).ToList();
        }
    }
}
