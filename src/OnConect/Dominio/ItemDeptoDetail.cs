using System;

namespace OnConect.Dominio
{
    /// <summary>An item's link to a department. Two links are equal when item and department are.</summary>
    [Serializable]
    public class ItemDeptoDetail
    {
        public int IdDepto { get; set; }
        public string ItemId { get; set; }
        public int ItemTipoSaida { get; set; }
        public string itemDescricao { get; set; }
        public string nomeDepto { get; set; }

        public override bool Equals(object obj)
        {
            ItemDeptoDetail outro = obj as ItemDeptoDetail;
            return outro != null && outro.IdDepto == IdDepto && outro.ItemId == ItemId;
        }

        public override int GetHashCode()
        {
            return IdDepto ^ (ItemId ?? string.Empty).GetHashCode();
        }
    }
}
