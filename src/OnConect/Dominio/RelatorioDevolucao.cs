using System;

namespace OnConect.Dominio
{
    /// <summary>One returned item with its return's header, as the Excel report lists it (no property is null).</summary>
    public class RelatorioDevolucao
    {
        public int fadId { get; set; }
        public DateTime fadDataEmiss { get; set; }
        public string usuarioId { get; set; }
        public string estabelecimentoId { get; set; }
        public string nr_pedCli { get; set; }
        public string nr_nota_fis { get; set; }
        public string serie { get; set; }
        public string motivoDevolucao { get; set; }
        public string fadTipoDev { get; set; }
        public string fadCodItem { get; set; }
        public string fadDescItem { get; set; }
        public string fadLote { get; set; }
        public int fadQtdDevolucao { get; set; }
        public decimal fadPrecoUnit { get; set; }
        public decimal fadTotalDevolucao { get; set; }
    }
}
