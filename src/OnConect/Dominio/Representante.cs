/*
 * A serializable sales representative: its id and its name.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Representante
    {
        public string representanteId { get; set; }
        public string representanteNome { get; set; }
    }
}
