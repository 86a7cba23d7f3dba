/*
 * A serializable city registered for a state; ufCapital holds its name, which CidadeRepositorio
 * reads as the city.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class UFCapitais
    {
        public int idUfCapital { get; set; }
        public string paisId { get; set; }
        public string ufId { get; set; }
        public string ufCapital { get; set; }
    }
}
