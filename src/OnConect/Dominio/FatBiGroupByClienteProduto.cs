/*
 * One row per customer and product from ListarGroupbyClieProd, with the quantity, value and curve
 * fields that the line-level FatBi also has.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class FatBiGroupByClienteProduto
    {
        public string ClienteCodigo { get; set; }
        public string ClienteNome { get; set; }
        public string ProdutoCodigo { get; set; }
        public string ProdutoDescricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public string Curva { get; set; }
        public string CodCurva { get; set; }
    }
}
