/*
 * Contract for listing the countries as Pais records.
 */
using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IPaisRepositorio
    {
        List<Pais> Listar();
    }
}
