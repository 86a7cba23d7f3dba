using System.Collections.Generic;

namespace OnConect.Dominio
{
    /// <summary>An issuer's (emissor, a usuarioId) orders of a month, their totals and the sales accounts with their targets.</summary>
    public interface IOperaPayRepositorio
    {
        /// <summary>An empty UsuarioMeta (target 0) when the issuer has none.</summary>
        UsuarioMeta GetMeta(string emissor);

        decimal TotalFat(string emissor, int mes, int ano);

        decimal TotalDev(string emissor, int mes, int ano);

        /// <summary>Invoiced less returns.</summary>
        decimal TotalLiquido(string emissor, int mes, int ano);

        List<OpStatus> ListOpStatus(string emissor, int mes, int ano);

        List<OpStatusDetalhe> ListOpStatusDetalhe(string emissor, int mes, int ano, string status);

        /// <summary>The sales accounts of a market, the best first.</summary>
        List<OperaPay> Listar(int mes, int ano, string mercado);

        List<OperaPayDia> ListarDia(int mes, int ano, string emissor);

        List<OperaPayProduto> ListarProd(int mes, int ano, string emissor);

        /// <summary>The issuers of a sales account, the best first (codigo is the usuarioId).</summary>
        List<OperaPay> ListarCelula(int mes, int ano, string conta);

        List<OperaPayDia> ListarCelulaDia(int mes, int ano, string conta);
    }
}
