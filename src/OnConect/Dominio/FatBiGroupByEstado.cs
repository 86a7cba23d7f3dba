/*
 * One row per state from ListarGroupByEstado: the UF code, the state's name, the quantity and
 * value, and the curve fields.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class FatBiGroupByEstado
    {
        public string UF { get; set; }
        public string EstadoNome { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public string Curva { get; set; }
        public string CodCurva { get; set; }
    }
}
