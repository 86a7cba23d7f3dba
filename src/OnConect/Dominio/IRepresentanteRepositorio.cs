/*
 * Contract for listing the representatives as Representante records.
 */
using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IRepresentanteRepositorio
    {
        List<Representante> Listar();
    }
}
