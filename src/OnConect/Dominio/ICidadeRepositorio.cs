using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface ICidadeRepositorio
    {
        /// <summary>The cities of a state whose name contains cidade (null or empty: all).</summary>
        List<Cidade> Listar(string uf, string cidade);

        /// <summary>The cities saved in a manager's configuration.</summary>
        List<Cidade> ListarSelecionados(int gerenteId);
    }
}
