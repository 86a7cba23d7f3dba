using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IReembolsoRegraRepositorio
    {
        List<Estabelecimento> listarEstab();

        List<TipoRole> listarTipo();

        List<ReembolsoRegra> Listar();

        /// <summary>
        /// The rules matching the LIKE patterns given for establishment, product and client or
        /// doctor name; establishment "0" ("Todas") matches all, and type -1 any type.
        /// </summary>
        List<ReembolsoRegra> Listar(string cod_estabel, string itemId, int idTipoRole, string cliMedDesc);

        /// <summary>The rule with that id, or null.</summary>
        ReembolsoRegra getUnique(int idRole);

        void Incluir(ReembolsoRegra regra);

        void Modificar(ReembolsoRegra regra);
    }
}
