/*
 * One returned line of a return: the item, lot and lot validity, operation nature, original
 * quantity and unit price of the invoice line, plus the quantity returned and its total value.
 */
using System;

namespace OnConect.Dominio
{
    public class ControleDevolucaoItem
    {
        public int fadId { get; set; }
        public string fadCodItem { get; set; }
        public string fadDescItem { get; set; }
        public string fadLote { get; set; }
        public DateTime fadDtValidLote { get; set; }
        public string fadNatOp { get; set; }
        public int fadQtdOrig { get; set; }
        public int fadQtdDevolucao { get; set; }
        public decimal fadPrecoUnit { get; set; }
        public decimal fadTotalDevolucao { get; set; }
    }
}
