/*
 * Maintains the ksItemDeptoDetail links between a product and a department, each carrying an
 * ItemTipoSaida value and keyed by the pair ItemId and IdDepto. All reads share one select, which
 * adds the product description and the department name, and one mapper. The writes report success
 * only when exactly one row was affected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ItemDeptoDetailRepositorio : RepositorioBase, IItemDeptoDetailRepositorio
    {
        /// <summary>
        /// The LEFT JOINs keep links whose product or department row is missing, leaving
        /// itemDescricao or nomeDepto null. The trailing space lets callers append WHERE or ORDER
        /// BY directly.
        /// </summary>
        private const string Selecao = "SELECT d.ItemId, d.IdDepto, d.ItemTipoSaida, p.itemDescricao, x.nomeDepto FROM ksItemDeptoDetail d " +
            "LEFT JOIN ksProduto p ON p.itemId = d.ItemId LEFT JOIN ksItemDepto x ON x.IdDepto = d.IdDepto ";

        private static List<ItemDeptoDetail> Lista(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => new ItemDeptoDetail
            {
                ItemId = Texto(r, "ItemId"),
                IdDepto = Convert.ToInt32(r["IdDepto"]),
                ItemTipoSaida = Convert.ToInt32(r["ItemTipoSaida"]),
                itemDescricao = Texto(r, "itemDescricao"),
                nomeDepto = Texto(r, "nomeDepto")
            }).ToList();
        }

        public List<ItemDeptoDetail> Listar()
        {
            return Lista(Consultar(Selecao + "ORDER BY p.itemDescricao, x.nomeDepto"));
        }

        public List<ItemDeptoDetail> Listar(string itemId)
        {
            return Lista(Consultar(Selecao + "WHERE d.ItemId = @p0 ORDER BY x.nomeDepto", itemId));
        }

        public ItemDeptoDetail Listar(string itemId, int idDepto)
        {
            // A pair with no match gives an empty ItemDeptoDetail, not null.
            return Lista(Consultar(Selecao + "WHERE d.ItemId = @p0 AND d.IdDepto = @p1", itemId, idDepto)).FirstOrDefault() ?? new ItemDeptoDetail();
        }

        public bool Adicionar(ItemDeptoDetail itemDeptoDetail)
        {
            return Executar("INSERT INTO ksItemDeptoDetail (ItemId, IdDepto, ItemTipoSaida) VALUES (@p0, @p1, @p2)",
                itemDeptoDetail.ItemId, itemDeptoDetail.IdDepto, itemDeptoDetail.ItemTipoSaida) == 1;
        }

        public bool Editar(ItemDeptoDetail itemDeptoDetail)
        {
            // Only ItemTipoSaida changes and the key pair cannot be edited here, so moving a
            // product to another department takes Excluir and then Adicionar.
            return Executar("UPDATE ksItemDeptoDetail SET ItemTipoSaida = @p0 WHERE ItemId = @p1 AND IdDepto = @p2",
                itemDeptoDetail.ItemTipoSaida, itemDeptoDetail.ItemId, itemDeptoDetail.IdDepto) == 1;
        }

        public bool Excluir(ItemDeptoDetail itemDeptoDetail)
        {
            return Executar("DELETE FROM ksItemDeptoDetail WHERE ItemId = @p0 AND IdDepto = @p1", itemDeptoDetail.ItemId, itemDeptoDetail.IdDepto) == 1;
        }
    }
}
