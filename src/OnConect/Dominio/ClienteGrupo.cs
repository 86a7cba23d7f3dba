/*
 * A client commercial group, serializable so it can be kept in session or view state.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class ClienteGrupo
    {
        public string clienteGrupoComercialId { get; set; }
        public string clienteGrupoComercialNome { get; set; }
    }
}
