using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IGerenteRepositorio
    {
        /// <summary>Managers whose name contains nome.</summary>
        List<Gerente> Lista(string nome);

        /// <summary>The manager of a user; an empty Gerente when the user is no manager.</summary>
        Gerente ListaUnico(string usuarioId);

        Gerente ListaUnico(int id);

        /// <summary>Sets type and curve flag and clears the manager's saved products, regions and outlets.</summary>
        void AlteraConfiguracoesGerente(int id, int tipo, int exibeCurva);
    }
}
