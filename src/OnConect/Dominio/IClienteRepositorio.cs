using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IClienteRepositorio
    {
        /// <summary>The customers whose company name matches the LIKE pattern, by name.</summary>
        List<Cliente> Listar(string likePattern);
    }
}
