using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IEstabelecimentoRepositorio
    {
        List<Estabelecimento> Listar();

        /// <summary>The establishments whose name contains texto (null or empty: all), by numeric id.</summary>
        List<Estabelecimento> Listar(string texto);

        /// <summary>The retail outlets saved in a manager's configuration.</summary>
        List<Estabelecimento> ListarSelecionados(int gerenteId);
    }

    public interface IProdutoRepositorio
    {
        List<Produto> Listar();

        /// <summary>The products whose code or description contains texto (null or empty: all).</summary>
        List<Produto> Listar(string texto);

        /// <summary>The products saved in a manager's configuration.</summary>
        List<Produto> ListarProdutoSelecionadoConfiguracao(int gerenteId);

        void IncluiProdutoConfiguracao(int gerenteId, string itemId);
    }

    public interface IUfRepositorio
    {
        List<UF> Listar();

        /// <summary>The states of one country ("001" is Brazil).</summary>
        List<UF> Listar(string paisId);

        /// <summary>The states that have cities in a manager's configuration.</summary>
        List<UF> ListarSelecionados(int gerenteId);
    }

    public interface IUnidadeNegocioRepositorio
    {
        List<UnidadeNegocio> Listar();

        /// <summary>The business units of one user.</summary>
        List<UnidadeNegocio> Listar(string usuarioId);
    }
}
