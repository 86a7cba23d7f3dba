/*
 * Reads and replaces the mobile price table ksTabelaPrecoMobile. Listar queries through
 * RepositorioBase.Consultar and maps the rows with Lista. Inserir swaps the whole table for the
 * rows of a DataTable inside one transaction, in the column order that Colunas fixes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;

namespace OnConect.Repositorio
{
    public class TabelaPrecoMobileRepositorio : RepositorioBase, ITabelaPrecoMobileRepositorio
    {
        private static readonly string[] Colunas = { "ItemId", "ItemDescricao", "EstabelecimentoId", "EstabelecimentoDescricao", "Laboratorio", "Tipo", "NomeQuimico", "NCM", "Categoria", "EAN", "Observacoes", "Hospitalar", "Lista",
            "Preco_17", "Preco_17_5", "Preco_18", "Preco_20", "PF_CMED_17", "PF_CMED_17_5", "PF_CMED_18", "PF_CMED_20" };

        /// <summary>
        /// Texto turns NULL text into null, but the id and the eight price columns go through
        /// Convert, which throws on a NULL cell instead of giving zero.
        /// </summary>
        private static List<TabelaPrecoMobile> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new TabelaPrecoMobile
            {
                ItemId = Texto(r, "ItemId"),
                ItemDescricao = Texto(r, "ItemDescricao"),
                EstabelecimentoId = Convert.ToInt32(r["EstabelecimentoId"]),
                EstabelecimentoDescricao = Texto(r, "EstabelecimentoDescricao"),
                Laboratorio = Texto(r, "Laboratorio"),
                Tipo = Texto(r, "Tipo"),
                NomeQuimico = Texto(r, "NomeQuimico"),
                NCM = Texto(r, "NCM"),
                Categoria = Texto(r, "Categoria"),
                EAN = Texto(r, "EAN"),
                Observacoes = Texto(r, "Observacoes"),
                Hospitalar = Texto(r, "Hospitalar"),
                Lista = Texto(r, "Lista"),
                Preco_17 = Convert.ToDecimal(r["Preco_17"]),
                Preco_17_5 = Convert.ToDecimal(r["Preco_17_5"]),
                Preco_18 = Convert.ToDecimal(r["Preco_18"]),
                Preco_20 = Convert.ToDecimal(r["Preco_20"]),
                PF_CMED_17 = Convert.ToDecimal(r["PF_CMED_17"]),
                PF_CMED_17_5 = Convert.ToDecimal(r["PF_CMED_17_5"]),
                PF_CMED_18 = Convert.ToDecimal(r["PF_CMED_18"]),
                PF_CMED_20 = Convert.ToDecimal(r["PF_CMED_20"])
            }).ToList();
        }

        public List<TabelaPrecoMobile> Listar()
        {
            return Lista(Consultar("SELECT * FROM ksTabelaPrecoMobile ORDER BY ItemDescricao, EstabelecimentoId"));
        }

        public TabelaPrecoMobile Listar(int estabelecimentoId, string itemId)
        {
            // Gives the first match only, or null when the item has no row for that establishment.
            return Lista(Consultar("SELECT * FROM ksTabelaPrecoMobile WHERE EstabelecimentoId = @p0 AND ItemId = @p1", estabelecimentoId, itemId)).FirstOrDefault();
        }

        /// <summary>The old rows are deleted and the new ones written in one transaction; item ids get five digits.</summary>
        public bool Inserir(DataTable tabela)
        {
            // Opens its own connection because the base helpers open one per statement and could
            // not share a transaction.
            using (DbConnection conexao = DbProviderFactories.GetFactory(RepositorioFactory.ProviderName).CreateConnection())
            {
                conexao.ConnectionString = RepositorioFactory.ConnectionString;
                conexao.Open();
                using (DbTransaction transacao = conexao.BeginTransaction())
                using (DbCommand comando = conexao.CreateCommand())
                {
                    comando.Transaction = transacao;
                    // All old rows go first, so the table ends with only the input rows; an empty
                    // input table leaves it empty.
                    comando.CommandText = "DELETE FROM ksTabelaPrecoMobile";
                    comando.ExecuteNonQuery();
                    comando.CommandText = "INSERT INTO ksTabelaPrecoMobile (" + string.Join(", ", Colunas) + ") VALUES (" + string.Join(", ", Colunas.Select((c, i) => "@p" + i)) + ")";
                    foreach (DataRow linha in tabela.Rows)
                    {
                        // Rebuilding the parameters per row keeps them from piling up; a column
                        // missing from the input table makes linha[...] throw.
                        comando.Parameters.Clear();
                        for (int i = 0; i < Colunas.Length; i++)
                        {
                            DbParameter parametro = comando.CreateParameter();
                            parametro.ParameterName = "@p" + i;
                            parametro.Value = linha[Colunas[i]];
                            comando.Parameters.Add(parametro);
                        }
                        comando.ExecuteNonQuery();
                    }
                    comando.Parameters.Clear();
                    // Pads ids to five digits after the cast drops leading zeros: "123" becomes
                    // 123, then '00000123', then '00123'; a longer id keeps its last five digits,
                    // so "1234567" becomes '34567'.
                    comando.CommandText = "UPDATE ksTabelaPrecoMobile SET ItemId = substr('00000' || CAST(ItemId AS INTEGER), -5)";
                    comando.ExecuteNonQuery();
                    // If any statement above throws, Commit is not reached and disposing the
                    // transaction rolls it back, so the old rows stay.
                    transacao.Commit();
                }
            }
            // Failures reach the caller only as exceptions, never as false.
            return true;
        }
    }
}
