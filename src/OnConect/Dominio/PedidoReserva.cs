/*
 * One serializable reservation line as IPedidoReservaRepositorio.Listar returns it: order id and
 * date, establishment name, item, quantity, user name and business unit description.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class PedidoReserva
    {
        public string pedidoId { get; set; }
        public DateTime pedidoData { get; set; }
        public string estabelecimentoRazaoSocial { get; set; }
        public string itemId { get; set; }
        public string itemDescricao { get; set; }
        public decimal quantidade { get; set; }
        public string usuarioNome { get; set; }
        public string unidadeNegocioDescricao { get; set; }
    }
}
