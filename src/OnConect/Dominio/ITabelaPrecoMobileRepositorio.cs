using System.Collections.Generic;
using System.Data;

namespace OnConect.Dominio
{
    public interface ITabelaPrecoMobileRepositorio
    {
        List<TabelaPrecoMobile> Listar();

        /// <summary>The item's prices at the establishment; null when none.</summary>
        TabelaPrecoMobile Listar(int estabelecimentoId, string itemId);

        /// <summary>Replaces the stored table with the rows given (columns named as TabelaPrecoMobile's properties).</summary>
        bool Inserir(DataTable tabela);
    }
}
