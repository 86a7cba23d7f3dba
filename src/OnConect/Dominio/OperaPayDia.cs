/*
 * One serializable day of a month's totals: invoiced, returned and net amounts.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class OperaPayDia
    {
        public DateTime dia { get; set; }
        public decimal faturado { get; set; }
        public decimal devolvido { get; set; }
        public decimal liquido { get; set; }
    }
}
