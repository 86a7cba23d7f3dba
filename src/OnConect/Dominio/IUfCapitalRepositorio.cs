using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IUfCapitalRepositorio
    {
        /// <summary>null when no city has that id.</summary>
        UFCapitais getUnique(int idUfCapital);

        /// <summary>The cities registered for one state.</summary>
        List<UFCapitais> Listar(string ufId);

        /// <summary>The cities whose state or name contains the text; null lists them all.</summary>
        List<UFCapitais> ListarFiltro(string filtro);

        void Adicionar(UFCapitais ufCapital);

        void Editar(UFCapitais ufCapital);
    }
}
