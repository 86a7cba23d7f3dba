using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IUFCapitalTransportadoraRepositorio
    {
        /// <summary>
        /// The carrier that the establishment uses for that city of that state: the capital's
        /// carrier when the city is the state's registered capital, else the interior's; null when
        /// the establishment has no assignment for the state.
        /// </summary>
        string GetTransportadoraUfCapitalInterior(string estabelecimentoId, string ufId, string cidade);

        /// <summary>The assignments whose establishment, state or city contains the text; null lists them all.</summary>
        List<UFCapitalTransportadora> Listar(string filtro);

        /// <summary>null when no assignment has that id.</summary>
        UFCapitalTransportadora getUnique(int idUfCapitalTransportadora);

        /// <summary>The state is taken from the city (IdUfCapital).</summary>
        void Adicionar(UFCapitalTransportadora ufCapitalTransportadora);

        /// <summary>The state is taken from the city (IdUfCapital).</summary>
        void Editar(UFCapitalTransportadora ufCapitalTransportadora);
    }
}
