/*
 * A city offered for selection: its plain name and a key that also carries its state.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Cidade
    {
        public string Descricao { get; set; }
        /// <summary>"ufId|cidade".</summary>
        public string DescricaoCompleta { get; set; }
    }
}
