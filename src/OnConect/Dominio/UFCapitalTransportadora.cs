/*
 * A serializable carrier assignment of one establishment for one state, holding capital and
 * interior carrier ids and a Redesp pair for each. GetTransportadoraUfCapitalInterior picks the
 * capital or the interior carrier by city.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class UFCapitalTransportadora
    {
        public int idUfCapitalTransportadora { get; set; }
        public string estabelecimentoId { get; set; }
        public string ufId { get; set; }
        public string IdUfCapital { get; set; }
        public string transportadoraIdCapital { get; set; }
        public string transportadoraIdInterior { get; set; }
        public string transportadoraIdRedespCapital { get; set; }
        public string transportadoraIdRedespInterior { get; set; }
    }
}
