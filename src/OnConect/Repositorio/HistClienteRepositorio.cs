/*
 * Reads customer invoice lines from ksHistCliente, both for search screens and for building
 * product returns. Every query goes through one mapper, which fills the return balance fields only
 * when the query adds a quantidadeSaldo column. The two return queries share the Devolvido
 * subquery. It sums what other returns already took of each invoice line, matched on
 * establishment, invoice, series, order, item and lot, so the balance is the line's quantity minus
 * that sum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class HistClienteRepositorio : RepositorioBase, IHistClienteRepositorio
    {
        // What the returns other than @p0 took back of each line already.
        private const string Devolvido = @"COALESCE((SELECT SUM(i.fadQtdDevolucao) FROM ksControleDevolucaoItem i JOIN ksControleDevolucao d ON d.fadId = i.fadId
            WHERE d.fadId <> @p0 AND d.estabelecimentoId = h.estabelecimentoId AND d.nr_nota_fis = h.nr_nota_fis AND d.serie = h.serie
            AND d.nr_pedCli = h.nr_pedCli AND i.fadCodItem = h.itemId AND i.fadLote = h.lote), 0)";

        /// <summary>
        /// Turns a null column into an empty string, so none of the mapped text fields is ever
        /// null.
        /// </summary>
        private static string Valor(DataRow r, string coluna)
        {
            return Texto(r, coluna) ?? "";
        }

        private static List<HistCliente> Lista(DataTable tabela)
        {
            // The search queries select only ksHistCliente columns, so without this check the
            // mapper would look up return columns that are not there.
            bool devolucao = tabela.Columns.Contains("quantidadeSaldo");
            // A missing lot expiry date becomes an empty string and any other date becomes
            // dd/MM/yyyy text; both balance fields stay 0 when devolucao is false.
            return tabela.Rows.Cast<DataRow>().Select(r => new HistCliente
            {
                estabelecimentoId = Valor(r, "estabelecimentoId"),
                nr_pedCli = Valor(r, "nr_pedCli"),
                nr_nota_fis = Valor(r, "nr_nota_fis"),
                serie = Valor(r, "serie"),
                dataEmissao = Convert.ToDateTime(r["dataEmissao"]),
                clienteErp = Valor(r, "clienteErp"),
                clienteRazao = Valor(r, "clienteRazao"),
                clienteEndereco = Valor(r, "clienteEndereco"),
                clienteBairro = Valor(r, "clienteBairro"),
                clienteCidade = Valor(r, "clienteCidade"),
                clienteCep = Valor(r, "clienteCep"),
                clienteEstado = Valor(r, "clienteEstado"),
                clienteTransporta = Valor(r, "clienteTransporta"),
                obsNota = Valor(r, "obsNota"),
                valorTotalNf = Convert.ToDecimal(r["valorTotalNf"]),
                itemId = Valor(r, "itemId"),
                itemDescricao = Valor(r, "itemDescricao"),
                lote = Valor(r, "lote"),
                dataValidadeLote = r["dataValidadeLote"] == DBNull.Value ? "" : Convert.ToDateTime(r["dataValidadeLote"]).ToString("dd/MM/yyyy"),
                quantidade = Convert.ToInt32(r["quantidade"]),
                precoUnitario = Convert.ToDecimal(r["precoUnitario"]),
                valorTotalItem = Convert.ToDecimal(r["valorTotalItem"]),
                natOperacao = Valor(r, "natOperacao"),
                quantidadeSaldo = devolucao ? Convert.ToInt32(r["quantidadeSaldo"]) : 0,
                quantidadeDevolucao = devolucao ? Convert.ToInt32(r["quantidadeDevolucao"]) : 0
            }).ToList();
        }

        /// <summary>
        /// Each text argument is used as a LIKE pattern exactly as given, so callers pass '%' to
        /// match anything; an empty or null clienteErp drops that filter. The GROUP BY returns one
        /// row for each establishment, invoice, series and order, with the other columns taken from
        /// one line of that group.
        /// </summary>
        public List<HistCliente> Listar(string estabelecimentoId, string pedido, string notaFiscal, string serie, string produto, string clienteErp)
        {
            return Lista(Consultar(@"SELECT * FROM ksHistCliente
                WHERE estabelecimentoId LIKE @p0 AND nr_pedCli LIKE @p1 AND nr_nota_fis LIKE @p2 AND serie LIKE @p3 AND itemId LIKE @p4
                AND (COALESCE(@p5, '') = '' OR clienteErp = @p5)
                GROUP BY estabelecimentoId, nr_nota_fis, serie, nr_pedCli
                ORDER BY dataEmissao DESC, nr_nota_fis", estabelecimentoId, pedido, notaFiscal, serie, produto, clienteErp));
        }

        /// <summary>
        /// inicio and final are bound as yyyy-MM-dd HH:mm:ss text to be compared with dataEmissao,
        /// and a final equal to DateTime.MinValue becomes null, which removes the upper bound. Null
        /// filters become '' and then match all rows. tipoBusca picks the column busca is matched
        /// against: erpId, pedido and nota need an exact match, while cliente matches any part of
        /// the company name. An empty busca ignores tipoBusca.
        /// </summary>
        public List<HistCliente> Listar(DateTime inicio, DateTime final, string loja, string prod, string tipoBusca, string busca)
        {
            return Lista(Consultar(@"SELECT * FROM ksHistCliente
                WHERE dataEmissao >= @p0 AND (@p1 IS NULL OR dataEmissao <= @p1)
                AND (@p2 = '' OR estabelecimentoId = @p2) AND (@p3 = '' OR itemId = @p3)
                AND (@p5 = '' OR (@p4 = 'erpId' AND clienteErp = @p5) OR (@p4 = 'cliente' AND clienteRazao LIKE '%' || @p5 || '%')
                    OR (@p4 = 'pedido' AND nr_pedCli = @p5) OR (@p4 = 'nota' AND nr_nota_fis = @p5))
                ORDER BY dataEmissao DESC, nr_nota_fis, itemId, lote",
                inicio.ToString("yyyy-MM-dd HH:mm:ss"), final == DateTime.MinValue ? null : final.ToString("yyyy-MM-dd HH:mm:ss"),
                loja ?? "", prod ?? "", tipoBusca ?? "", busca ?? ""));
        }

        public List<HistCliente> SelectToDevolut(string estabelecimentoId, string pedido, string notaFiscal, string serie)
        {
            return Lista(Consultar(@"SELECT h.*, h.quantidade - " + Devolvido + @" AS quantidadeSaldo, 0 AS quantidadeDevolucao
                FROM ksHistCliente h WHERE h.estabelecimentoId = @p1 AND h.nr_pedCli = @p2 AND h.nr_nota_fis = @p3 AND h.serie = @p4
                ORDER BY h.itemId, h.lote", 0, estabelecimentoId, pedido, notaFiscal, serie));
        }

        /// <summary>
        /// The join picks the invoice lines named in that return's header. This return is left out
        /// of the balance and summed on its own: a line of 10 units with 3 in other returns and 2
        /// in this one gives quantidadeSaldo 7 and quantidadeDevolucao 2.
        /// </summary>
        public List<HistCliente> SelectToDevolut(int fadId)
        {
            return Lista(Consultar(@"SELECT h.*, h.quantidade - " + Devolvido + @" AS quantidadeSaldo,
                    COALESCE((SELECT SUM(i.fadQtdDevolucao) FROM ksControleDevolucaoItem i WHERE i.fadId = @p0 AND i.fadCodItem = h.itemId AND i.fadLote = h.lote), 0) AS quantidadeDevolucao
                FROM ksHistCliente h JOIN ksControleDevolucao f ON f.estabelecimentoId = h.estabelecimentoId AND f.nr_pedCli = h.nr_pedCli
                    AND f.nr_nota_fis = h.nr_nota_fis AND f.serie = h.serie
                WHERE f.fadId = @p0
                ORDER BY h.itemId, h.lote", fadId));
        }
    }
}
