/*
 * One serializable product's month totals, keyed by item id and description: invoiced, returned
 * and net.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class OperaPayProduto
    {
        public string itemId { get; set; }
        public string itemDescricao { get; set; }
        public decimal faturado { get; set; }
        public decimal devolvido { get; set; }
        public decimal liquido { get; set; }
    }
}
