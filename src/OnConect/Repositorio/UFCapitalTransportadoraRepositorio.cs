/*
 * Stores, for each establishment and state, which carriers serve the state's capital and which
 * serve its interior, linked to a ksUFCapital row. GetTransportadoraUfCapitalInterior picks one of
 * those two carrier ids for a destination city. The other methods list, read, add and edit rows
 * through RepositorioBase's Consultar and Executar, each call on a fresh connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class UFCapitalTransportadoraRepositorio : RepositorioBase, IUFCapitalTransportadoraRepositorio
    {
        /// <summary>
        /// Returns the capital carrier when cidade matches the linked capital's name, and the
        /// interior carrier otherwise.
        /// </summary>
        public string GetTransportadoraUfCapitalInterior(string estabelecimentoId, string ufId, string cidade)
        {
            // The LEFT JOIN keeps a row that has no capital linked; its ufCapital is then null and
            // is compared as an empty string.
            DataTable tabela = Consultar(
                "SELECT c.ufCapital, t.transportadoraIdCapital, t.transportadoraIdInterior " +
                "FROM ksUFCapitalTransportadora t LEFT JOIN ksUFCapital c ON c.idUfCapital = t.IdUfCapital " +
                "WHERE t.estabelecimentoId = @p0 AND t.ufId = @p1", estabelecimentoId, ufId);
            // With no row the result is null; with several rows for the establishment and state,
            // only the first is used.
            if (tabela.Rows.Count == 0)
                return null;
            // City names compare ignoring case and accents: "SAO PAULO" is the capital "São Paulo".
            bool capital = CultureInfo.InvariantCulture.CompareInfo.Compare(Texto(tabela.Rows[0], "ufCapital") ?? string.Empty, cidade,
                CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0;
            return Texto(tabela.Rows[0], capital ? "transportadoraIdCapital" : "transportadoraIdInterior");
        }

        private static List<UFCapitalTransportadora> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new UFCapitalTransportadora
            {
                idUfCapitalTransportadora = Convert.ToInt32(r["idUfCapitalTransportadora"]),
                estabelecimentoId = Texto(r, "estabelecimentoId"),
                ufId = Texto(r, "ufId"),
                IdUfCapital = Texto(r, "IdUfCapital"),
                transportadoraIdCapital = Texto(r, "transportadoraIdCapital"),
                transportadoraIdInterior = Texto(r, "transportadoraIdInterior"),
                transportadoraIdRedespCapital = Texto(r, "transportadoraIdRedespCapital"),
                transportadoraIdRedespInterior = Texto(r, "transportadoraIdRedespInterior")
            }).ToList();
        }

        public List<UFCapitalTransportadora> Listar(string filtro)
        {
            return Lista(Consultar(
                "SELECT t.* FROM ksUFCapitalTransportadora t " +
                "LEFT JOIN ksEstabelecimento e ON e.estabelecimentoId = t.estabelecimentoId LEFT JOIN ksUFCapital c ON c.idUfCapital = t.IdUfCapital " +
                "WHERE @p0 IS NULL OR t.estabelecimentoId LIKE '%' || @p0 || '%' OR e.estabelecimentoRazaoSocial LIKE '%' || @p0 || '%' " +
                "OR t.ufId LIKE '%' || @p0 || '%' OR c.ufCapital LIKE '%' || @p0 || '%' " +
                "ORDER BY t.estabelecimentoId, t.ufId", filtro));
        }

        /// <summary>
        /// Null when no row has that id.
        /// </summary>
        public UFCapitalTransportadora getUnique(int idUfCapitalTransportadora)
        {
            return Lista(Consultar("SELECT * FROM ksUFCapitalTransportadora WHERE idUfCapitalTransportadora = @p0", idUfCapitalTransportadora)).FirstOrDefault();
        }

        public void Adicionar(UFCapitalTransportadora c)
        {
            Executar(
                "INSERT INTO ksUFCapitalTransportadora (estabelecimentoId, ufId, IdUfCapital, transportadoraIdCapital, transportadoraIdInterior, transportadoraIdRedespCapital, transportadoraIdRedespInterior) " +
                "SELECT @p0, ufId, idUfCapital, @p2, @p3, @p4, @p5 FROM ksUFCapital WHERE idUfCapital = @p1",
                c.estabelecimentoId, c.IdUfCapital, c.transportadoraIdCapital, c.transportadoraIdInterior, c.transportadoraIdRedespCapital, c.transportadoraIdRedespInterior);
        }

        /// <summary>
        /// Recomputes ufId from the capital as well; an unknown capital id sets ufId to NULL, and
        /// an unknown row id updates nothing.
        /// </summary>
        public void Editar(UFCapitalTransportadora c)
        {
            Executar(
                "UPDATE ksUFCapitalTransportadora SET estabelecimentoId = @p0, ufId = (SELECT ufId FROM ksUFCapital WHERE idUfCapital = @p1), IdUfCapital = @p1, " +
                "transportadoraIdCapital = @p2, transportadoraIdInterior = @p3, transportadoraIdRedespCapital = @p4, transportadoraIdRedespInterior = @p5 " +
                "WHERE idUfCapitalTransportadora = @p6",
                c.estabelecimentoId, c.IdUfCapital, c.transportadoraIdCapital, c.transportadoraIdInterior, c.transportadoraIdRedespCapital, c.transportadoraIdRedespInterior, c.idUfCapitalTransportadora);
        }
    }
}
