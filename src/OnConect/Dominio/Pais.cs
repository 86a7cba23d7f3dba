/*
 * A serializable country: its id and its name.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Pais
    {
        public string paisId { get; set; }
        public string paisNome { get; set; }
    }
}
