/*
 * A serializable state: its id, its country's id and its name.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class UF
    {
        public string ufId { get; set; }
        public string paisId { get; set; }
        public string estadoNome { get; set; }
    }
}
