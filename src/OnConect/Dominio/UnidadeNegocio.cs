/*
 * A serializable business unit: its id and its description.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class UnidadeNegocio
    {
        public string unidadeNegocioId { get; set; }
        public string unidadeNegocioDescricao { get; set; }
    }
}
