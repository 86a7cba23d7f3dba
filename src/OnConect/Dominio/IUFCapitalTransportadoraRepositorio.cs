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
    }
}
