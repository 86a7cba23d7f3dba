/*
 * A serializable product: its id and the "id - description" text that ProdutoRepositorio builds in
 * SQL.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Produto
    {
        public string itemId { get; set; }
        public string itemDescricaoFull { get; set; }
    }
}
