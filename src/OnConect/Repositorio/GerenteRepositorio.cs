/*
 * Reads managers by joining ksGerente to ksUsuario for the name, and maps every query's rows
 * through one shared column list and one mapper. Saving a manager's type and curve flag also
 * deletes all of that manager's product, geo and retail config rows. Callers must therefore add
 * the new config rows after that call, never before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    /// <summary>Managers are users (ksUsuario) with a row in ksGerente that holds their dashboard configuration.</summary>
    public class GerenteRepositorio : RepositorioBase, IGerenteRepositorio
    {
        /// <summary>
        /// Every query appends its WHERE clause to this text, so the mapper can always count on
        /// these four columns.
        /// </summary>
        private const string Selecao = "SELECT g.gerenteId, u.usuarioNome, g.gerenteTipo, g.gerenteExibeCurva FROM ksGerente g JOIN ksUsuario u ON u.usuarioId = g.usuarioId";

        private static List<Gerente> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new Gerente
            {
                Id = Convert.ToInt32(r["gerenteId"]),
                Nome = Texto(r, "usuarioNome"),
                TipoAsInt = Convert.ToInt32(r["gerenteTipo"]),
                ExibeCurvaAsInt = Convert.ToInt32(r["gerenteExibeCurva"])
            }).ToList();
        }

        public List<Gerente> Lista(string nome)
        {
            // A null name becomes '', which gives the pattern '%%' and so matches every manager.
            return Lista(Consultar(Selecao + " WHERE u.usuarioNome LIKE '%' || COALESCE(@p0, '') || '%' ORDER BY u.usuarioNome", nome));
        }

        public Gerente ListaUnico(string usuarioId)
        {
            // An unknown user id gives a new, empty Gerente rather than null.
            return Lista(Consultar(Selecao + " WHERE g.usuarioId = @p0", usuarioId)).FirstOrDefault() ?? new Gerente();
        }

        public Gerente ListaUnico(int id)
        {
            return Lista(Consultar(Selecao + " WHERE g.gerenteId = @p0", id)).FirstOrDefault() ?? new Gerente();
        }

        public void AlteraConfiguracoesGerente(int id, int tipo, int exibeCurva)
        {
            Executar("UPDATE ksGerente SET gerenteTipo = @p1, gerenteExibeCurva = @p2 WHERE gerenteId = @p0", id, tipo, exibeCurva);
            // After these deletes the manager has no config rows at all; the geo and retail
            // repositories' inserts build them again.
            Executar("DELETE FROM ksGerenteConfigProduto WHERE gerenteId = @p0", id);
            Executar("DELETE FROM ksGerenteConfigGeo WHERE gerenteId = @p0", id);
            Executar("DELETE FROM ksGerenteConfigVarejo WHERE gerenteId = @p0", id);
        }
    }
}
