/*
 * Reads and writes ksUFCapital, the capital city recorded for each state, mapping rows to
 * UFCapitais with Lista. Each query or statement runs through RepositorioBase on its own
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class UfCapitalRepositorio : RepositorioBase, IUfCapitalRepositorio
    {
        /// <summary>
        /// A NULL idUfCapital makes Convert.ToInt32 throw; the text columns become null.
        /// </summary>
        private static List<UFCapitais> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new UFCapitais
            {
                idUfCapital = Convert.ToInt32(r["idUfCapital"]),
                paisId = Texto(r, "paisId"),
                ufId = Texto(r, "ufId"),
                ufCapital = Texto(r, "ufCapital")
            }).ToList();
        }

        /// <summary>
        /// Null when no row has that id.
        /// </summary>
        public UFCapitais getUnique(int idUfCapital)
        {
            return Lista(Consultar("SELECT * FROM ksUFCapital WHERE idUfCapital = @p0", idUfCapital)).FirstOrDefault();
        }

        public List<UFCapitais> Listar(string ufId)
        {
            // Matches ufId exactly and sorts by capital name.
            return Lista(Consultar("SELECT * FROM ksUFCapital WHERE ufId = @p0 ORDER BY ufCapital", ufId));
        }

        public List<UFCapitais> ListarFiltro(string filtro)
        {
            // A null filter returns every capital; otherwise the text may occur anywhere in the
            // state or the capital name.
            return Lista(Consultar("SELECT * FROM ksUFCapital WHERE @p0 IS NULL OR ufId LIKE '%' || @p0 || '%' OR ufCapital LIKE '%' || @p0 || '%' ORDER BY ufId, ufCapital", filtro));
        }

        /// <summary>
        /// idUfCapital is not written, so the database must assign it.
        /// </summary>
        public void Adicionar(UFCapitais c)
        {
            Executar("INSERT INTO ksUFCapital (paisId, ufId, ufCapital) VALUES (@p0, @p1, @p2)", c.paisId, c.ufId, c.ufCapital);
        }

        public void Editar(UFCapitais c)
        {
            Executar("UPDATE ksUFCapital SET paisId = @p0, ufId = @p1, ufCapital = @p2 WHERE idUfCapital = @p3", c.paisId, c.ufId, c.ufCapital, c.idUfCapital);
        }
    }
}
