/*
 * A serializable product department with its name, description, active flag, ordering text and
 * parent id; the parent id separates top-level departments from sub-departments.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class ItemDepto
    {
        public int IdDepto { get; set; }
        public string nomeDepto { get; set; }
        public string descricaoDepto { get; set; }
        /// <summary>"1" active, "0" inactive.</summary>
        public string ativoDepto { get; set; }
        public string ordemDepto { get; set; }
        /// <summary>0 = no parent.</summary>
        public int idDeptoPai { get; set; }
    }
}
