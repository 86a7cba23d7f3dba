/*
 * An establishment by id and company name, serializable for session or view state.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class Estabelecimento
    {
        public string estabelecimentoId { get; set; }
        public string estabelecimentoRazaoSocial { get; set; }
    }
}
