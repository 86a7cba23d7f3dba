using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IEstabelecimentoRepositorio
    {
        List<Estabelecimento> Listar();
    }

    public interface IProdutoRepositorio
    {
        List<Produto> Listar();
    }

    public interface IUfRepositorio
    {
        List<UF> Listar();

        /// <summary>The states of one country ("001" is Brazil).</summary>
        List<UF> Listar(string paisId);
    }

    public interface IUnidadeNegocioRepositorio
    {
        List<UnidadeNegocio> Listar();

        /// <summary>The business units of one user.</summary>
        List<UnidadeNegocio> Listar(string usuarioId);
    }
}
