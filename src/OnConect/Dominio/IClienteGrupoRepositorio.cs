using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IClienteGrupoRepositorio
    {
        List<ClienteGrupo> Listar();

        /// <summary>The groups whose name contains nome (null or empty: all).</summary>
        List<ClienteGrupo> Listar(string nome);

        /// <summary>The groups saved in a manager's configuration.</summary>
        List<ClienteGrupo> ListarSelecionados(int gerenteId);
    }
}
