/*
 * Holds one row of the mobile price table: the item and the establishment with their descriptions,
 * product details kept as text, and eight decimal prices. ITabelaPrecoMobileRepositorio.Inserir
 * expects its DataTable columns to be named as these properties, so renaming a property means
 * renaming that column too.
 */
using System;

namespace OnConect.Dominio
{
    /// <summary>One item's prices at one establishment, as imported from the mobile price table.</summary>
    [Serializable]
    public class TabelaPrecoMobile
    {
        /// <summary>
        /// ItemId and EstabelecimentoId together pick one row, as Listar(estabelecimentoId, itemId)
        /// looks it up.
        /// </summary>
        public string ItemId { get; set; }
        public string ItemDescricao { get; set; }
        public int EstabelecimentoId { get; set; }
        public string EstabelecimentoDescricao { get; set; }
        public string Laboratorio { get; set; }
        public string Tipo { get; set; }
        public string NomeQuimico { get; set; }
        public string NCM { get; set; }
        public string Categoria { get; set; }
        public string EAN { get; set; }
        public string Observacoes { get; set; }
        public string Hospitalar { get; set; }
        public string Lista { get; set; }
        public decimal Preco_17 { get; set; }
        public decimal Preco_17_5 { get; set; }
        public decimal Preco_18 { get; set; }
        public decimal Preco_20 { get; set; }
        public decimal PF_CMED_17 { get; set; }
        public decimal PF_CMED_17_5 { get; set; }
        public decimal PF_CMED_18 { get; set; }
        public decimal PF_CMED_20 { get; set; }
    }
}
