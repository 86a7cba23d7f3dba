/*
 * Serves dashboard queries over ksFatBi. Onde turns the optional filters into a WHERE clause plus
 * a list of values bound in order as @p0, @p1 and so on, and Origem joins the lookup tables that
 * supply names. Listar returns matching lines one by one, the ListarGroupBy methods sum quantity
 * and amount per key through Agrupado, and GetSubtotal sums the amount alone. Every public method
 * except Listar also applies the manager scope for idGerente.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>Invoice lines of ksFatBi (returns carry negative amounts), filtered and grouped for the dashboards.</summary>
    public class FatBiRepositorio : RepositorioBase, IFatBiRepositorio
    {
        /// <summary>
        /// Every join is LEFT, so a line whose store, product, group, representative or state has
        /// no match still appears. Where the queries use COALESCE, a missing name becomes ''. The
        /// state join also requires u.paisId to equal one fixed code.
        /// </summary>
        private const string Origem = " FROM ksFatBi f LEFT JOIN ksEstabelecimento e ON e.estabelecimentoId = f.estabelecimentoId LEFT JOIN ksProduto p ON p.itemId = f.itemId"
            + " LEFT JOIN ksClienteGrupoComercial gc ON gc.clienteGrupoComercialId = f.clienteGrupoComercialId LEFT JOIN ksUsuario r ON r.usuarioId = f.representanteId"
            + " LEFT JOIN ksUF u ON u.ufId = f.ufId AND u.paisId = '001'";

        /// <summary>
        /// A manager (ksGerente) sees only the lines of their configuration: the products (type 1),
        /// the client groups in the states and cities (type 0) or the outlets (type 2). A user who
        /// is no manager sees every line.
        /// </summary>
        private const string Escopo = "(NOT EXISTS (SELECT 1 FROM ksGerente g WHERE g.usuarioId = @v) OR EXISTS (SELECT 1 FROM ksGerente g WHERE g.usuarioId = @v AND ("
            + "(g.gerenteTipo = 1 AND f.itemId IN (SELECT c.itemId FROM ksGerenteConfigProduto c WHERE c.gerenteId = g.gerenteId))"
            + " OR (g.gerenteTipo = 0 AND EXISTS (SELECT 1 FROM ksGerenteConfigGeo c WHERE c.gerenteId = g.gerenteId AND c.clienteGrupoComercialId = f.clienteGrupoComercialId AND c.ufId = f.ufId AND c.cidade = f.cidade))"
            + " OR (g.gerenteTipo = 2 AND f.estabelecimentoId IN (SELECT c.estabelecimentoId FROM ksGerenteConfigVarejo c WHERE c.gerenteId = g.gerenteId)))))";

        /// <summary>Search types: 0 contains, 1 starts with, 2 ends with, 3 equals.</summary>
        private static string Padrao(int tipoPesquisa, string texto)
        {
            // An empty text turns the filter off, because Onde skips null values.
            if (string.IsNullOrEmpty(texto))
                return null;
            switch (tipoPesquisa)
            {
                case 1: return texto + "%";
                case 2: return "%" + texto;
                case 3: return texto;
                // Type 0 and any number outside 1 to 3 land here. Type 1 with "AB" gives "AB%" and
                // type 2 gives "%AB". A % or _ typed by the user stays a wildcard in every type,
                // including 3.
                default: return "%" + texto + "%";
            }
        }

        /// <summary>A d/M/yyyy date as stored (yyyy-MM-dd); null when empty or not a date.</summary>
        private static string DataIso(string data)
        {
            DateTime valor;
            // The d/M/yyyy format accepts one- or two-digit day and month, and the output is
            // zero-padded, so the ISO strings compare in date order. Text that fails to parse, or
            // null, gives null, which silently drops that date bound.
            return DateTime.TryParseExact(data, "d/M/yyyy", new CultureInfo("pt-BR"), DateTimeStyles.None, out valor) ? valor.ToString("yyyy-MM-dd") : null;
        }

        /// <summary>The WHERE clause; each filter given adds its condition and its value.</summary>
        private static string Onde(List<object> valores, string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente)
        {
            // The always-true start lets each filter be appended as " AND ..." without checking
            // whether it is the first condition.
            StringBuilder sql = new StringBuilder(" WHERE 1 = 1");
            // The closure shares sql and valores. A filter with no value adds nothing; otherwise
            // its condition and its value are appended together, which keeps the two in step.
            Action<string, string> filtro = (condicao, valor) =>
            {
                if (string.IsNullOrEmpty(valor))
                    return;
                // The placeholder is renamed to the index the value is about to take, so Replace
                // must run before Add, and every @v in a condition gets that same index. With only
                // tipo and ufId given, the clause is WHERE 1 = 1 AND f.tipo = @p0 AND f.ufId =
                // @p1, and valores holds those two values in that order.
                sql.Append(" AND ").Append(condicao.Replace("@v", "@p" + valores.Count));
                valores.Add(valor);
            };
            // tipo matches exactly. The text searches below get their LIKE pattern from Padrao.
            filtro("f.tipo = @v", tipo);
            filtro("f.clienteNome LIKE @v", Padrao(tipoNomeCliente, nomeCliente));
            filtro("f.clienteCodigo LIKE @v", Padrao(tipoCodigoCliente, codigoCliente));
            filtro("p.itemDescricao LIKE @v", Padrao(tipoNomeProduto, nomeProduto));
            filtro("f.itemId LIKE @v", Padrao(tipoCodigoProduto, codigoProduto));
            filtro("f.fornecedorNome LIKE @v", Padrao(tipoNomeFornecedor, fornecedor));
            filtro("f.fornecedorCodigo LIKE @v", Padrao(tipoCodigoFornecedor, codigoFornecedor));
            // These four filters match exactly. The store is chosen by the company name from the
            // join, not by its id.
            filtro("e.estabelecimentoRazaoSocial = @v", estabelecimento);
            filtro("f.clienteGrupoComercialId = @v", grupoClienteId);
            filtro("f.representanteId = @v", representanteId);
            filtro("f.ufId = @v", ufId);
            // Both date bounds are inclusive. A date that DataIso rejects leaves its side of the
            // range open.
            filtro("f.emissao >= @v", DataIso(dataInicio));
            filtro("f.emissao <= @v", DataIso(dataFim));
            // Escopo uses @v twice, and both become the same @pN, so one value, compared with
            // g.usuarioId, serves both tests. With no idGerente no scope applies. A user whose
            // ksGerente rows are all of a type other than 0, 1 or 2 sees no lines, and type 0
            // needs group, state and city to match a single configuration row.
            filtro(Escopo, idGerente);
            return sql.ToString();
        }

        /// <summary>Sums quantity and amount by the keys (and, with curva, by the curve columns), keys first in the result.</summary>
        private static IEnumerable<DataRow> Agrupado(string chaves, bool curva, string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente)
        {
            // Onde fills this list while it builds the clause, and the array passes the values on
            // in that same order.
            List<object> valores = new List<object>();
            string onde = Onde(valores, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, idGerente);
            // The key expressions appear in SELECT, GROUP BY and ORDER BY, so they come first in
            // each row and are read by position, since they carry no alias. Without curva,
            // constant empty curve columns keep the result shape the same; with curva, one key
            // splits into a row per curve pair.
            return Consultar("SELECT " + chaves + ", SUM(f.quantidade) AS quantidade, SUM(f.valor) AS valor, "
                + (curva ? "f.curva AS curva, f.codCurva AS codCurva" : "'' AS curva, '' AS codCurva") + Origem + onde
                + " GROUP BY " + chaves + (curva ? ", f.curva, f.codCurva" : "") + " ORDER BY " + chaves, valores.ToArray()).Rows.Cast<DataRow>();
        }

        public List<FatBi> Listar(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim)
        {
            List<object> valores = new List<object>();
            // Passing null as the manager means Listar never applies the scope: every line
            // matching the other filters is returned.
            string onde = Onde(valores, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, null);
            // Returns one object per invoice line, ordered by emission and then by invoice number.
            return Consultar("SELECT f.*, COALESCE(e.estabelecimentoRazaoSocial, '') AS estabelecimentoRazaoSocial, COALESCE(p.itemDescricao, '') AS itemDescricao,"
                + " COALESCE(gc.clienteGrupoComercialNome, '') AS grupoNome, COALESCE(r.usuarioNome, '') AS representanteNome" + Origem + onde
                + " ORDER BY f.emissao, f.notaFiscal", valores.ToArray()).Rows.Cast<DataRow>().Select(r => new FatBi
            {
                Tipo = Texto(r, "tipo"),
                Estabelecimento = Texto(r, "estabelecimentoRazaoSocial"),
                NotaFiscal = Texto(r, "notaFiscal"),
                Emissao = Convert.ToDateTime(r["emissao"]),
                ClienteCodigo = Texto(r, "clienteCodigo"),
                ClienteNome = Texto(r, "clienteNome"),
                GrupoCliente = Texto(r, "grupoNome"),
                Representante = Texto(r, "representanteNome"),
                UF = Texto(r, "ufId"),
                Cidade = Texto(r, "cidade"),
                ProdutoCodigo = Texto(r, "itemId"),
                ProdutoDescricao = Texto(r, "itemDescricao"),
                FornecedorCodigo = Texto(r, "fornecedorCodigo"),
                FornecedorNome = Texto(r, "fornecedorNome"),
                Quantidade = Convert.ToDecimal(r["quantidade"]),
                Valor = Convert.ToDecimal(r["valor"]),
                Curva = Texto(r, "curva"),
                CodCurva = Texto(r, "codCurva")
            }).ToList();
        }

        public List<FatBiGroupByEstado> ListarGroupByEstado(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva)
        {
            // A line with no state code gets "", because DBNull's ToString returns an empty
            // string.
            return Agrupado("f.ufId, COALESCE(u.estadoNome, '')", curva, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, idGerente).Select(r => new FatBiGroupByEstado
            {
                UF = r[0].ToString(),
                EstadoNome = r[1].ToString(),
                Quantidade = Convert.ToDecimal(r["quantidade"]),
                Valor = Convert.ToDecimal(r["valor"]),
                Curva = Texto(r, "curva"),
                CodCurva = Texto(r, "codCurva")
            }).ToList();
        }

        /// <summary>The representative grouping has no curve columns, so curva changes nothing.</summary>
        public List<FatBiGroupByRepresentante> ListarGroupByRepresentante(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva)
        {
            // The name comes first, so rows sort by representative name. The id is also a key, so
            // two representatives who share a name stay in separate rows.
            return Agrupado("COALESCE(r.usuarioNome, ''), f.representanteId", false, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, idGerente).Select(r => new FatBiGroupByRepresentante
            {
                RepresentanteNome = r[0].ToString(),
                RepresentanteId = r[1].ToString(),
                Quantidade = Convert.ToDecimal(r["quantidade"]),
                Valor = Convert.ToDecimal(r["valor"])
            }).ToList();
        }

        public List<FatBiGroupByClienteProduto> ListarGroupbyClieProd(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente, bool curva)
        {
            // The keys are read by position: 0 client name, 1 client code, 2 product description,
            // 3 product code. A client code that appears under two names yields two rows.
            return Agrupado("f.clienteNome, f.clienteCodigo, COALESCE(p.itemDescricao, ''), f.itemId", curva, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, idGerente).Select(r => new FatBiGroupByClienteProduto
            {
                ClienteNome = r[0].ToString(),
                ClienteCodigo = r[1].ToString(),
                ProdutoDescricao = r[2].ToString(),
                ProdutoCodigo = r[3].ToString(),
                Quantidade = Convert.ToDecimal(r["quantidade"]),
                Valor = Convert.ToDecimal(r["valor"]),
                Curva = Texto(r, "curva"),
                CodCurva = Texto(r, "codCurva")
            }).ToList();
        }

        public decimal GetSubtotal(string tipo, int tipoNomeCliente, string nomeCliente, int tipoCodigoCliente, string codigoCliente, int tipoNomeProduto, string nomeProduto, int tipoCodigoProduto, string codigoProduto, int tipoNomeFornecedor, string fornecedor, int tipoCodigoFornecedor, string codigoFornecedor, string estabelecimento, string grupoClienteId, string representanteId, string ufId, string dataInicio, string dataFim, string idGerente)
        {
            List<object> valores = new List<object>();
            string onde = Onde(valores, tipo, tipoNomeCliente, nomeCliente, tipoCodigoCliente, codigoCliente, tipoNomeProduto, nomeProduto, tipoCodigoProduto, codigoProduto, tipoNomeFornecedor, fornecedor, tipoCodigoFornecedor, codigoFornecedor, estabelecimento, grupoClienteId, representanteId, ufId, dataInicio, dataFim, idGerente);
            // With no matching lines SUM is null and COALESCE makes it 0. The single-row aggregate
            // guarantees that Rows[0] exists.
            return Convert.ToDecimal(Consultar("SELECT COALESCE(SUM(f.valor), 0)" + Origem + onde, valores.ToArray()).Rows[0][0]);
        }
    }
}
