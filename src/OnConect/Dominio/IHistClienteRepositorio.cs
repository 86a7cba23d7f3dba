using System;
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

        /// <summary>
        /// The invoice lines issued from inicio to final (DateTime.MinValue: no end), newest first, of the
        /// establishment and product given (empty = any), where busca (empty = any) matches the field that
        /// tipoBusca names: "erpId" the customer's ERP id, "cliente" part of the company name, "pedido" the
        /// order, "nota" the invoice.
        /// </summary>
        List<HistCliente> Listar(DateTime inicio, DateTime final, string loja, string prod, string tipoBusca, string busca);

        /// <summary>The lines of one invoice, with what is left to return of each.</summary>
        List<HistCliente> SelectToDevolut(string estabelecimentoId, string pedido, string notaFiscal, string serie);

        /// <summary>The lines of a return's invoice, with what is left to return and what this return returns.</summary>
        List<HistCliente> SelectToDevolut(int fadId);
    }
}
