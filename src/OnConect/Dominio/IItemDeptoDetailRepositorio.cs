using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IItemDeptoDetailRepositorio
    {
        List<ItemDeptoDetail> Listar();

        List<ItemDeptoDetail> Listar(string itemId);

        /// <summary>Never null: a link not found comes back with ItemId null.</summary>
        ItemDeptoDetail Listar(string itemId, int idDepto);

        bool Adicionar(ItemDeptoDetail itemDeptoDetail);

        bool Editar(ItemDeptoDetail itemDeptoDetail);

        bool Excluir(ItemDeptoDetail itemDeptoDetail);
    }
}
