/*
 * Lists, searches, adds and edits departments in ksItemDepto, which point to a parent through
 * idDeptoPai; rows with idDeptoPai 0 are the ones Listar(string) returns. All reads go through one
 * mapper. Duplicate names are checked in memory against the full list, and the writes return true
 * only when one row was affected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ItemDeptoRepositorio : RepositorioBase, IItemDeptoRepositorio
    {
        private static List<ItemDepto> Lista(DataTable tabela)
        {
            // IdDepto and idDeptoPai are read with Convert.ToInt32, which throws on DBNull, so
            // both must be non-null in every row.
            return tabela.Rows.Cast<DataRow>().Select(r => new ItemDepto
            {
                IdDepto = Convert.ToInt32(r["IdDepto"]),
                nomeDepto = Texto(r, "nomeDepto"),
                descricaoDepto = Texto(r, "descricaoDepto"),
                ativoDepto = Texto(r, "ativoDepto"),
                ordemDepto = Texto(r, "ordemDepto"),
                idDeptoPai = Convert.ToInt32(r["idDeptoPai"])
            }).ToList();
        }

        public List<ItemDepto> Listar()
        {
            // Sorts by ordemDepto first, with nomeDepto breaking ties.
            return Lista(Consultar("SELECT * FROM ksItemDepto ORDER BY ordemDepto, nomeDepto"));
        }

        public ItemDepto Listar(int idDepto)
        {
            return Lista(Consultar("SELECT * FROM ksItemDepto WHERE IdDepto = @p0", idDepto)).FirstOrDefault() ?? new ItemDepto();
        }

        public List<ItemDepto> Listar(string tipo)
        {
            // Returns only the departments whose idDeptoPai is 0, ordered by name.
            return Lista(Consultar("SELECT * FROM ksItemDepto WHERE idDeptoPai = 0 ORDER BY nomeDepto"));
        }

        public List<ItemDepto> Buscar(string nomeDepto)
        {
            // A null nomeDepto makes the joined pattern null, so no rows match; an empty one
            // matches every row.
            return Lista(Consultar("SELECT * FROM ksItemDepto WHERE nomeDepto LIKE '%' || @p0 || '%' ORDER BY ordemDepto, nomeDepto", nomeDepto));
        }

        /// <summary>
        /// Loads every department and compares the names trimmed and upper-cased, so ' Bebidas'
        /// matches 'BEBIDAS'. A department being edited that keeps its own name also matches
        /// itself.
        /// </summary>
        public bool VerificarDuplicidade(ItemDepto itemDepto)
        {
            // Compared as the page does (Trim().ToUpper()): SQLite's upper() folds only ASCII letters.
            return Listar().Any(d => d.nomeDepto.Trim().ToUpper() == itemDepto.nomeDepto.Trim().ToUpper());
        }

        public bool Adicionar(ItemDepto itemDepto)
        {
            return Executar("INSERT INTO ksItemDepto (nomeDepto, descricaoDepto, ativoDepto, ordemDepto, idDeptoPai) VALUES (@p0, @p1, @p2, @p3, @p4)",
                itemDepto.nomeDepto, itemDepto.descricaoDepto, itemDepto.ativoDepto, itemDepto.ordemDepto, itemDepto.idDeptoPai) == 1;
        }

        public bool Editar(ItemDepto itemDepto)
        {
            // IdDepto is bound last, as @p5, after the five columns being updated.
            return Executar("UPDATE ksItemDepto SET nomeDepto = @p0, descricaoDepto = @p1, ativoDepto = @p2, ordemDepto = @p3, idDeptoPai = @p4 WHERE IdDepto = @p5",
                itemDepto.nomeDepto, itemDepto.descricaoDepto, itemDepto.ativoDepto, itemDepto.ordemDepto, itemDepto.idDeptoPai, itemDepto.IdDepto) == 1;
        }
    }
}
