/*
 * One invoice line of the sales figures as IFatBiRepositorio.Listar returns it. It carries the
 * establishment, invoice, customer and group, representative, state and city, product and supplier
 * that the repository's filters act on. It also holds the line's quantity, value and curve.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class FatBi
    {
        /// <summary>
        /// "Devol" for returns or "Fatur" for sales, the same values the repository's tipo filter
        /// takes.
        /// </summary>
        public string Tipo { get; set; }
        public string Estabelecimento { get; set; }
        public string NotaFiscal { get; set; }
        public DateTime Emissao { get; set; }
        public string ClienteCodigo { get; set; }
        public string ClienteNome { get; set; }
        public string GrupoCliente { get; set; }
        public string Representante { get; set; }
        public string UF { get; set; }
        public string Cidade { get; set; }
        public string ProdutoCodigo { get; set; }
        public string ProdutoDescricao { get; set; }
        public string FornecedorCodigo { get; set; }
        public string FornecedorNome { get; set; }
        public decimal Quantidade { get; set; }
        /// <summary>Returns are negative.</summary>
        public decimal Valor { get; set; }
        public string Curva { get; set; }
        public string CodCurva { get; set; }
    }
}
