using System;
using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IControleDevolucaoRepositorio
    {
        List<ControleDevolucao> Listar();

        /// <summary>The return with that number, or all of them when fadId is 0.</summary>
        List<ControleDevolucao> Listar(int fadId);

        /// <summary>
        /// The returns emitted from inicio to termino whose establishment, and one of whose items, lie
        /// in the number ranges given (a null bound leaves its side open).
        /// </summary>
        List<ControleDevolucao> Listar(int? estabelecimentoDe, int? estabelecimentoAte, int? itemDe, int? itemAte, DateTime inicio, DateTime termino);

        /// <summary>The return with that number; an empty ControleDevolucao (estabelecimentoId null) when none.</summary>
        ControleDevolucao Listar(string fadId);

        List<MotivoDevolucao> ListarMotivo();

        List<ControleDevolucaoItem> ListarItem(int fadId);

        List<ControleDevolucaoFollow> ListarFollow(string fadId);

        /// <summary>The returned items of one return (or all when registro is 0) whose order is like pedido.</summary>
        List<RelatorioDevolucao> ListarRelatorio(int registro, string pedido);

        void Inserir(ControleDevolucao devolucao);

        void Editar(ControleDevolucao devolucao);

        /// <summary>The number of the last return with that user, invoice, order and emission.</summary>
        int SetFadIdItem(string usuarioId, string estabelecimentoId, string serie, string notaFiscal, string pedido, DateTime emissao);

        /// <summary>Deletes the return and its items.</summary>
        void rollBackFadId(int fadId);

        void GravaItem(List<ControleDevolucaoItem> itens);

        /// <summary>The items given replace those of their returns.</summary>
        void EditaItem(List<ControleDevolucaoItem> itens);

        /// <summary>
        /// Records a stage's answer and who gave it. Stages, in any case: GEN (manager), PROC
        /// (process), TEC (technical), REC (receiving), EXP (dispatch).
        /// </summary>
        void aprovStep(string etapa, string usuario, bool aprovado, int fadId);

        void mailDef(bool enviado, int fadId);

        void InserirFollow(ControleDevolucaoFollow follow);

        List<ControleDevolucaoAnexo> buscarAnexo(int fadId);

        void removerAnexo(int idtAnexo);

        void insereAnexo(ControleDevolucaoAnexo anexo);
    }
}
