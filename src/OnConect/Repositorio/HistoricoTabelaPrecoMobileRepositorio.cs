/*
 * Logs a user id and name with the current time in ksHistoricoTabelaPrecoMobile, and reads back
 * the newest entry.
 */
using System;
using System.Data;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class HistoricoTabelaPrecoMobileRepositorio : RepositorioBase, IHistoricoTabelaPrecoMobileRepositorio
    {
        public bool Inserir(string usuarioId, string usuarioNome)
        {
            // Returns true only when exactly one row was inserted; DateTime.Now gives local time.
            return Executar("INSERT INTO ksHistoricoTabelaPrecoMobile (UsuarioID, UsuarioNome, DataHistorico) VALUES (@p0, @p1, @p2)", usuarioId, usuarioNome, DateTime.Now) == 1;
        }

        public HistoricoTabelaPrecoMobile Listar()
        {
            // The highest idHistorico counts as the latest entry; with no rows an empty object
            // comes back instead of null.
            DataTable tabela = Consultar("SELECT * FROM ksHistoricoTabelaPrecoMobile ORDER BY idHistorico DESC LIMIT 1");
            if (tabela.Rows.Count == 0)
                return new HistoricoTabelaPrecoMobile();
            DataRow linha = tabela.Rows[0];
            return new HistoricoTabelaPrecoMobile { UsuarioID = Texto(linha, "UsuarioID"), UsuarioNome = Texto(linha, "UsuarioNome"), DataHistorico = Data(linha, "DataHistorico") };
        }
    }
}
