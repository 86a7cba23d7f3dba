/*
 * Reads commercial client groups from ksClienteGrupoComercial, either filtered by a name fragment
 * or limited to the groups a manager has in ksGerenteConfigGeo. Both queries share the Lista
 * mapper and return groups sorted by name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ClienteGrupoRepositorio : RepositorioBase, IClienteGrupoRepositorio
    {
        private static List<ClienteGrupo> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new ClienteGrupo { clienteGrupoComercialId = Texto(r, "clienteGrupoComercialId"), clienteGrupoComercialNome = Texto(r, "clienteGrupoComercialNome") }).ToList();
        }

        public List<ClienteGrupo> Listar()
        {
            return Listar(null);
        }

        /// <summary>
        /// The fragment is wrapped in % on both sides, so "ab" matches any name containing ab. A
        /// null nome becomes '' and matches every group whose name is not null.
        /// </summary>
        public List<ClienteGrupo> Listar(string nome)
        {
            return Lista(Consultar("SELECT * FROM ksClienteGrupoComercial WHERE clienteGrupoComercialNome LIKE '%' || COALESCE(@p0, '') || '%' ORDER BY clienteGrupoComercialNome", nome));
        }

        public List<ClienteGrupo> ListarSelecionados(int gerenteId)
        {
            return Lista(Consultar("SELECT * FROM ksClienteGrupoComercial WHERE clienteGrupoComercialId IN (SELECT clienteGrupoComercialId FROM ksGerenteConfigGeo WHERE gerenteId = @p0) ORDER BY clienteGrupoComercialNome", gerenteId));
        }
    }
}
