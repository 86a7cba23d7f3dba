using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IReembolsoRegraMercado
    {
        List<ReembolsoRegraMercado> Listar();

        /// <summary>The market rule with that id; an empty one when none.</summary>
        ReembolsoRegraMercado Listar(int id);

        /// <summary>Adds the rule and returns its new id.</summary>
        int Incluir(ReembolsoRegraMercado regra);

        void AlteraRegraMercado(ReembolsoRegraMercado regra);

        /// <summary>Removes all the rule's links to establishments.</summary>
        void DeletarRegraMercadoEstabelecimento(ReembolsoRegraMercado regra);

        void IncluirRegraMercadoEstabelecimento(int mercadoRegraId, int estabelecimentoId);

        /// <summary>The establishments linked to the rule.</summary>
        List<Estabelecimento> ListarEstabelecimento(int mercadoRegraId);

        /// <summary>The establishments not linked to the rule.</summary>
        List<Estabelecimento> ListarEstabelecimentoNaoAssociado(int mercadoRegraId);
    }
}
