using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IItemDeptoRepositorio
    {
        List<ItemDepto> Listar();

        ItemDepto Listar(int idDepto);

        /// <summary>"pai": the departments without a parent, those a sub-department may hang from.</summary>
        List<ItemDepto> Listar(string tipo);

        /// <summary>The departments whose name contains the text.</summary>
        List<ItemDepto> Buscar(string nomeDepto);

        /// <summary>True when a department already has the same name (case and outer spaces ignored).</summary>
        bool VerificarDuplicidade(ItemDepto itemDepto);

        bool Adicionar(ItemDepto itemDepto);

        bool Editar(ItemDepto itemDepto);
    }
}
