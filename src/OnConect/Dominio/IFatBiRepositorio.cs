using System.Collections.Generic;

namespace OnConect.Dominio
{
    /// <summary>
    /// Invoice lines. tipo is "Devol" (returns), "Fatur" (sales) or null (both). Each text filter
    /// has a search type (0 contains, 1 starts with, 2 ends with, 3 equals); empty texts and ids
    /// filter nothing. Dates are dd/MM/yyyy, null or empty for an open end. idGerente (a user id)
    /// limits the rows to that manager's configuration; a user who is no manager sees every row.
    /// </summary>
    public interface IFatBiRepositorio
    {
        List<FatBi> Listar(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim);

        List<FatBiGroupByEstado> ListarGroupByEstado(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva);

        List<FatBiGroupByRepresentante> ListarGroupByRepresentante(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva);

        List<FatBiGroupByClienteProduto> ListarGroupbyClieProd(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva);

        decimal GetSubtotal(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente);
    }
}
