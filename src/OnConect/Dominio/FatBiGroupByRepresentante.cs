/*
 * One row per sales representative from ListarGroupByRepresentante, with its quantity and value
 * and no curve fields.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class FatBiGroupByRepresentante
    {
        public string RepresentanteId { get; set; }
        public string RepresentanteNome { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
    }
}
