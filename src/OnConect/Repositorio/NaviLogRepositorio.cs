/*
 * Appends one ksNaviLog row for each page visit, with the user id, the page and the current local
 * time; nothing is returned.
 */
using System;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class NaviLogRepositorio : RepositorioBase, INaviLogRepositorio
    {
        public void TracePage(string usuarioId, string pagina)
        {
            Executar("INSERT INTO ksNaviLog (usuarioId, pagina, dataAcesso) VALUES (@p0, @p1, @p2)", usuarioId, pagina, DateTime.Now);
        }
    }
}
