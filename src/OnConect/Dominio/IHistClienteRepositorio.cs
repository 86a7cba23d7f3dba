using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IHistClienteRepositorio
    {
        /// <summary>
        /// The invoices (one row each) that match: establishment, order, invoice, series and product
        /// as LIKE patterns ("%" = any), and the customer's ERP id (empty = any).
        /// </summary>
        List<HistCliente> Listar(string estabelecimentoId, string pedido, string notaFiscal, string serie, string produto, string clienteErp);

        /// <summary>The lines of one invoice, with what is left to return of each.</summary>
        List<HistCliente> SelectToDevolut(string estabelecimentoId, string pedido, string notaFiscal, string serie);

        /// <summary>The lines of a return's invoice, with what is left to return and what this return returns.</summary>
        List<HistCliente> SelectToDevolut(int fadId);
    }
}
