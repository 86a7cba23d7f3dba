/*
 * Lists reservation orders from the last mes months with optional filters, and replaces
 * establishment, user and business unit ids with their names where a matching row exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class PedidoReservaRepositorio : RepositorioBase, IPedidoReservaRepositorio
    {
        public List<PedidoReserva> Listar(int mes, string estabelecimentoId, string itemId, string usuarioId, string unidadeNegocioId)
        {
            // Each filter is skipped when its argument is null or empty, because null becomes ''
            // before binding. The cut-off is today minus mes months, as yyyy-MM-dd text; mes 0
            // keeps only rows from today on. COALESCE falls back to the raw id when a lookup row
            // is missing, and an unknown product gets an empty description.
            return Consultar(@"SELECT r.pedidoId, r.pedidoData, COALESCE(e.estabelecimentoRazaoSocial, r.estabelecimentoId) AS estabelecimentoRazaoSocial,
                r.itemId, COALESCE(p.itemDescricao, '') AS itemDescricao, r.quantidade, COALESCE(u.usuarioNome, r.usuarioId) AS usuarioNome,
                COALESCE(n.unidadeNegocioDescricao, r.unidadeNegocioId) AS unidadeNegocioDescricao
                FROM ksPedidoReserva r
                LEFT JOIN ksEstabelecimento e ON e.estabelecimentoId = r.estabelecimentoId
                LEFT JOIN ksProduto p ON p.itemId = r.itemId
                LEFT JOIN ksUsuario u ON u.usuarioId = r.usuarioId
                LEFT JOIN ksUnidadeNegocio n ON n.unidadeNegocioId = r.unidadeNegocioId
                WHERE r.pedidoData >= @p0 AND (@p1 = '' OR r.estabelecimentoId = @p1) AND (@p2 = '' OR r.itemId = @p2)
                AND (@p3 = '' OR r.usuarioId = @p3) AND (@p4 = '' OR r.unidadeNegocioId = @p4)
                ORDER BY r.pedidoData DESC, r.pedidoId, r.itemId",
                DateTime.Today.AddMonths(-mes).ToString("yyyy-MM-dd"), estabelecimentoId ?? "", itemId ?? "", usuarioId ?? "", unidadeNegocioId ?? "").Rows.Cast<DataRow>()
                .Select(r => new PedidoReserva
                {
                    pedidoId = Texto(r, "pedidoId"),
                    pedidoData = Convert.ToDateTime(r["pedidoData"]),
                    estabelecimentoRazaoSocial = Texto(r, "estabelecimentoRazaoSocial"),
                    itemId = Texto(r, "itemId"),
                    itemDescricao = Texto(r, "itemDescricao"),
                    quantidade = Convert.ToDecimal(r["quantidade"]),
                    usuarioNome = Texto(r, "usuarioNome"),
                    unidadeNegocioDescricao = Texto(r, "unidadeNegocioDescricao")
                }).ToList();
        }
    }
}
