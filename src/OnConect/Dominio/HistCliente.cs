using System;

namespace OnConect.Dominio
{
    /// <summary>
    /// One line of a customer's invoice (table ksHistCliente). No property is null, so lists of
    /// it export to Excel. quantidadeSaldo and quantidadeDevolucao are filled only for returns
    /// (SelectToDevolut): what is left to return, and what the return at hand returns.
    /// </summary>
    public class HistCliente
    {
        public string estabelecimentoId { get; set; }
        public string nr_pedCli { get; set; }
        public string nr_nota_fis { get; set; }
        public string serie { get; set; }
        public DateTime dataEmissao { get; set; }
        public string clienteErp { get; set; }
        public string clienteRazao { get; set; }
        public string clienteEndereco { get; set; }
        public string clienteBairro { get; set; }
        public string clienteCidade { get; set; }
        public string clienteCep { get; set; }
        public string clienteEstado { get; set; }
        public string clienteTransporta { get; set; }
        public string obsNota { get; set; }
        public decimal valorTotalNf { get; set; }
        public string itemId { get; set; }
        public string itemDescricao { get; set; }
        public string lote { get; set; }
        /// <summary>dd/MM/yyyy, or empty when the line has no lot.</summary>
        public string dataValidadeLote { get; set; }
        public int quantidade { get; set; }
        public decimal precoUnitario { get; set; }
        public decimal valorTotalItem { get; set; }
        public string natOperacao { get; set; }
        public int quantidadeSaldo { get; set; }
        public int quantidadeDevolucao { get; set; }
    }
}
