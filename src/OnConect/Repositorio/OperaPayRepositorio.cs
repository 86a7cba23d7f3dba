/*
 * Builds sales figures for one month from the ksOperaPay orders. For one issuer it gives totals,
 * status counts and daily and product breakdowns; it also ranks the accounts of a market and the
 * users within an account. Every query filters the month through NoMes, which holds month and year
 * at @p1 and @p2, so the issuer, account or market always takes @p0 and any extra filter comes
 * after. Users are tied to accounts through ksUsuarioMeta, which also holds each user's target.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>Over ksOperaPay (orders), ksUsuarioMeta (issuer's account and target) and ksContaVenda (accounts and markets).</summary>
    public class OperaPayRepositorio : RepositorioBase, IOperaPayRepositorio
    {
        // The month and year are always @p1 and @p2.
        private const string NoMes = "CAST(strftime('%m', o.opData) AS INTEGER) = @p1 AND CAST(strftime('%Y', o.opData) AS INTEGER) = @p2";

        /// <summary>
        /// SUM over no rows, or over a null column, gives DBNull, which counts as 0 here.
        /// </summary>
        private static decimal Valor(DataRow linha, string coluna)
        {
            return linha[coluna] == DBNull.Value ? 0 : Convert.ToDecimal(linha[coluna]);
        }

        /// <summary>
        /// SUM without GROUP BY always returns one row, so Rows[0] exists even for a month with no
        /// orders, and Valor turns its null into 0. coluna is spliced into the SQL text, so it must
        /// be a column expression.
        /// </summary>
        private static decimal Total(string coluna, string emissor, int mes, int ano)
        {
            return Valor(Consultar("SELECT SUM(" + coluna + ") AS total FROM ksOperaPay o WHERE o.usuarioId = @p0 AND " + NoMes, emissor, mes, ano).Rows[0], "total");
        }

        private static List<OperaPay> Ranking(DataTable tabela)
        {
            // percentual is faturado divided by meta, times 100, rounded to 2 places, and 0 when
            // there is no target: 1500 sold against 2000 gives 75.00.
            return tabela.Rows.Cast<DataRow>().Select(r => new OperaPay
            {
                codigo = Texto(r, "codigo"),
                nome = Texto(r, "nome") ?? "",
                faturado = Valor(r, "faturado"),
                meta = Valor(r, "meta"),
                percentual = Valor(r, "meta") == 0 ? 0 : Math.Round(Valor(r, "faturado") / Valor(r, "meta") * 100, 2)
            }).ToList();
        }

        private static List<OperaPayDia> Dias(DataTable tabela)
        {
            // liquido is worked out here, not in SQL: faturado 800 and devolvido 150 give 650.
            return tabela.Rows.Cast<DataRow>().Select(r => new OperaPayDia
            {
                dia = Convert.ToDateTime(r["dia"]),
                faturado = Valor(r, "faturado"),
                devolvido = Valor(r, "devolvido"),
                liquido = Valor(r, "faturado") - Valor(r, "devolvido")
            }).ToList();
        }

        public UsuarioMeta GetMeta(string emissor)
        {
            // The LEFT JOIN leaves tipoMercado null when the user's account is missing; if the
            // user has several ksUsuarioMeta rows, only the first one is used.
            DataTable tabela = Consultar("SELECT c.tipoMercado, m.usuarioMeta FROM ksUsuarioMeta m LEFT JOIN ksContaVenda c ON c.contaId = m.contaId WHERE m.usuarioId = @p0", emissor);
            // A user with no target row gets an empty UsuarioMeta.
            if (tabela.Rows.Count == 0)
                return new UsuarioMeta();
            return new UsuarioMeta { tipoMercado = Texto(tabela.Rows[0], "tipoMercado"), UsuarioMEta = Valor(tabela.Rows[0], "usuarioMeta") };
        }

        public decimal TotalFat(string emissor, int mes, int ano)
        {
            return Total("o.opFaturado", emissor, mes, ano);
        }

        public decimal TotalDev(string emissor, int mes, int ano)
        {
            return Total("o.opDevolvido", emissor, mes, ano);
        }

        public decimal TotalLiquido(string emissor, int mes, int ano)
        {
            // Net is worked out row by row as faturado minus devolvido; a row with either value
            // null adds nothing to the sum.
            return Total("o.opFaturado - o.opDevolvido", emissor, mes, ano);
        }

        public List<OpStatus> ListOpStatus(string emissor, int mes, int ano)
        {
            // Counts and sums the month's orders for each opStatus; COUNT(*) includes rows whose
            // opValor is null, but SUM skips them.
            return Consultar("SELECT o.opStatus, COUNT(*) AS quantidade, SUM(o.opValor) AS valor FROM ksOperaPay o WHERE o.usuarioId = @p0 AND " + NoMes +
                " GROUP BY o.opStatus ORDER BY o.opStatus", emissor, mes, ano).Rows.Cast<DataRow>()
                .Select(r => new OpStatus { status = Texto(r, "opStatus"), quantidade = Convert.ToInt32(r["quantidade"]), valor = Valor(r, "valor") }).ToList();
        }

        public List<OpStatusDetalhe> ListOpStatusDetalhe(string emissor, int mes, int ano, string status)
        {
            // status goes at @p3 because NoMes holds @p1 and @p2; the description falls back to
            // the item id when the product is unknown.
            return Consultar("SELECT o.pedidoId, o.opData, COALESCE(p.itemDescricao, o.itemId) AS itemDescricao, o.opValor FROM ksOperaPay o LEFT JOIN ksProduto p ON p.itemId = o.itemId" +
                " WHERE o.usuarioId = @p0 AND " + NoMes + " AND o.opStatus = @p3 ORDER BY o.opData, o.pedidoId", emissor, mes, ano, status).Rows.Cast<DataRow>()
                .Select(r => new OpStatusDetalhe { pedidoId = Texto(r, "pedidoId"), opData = Convert.ToDateTime(r["opData"]), itemDescricao = Texto(r, "itemDescricao"), valor = Valor(r, "opValor") }).ToList();
        }

        public List<OperaPay> Listar(int mes, int ano, string mercado)
        {
            // For each account in the market, faturado nets the month's orders of all users linked
            // to it, while meta sums their targets with no month filter. An account with no orders
            // gets a null faturado, sorts last and shows 0.
            return Ranking(Consultar("SELECT c.contaId AS codigo, c.contaNome AS nome," +
                " (SELECT SUM(o.opFaturado - o.opDevolvido) FROM ksOperaPay o JOIN ksUsuarioMeta m ON m.usuarioId = o.usuarioId WHERE m.contaId = c.contaId AND " + NoMes + ") AS faturado," +
                " (SELECT SUM(m.usuarioMeta) FROM ksUsuarioMeta m WHERE m.contaId = c.contaId) AS meta" +
                " FROM ksContaVenda c WHERE c.tipoMercado = @p0 ORDER BY COALESCE(faturado, 0) DESC, c.contaNome", mercado, mes, ano));
        }

        public List<OperaPayDia> ListarDia(int mes, int ano, string emissor)
        {
            // date() drops the time, so all of a day's orders fall into one group; days without
            // orders are left out, not shown as zero.
            return Dias(Consultar("SELECT date(o.opData) AS dia, SUM(o.opFaturado) AS faturado, SUM(o.opDevolvido) AS devolvido FROM ksOperaPay o" +
                " WHERE o.usuarioId = @p0 AND " + NoMes + " GROUP BY date(o.opData) ORDER BY dia", emissor, mes, ano));
        }

        public List<OperaPayProduto> ListarProd(int mes, int ano, string emissor)
        {
            // Ranks products by net value, highest first, with itemId breaking ties; an unknown
            // product gets an empty description.
            return Consultar("SELECT o.itemId, COALESCE(p.itemDescricao, '') AS itemDescricao, SUM(o.opFaturado) AS faturado, SUM(o.opDevolvido) AS devolvido" +
                " FROM ksOperaPay o LEFT JOIN ksProduto p ON p.itemId = o.itemId WHERE o.usuarioId = @p0 AND " + NoMes +
                " GROUP BY o.itemId ORDER BY SUM(o.opFaturado - o.opDevolvido) DESC, o.itemId", emissor, mes, ano).Rows.Cast<DataRow>()
                .Select(r => new OperaPayProduto
                {
                    itemId = Texto(r, "itemId"),
                    itemDescricao = Texto(r, "itemDescricao"),
                    faturado = Valor(r, "faturado"),
                    devolvido = Valor(r, "devolvido"),
                    liquido = Valor(r, "faturado") - Valor(r, "devolvido")
                }).ToList();
        }

        public List<OperaPay> ListarCelula(int mes, int ano, string conta)
        {
            // Returns one row for each ksUsuarioMeta row of the account; a user missing from
            // ksUsuario has a null name, which Ranking maps to ''.
            return Ranking(Consultar("SELECT m.usuarioId AS codigo, u.usuarioNome AS nome, m.usuarioMeta AS meta," +
                " (SELECT SUM(o.opFaturado - o.opDevolvido) FROM ksOperaPay o WHERE o.usuarioId = m.usuarioId AND " + NoMes + ") AS faturado" +
                " FROM ksUsuarioMeta m LEFT JOIN ksUsuario u ON u.usuarioId = m.usuarioId WHERE m.contaId = @p0 ORDER BY COALESCE(faturado, 0) DESC, u.usuarioNome", conta, mes, ano));
        }

        public List<OperaPayDia> ListarCelulaDia(int mes, int ano, string conta)
        {
            // Sums each day across every user linked to the account through ksUsuarioMeta.
            return Dias(Consultar("SELECT date(o.opData) AS dia, SUM(o.opFaturado) AS faturado, SUM(o.opDevolvido) AS devolvido FROM ksOperaPay o" +
                " JOIN ksUsuarioMeta m ON m.usuarioId = o.usuarioId WHERE m.contaId = @p0 AND " + NoMes + " GROUP BY date(o.opData) ORDER BY dia", conta, mes, ano));
        }
    }
}
