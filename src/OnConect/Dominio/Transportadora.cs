/*
 * A serializable carrier: its id and its name.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Transportadora
    {
        public string transportadoraId { get; set; }
        public string transportadoraNome { get; set; }
    }
}
