/*
 * One serializable order line under a status: order id, date, item description and value.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class OpStatusDetalhe
    {
        public string pedidoId { get; set; }
        public DateTime opData { get; set; }
        public string itemDescricao { get; set; }
        public decimal valor { get; set; }
    }
}
