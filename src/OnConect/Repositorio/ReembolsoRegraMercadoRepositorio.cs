/*
 * Manages the refund market rules in ksReembolsoRegraMercado and the establishments linked to each
 * one through ksReembolsoRegraMercadoEstabelecimento. Links cannot be updated, so a rule's set is
 * changed by deleting all of its links and inserting each one again. The two establishment lists
 * split all establishments into those linked to a rule and those not linked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ReembolsoRegraMercadoRepositorio : RepositorioBase, IReembolsoRegraMercado
    {
        private static List<ReembolsoRegraMercado> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new ReembolsoRegraMercado { id = Convert.ToInt32(r["id"]), nomeMercado = Texto(r, "nomeMercado") }).ToList();
        }

        private static List<Estabelecimento> Estabelecimentos(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new Estabelecimento { estabelecimentoId = Texto(r, "estabelecimentoId"), estabelecimentoRazaoSocial = Texto(r, "estabelecimentoRazaoSocial") }).ToList();
        }

        public List<ReembolsoRegraMercado> Listar()
        {
            return Lista(Consultar("SELECT * FROM ksReembolsoRegraMercado ORDER BY nomeMercado"));
        }

        public ReembolsoRegraMercado Listar(int id)
        {
            // An unknown id gives an empty rule, not null.
            return Lista(Consultar("SELECT * FROM ksReembolsoRegraMercado WHERE id = @p0", id)).FirstOrDefault() ?? new ReembolsoRegraMercado();
        }

        public int Incluir(ReembolsoRegraMercado regra)
        {
            // The insert and last_insert_rowid run in one Consultar call, so the id read back is
            // the rowid this insert created.
            return Convert.ToInt32(Consultar("INSERT INTO ksReembolsoRegraMercado (nomeMercado) VALUES (@p0); SELECT last_insert_rowid() AS id", regra.nomeMercado).Rows[0]["id"]);
        }

        public void AlteraRegraMercado(ReembolsoRegraMercado regra)
        {
            Executar("UPDATE ksReembolsoRegraMercado SET nomeMercado = @p0 WHERE id = @p1", regra.nomeMercado, regra.id);
        }

        public void DeletarRegraMercadoEstabelecimento(ReembolsoRegraMercado regra)
        {
            // Removes every link of the rule at once; IncluirRegraMercadoEstabelecimento then adds
            // the new set back one at a time.
            Executar("DELETE FROM ksReembolsoRegraMercadoEstabelecimento WHERE mercadoRegraId = @p0", regra.id);
        }

        public void IncluirRegraMercadoEstabelecimento(int mercadoRegraId, int estabelecimentoId)
        {
            // The int id is bound as text, the same form as the string estabelecimentoId that the
            // establishment lists read back.
            Executar("INSERT INTO ksReembolsoRegraMercadoEstabelecimento (mercadoRegraId, estabelecimentoId) VALUES (@p0, @p1)", mercadoRegraId, estabelecimentoId.ToString());
        }

        public List<Estabelecimento> ListarEstabelecimento(int mercadoRegraId)
        {
            return Estabelecimentos(Consultar("SELECT e.* FROM ksEstabelecimento e JOIN ksReembolsoRegraMercadoEstabelecimento x ON x.estabelecimentoId = e.estabelecimentoId " +
                "WHERE x.mercadoRegraId = @p0 ORDER BY e.estabelecimentoRazaoSocial", mercadoRegraId));
        }

        public List<Estabelecimento> ListarEstabelecimentoNaoAssociado(int mercadoRegraId)
        {
            // The complement of ListarEstabelecimento for the same rule, sorted the same way.
            return Estabelecimentos(Consultar("SELECT * FROM ksEstabelecimento WHERE estabelecimentoId NOT IN " +
                "(SELECT estabelecimentoId FROM ksReembolsoRegraMercadoEstabelecimento WHERE mercadoRegraId = @p0) ORDER BY estabelecimentoRazaoSocial", mercadoRegraId));
        }
    }
}
