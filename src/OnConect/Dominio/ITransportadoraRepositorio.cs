/*
 * Contract for listing the carriers as Transportadora records.
 */
using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface ITransportadoraRepositorio
    {
        List<Transportadora> Listar();
    }
}
