/*
 * Lists every country in ksPais ordered by name, mapping each row to its id and name, with no
 * filter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class PaisRepositorio : RepositorioBase, IPaisRepositorio
    {
        public List<Pais> Listar()
        {
            return Consultar("SELECT * FROM ksPais ORDER BY paisNome").Rows.Cast<DataRow>()
                .Select(r => new Pais { paisId = Texto(r, "paisId"), paisNome = Texto(r, "paisNome") }).ToList();
        }
    }
}
