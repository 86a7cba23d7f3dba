using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Gerente
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        /// <summary>0 regional (client groups, states and cities), 1 products, 2 retail outlets.</summary>
        public int TipoAsInt { get; set; }
        public int ExibeCurvaAsInt { get; set; }
    }
}
