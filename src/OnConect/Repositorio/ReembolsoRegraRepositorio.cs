/*
 * Reads and writes refund rules in ksReembolsoRegra, along with the lookup lists a rule form
 * needs: establishments and rule types. Every rule read maps its rows through Regra, and the
 * filtered Listar uses fixed values to turn filters off. The insert and the update bind the same
 * ten columns in the same order, and the update adds idRole as @p10.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ReembolsoRegraRepositorio : RepositorioBase, IReembolsoRegraRepositorio
    {
        /// <summary>
        /// Every numeric and date column is read with Convert, which throws on DBNull, so none of
        /// them may be null; cod_estabel, cliMedDesc and itemId may be null.
        /// </summary>
        private static ReembolsoRegra Regra(DataRow r)
        {
            return new ReembolsoRegra
            {
                idRole = Convert.ToInt32(r["idRole"]),
                cod_estabel = Texto(r, "cod_estabel"),
                idTipoRole = Convert.ToInt32(r["idTipoRole"]),
                cliMedDesc = Texto(r, "cliMedDesc"),
                itemId = Texto(r, "itemId"),
                vlProdVend = Convert.ToDecimal(r["vlProdVend"]),
                vlReemb = Convert.ToDecimal(r["vlReemb"]),
                percReemb = Convert.ToDecimal(r["percReemb"]),
                dataVigIniRole = Convert.ToDateTime(r["dataVigIniRole"]),
                dataVigFimRole = Convert.ToDateTime(r["dataVigFimRole"]),
                mercadoRegraID = Convert.ToInt32(r["mercadoRegraID"])
            };
        }

        public List<Estabelecimento> listarEstab()
        {
            // Creates a new EstabelecimentoRepositorio on each call and returns its list.
            return new EstabelecimentoRepositorio().Listar();
        }

        public List<TipoRole> listarTipo()
        {
            return Consultar("SELECT * FROM ksReembolsoTipoRegra ORDER BY idTipoRole").Rows.Cast<DataRow>()
                .Select(r => new TipoRole { idTipoRole = Convert.ToInt32(r["idTipoRole"]), tipoRoleDesc = Texto(r, "tipoRoleDesc") }).ToList();
        }

        public List<ReembolsoRegra> Listar()
        {
            return Consultar("SELECT * FROM ksReembolsoRegra ORDER BY idRole").Rows.Cast<DataRow>().Select(Regra).ToList();
        }

        public List<ReembolsoRegra> Listar(string cod_estabel, string itemId, int idTipoRole, string cliMedDesc)
        {
            // A cod_estabel of '0' and an idTipoRole of -1 turn their filters off; the other text
            // arguments are LIKE patterns used as given. IFNULL lets a rule with no cliMedDesc
            // still match a '%' pattern; itemId has no such guard, so a null itemId never matches.
            return Consultar("SELECT * FROM ksReembolsoRegra WHERE (@p0 = '0' OR cod_estabel LIKE @p0) AND itemId LIKE @p1 " +
                "AND (@p2 = -1 OR idTipoRole = @p2) AND IFNULL(cliMedDesc, '') LIKE @p3 ORDER BY idRole",
                cod_estabel, itemId, idTipoRole, cliMedDesc).Rows.Cast<DataRow>().Select(Regra).ToList();
        }

        public ReembolsoRegra getUnique(int idRole)
        {
            // Unlike the single-row reads in the other repositories, an unknown idRole returns
            // null.
            return Consultar("SELECT * FROM ksReembolsoRegra WHERE idRole = @p0", idRole).Rows.Cast<DataRow>().Select(Regra).FirstOrDefault();
        }

        public void Incluir(ReembolsoRegra regra)
        {
            Executar("INSERT INTO ksReembolsoRegra (cod_estabel, idTipoRole, cliMedDesc, itemId, vlProdVend, vlReemb, percReemb, dataVigIniRole, dataVigFimRole, mercadoRegraID) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                regra.cod_estabel, regra.idTipoRole, regra.cliMedDesc, regra.itemId, regra.vlProdVend, regra.vlReemb, regra.percReemb,
                regra.dataVigIniRole, regra.dataVigFimRole, regra.mercadoRegraID);
        }

        public void Modificar(ReembolsoRegra regra)
        {
            // idRole comes last, as @p10, and is only used to find the row, never changed.
            Executar("UPDATE ksReembolsoRegra SET cod_estabel = @p0, idTipoRole = @p1, cliMedDesc = @p2, itemId = @p3, vlProdVend = @p4, vlReemb = @p5, " +
                "percReemb = @p6, dataVigIniRole = @p7, dataVigFimRole = @p8, mercadoRegraID = @p9 WHERE idRole = @p10",
                regra.cod_estabel, regra.idTipoRole, regra.cliMedDesc, regra.itemId, regra.vlProdVend, regra.vlReemb, regra.percReemb,
                regra.dataVigIniRole, regra.dataVigFimRole, regra.mercadoRegraID, regra.idRole);
        }
    }
}
