using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IPedidoReservaRepositorio
    {
        /// <summary>The reservations of the last "mes" months; an empty filter takes all.</summary>
        List<PedidoReserva> Listar(int mes, string estabelecimentoId, string itemId, string usuarioId, string unidadeNegocioId);
    }
}
