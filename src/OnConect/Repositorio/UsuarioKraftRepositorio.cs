/*
 * Reads and updates users in ksUsuario: login, lookup, access and block records, listings and
 * password-history checks. Single-user reads go through Primeiro, which maps the first row with
 * Usuario. Each method runs one statement through RepositorioBase on its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class UsuarioKraftRepositorio : RepositorioBase, IUsuarioKraftRepositorio
    {
        /// <summary>
        /// With no row, gives an empty UsuarioKraft rather than null, so callers detect "not found"
        /// from its fields, such as a null usuarioId.
        /// </summary>
        private static UsuarioKraft Primeiro(DataTable tabela)
        {
            if (tabela.Rows.Count == 0)
                return new UsuarioKraft();
            return Usuario(tabela.Rows[0]);
        }

        /// <summary>
        /// The row must hold every column named here. A NULL in usuarioAtivo or in any of the three
        /// per* flags makes Convert.ToBoolean throw.
        /// </summary>
        private static UsuarioKraft Usuario(DataRow linha)
        {
            return new UsuarioKraft
            {
                usuarioId = Texto(linha, "usuarioId"),
                usuarioLogin = Texto(linha, "usuarioLogin"),
                usuarioNome = Texto(linha, "usuarioNome"),
                usuarioAtivo = Convert.ToBoolean(linha["usuarioAtivo"]),
                usuarioTipoId = Texto(linha, "usuarioTipoId"),
                usuarioGenero = Texto(linha, "usuarioGenero"),
                perfilAcessoNome = Texto(linha, "perfilAcessoNome"),
                unidadeNegocioDescricao = Texto(linha, "unidadeNegocioDescricao"),
                usuarioUltimoAcesso = Data(linha, "usuarioUltimoAcesso"),
                usuarioEmail = Texto(linha, "usuarioEmail"),
                perIpadMode = Convert.ToBoolean(linha["perIpadMode"]),
                perWebMode = Convert.ToBoolean(linha["perWebMode"]),
                perXlsExport = Convert.ToBoolean(linha["perXlsExport"]),
                gerenteNome = Texto(linha, "gerenteNome"),
                perSacTipo = Texto(linha, "perSacTipo")
            };
        }

        public UsuarioKraft Autenticar(string login, string senha)
        {
            // Matches the given senha against usuarioSenha by plain equality and excludes users
            // whose usuarioAtivo is not 1.
            return Primeiro(Consultar("SELECT * FROM ksUsuario WHERE usuarioLogin = @p0 AND usuarioSenha = @p1 AND usuarioAtivo = 1", login, senha));
        }

        public UsuarioKraft Listar(string usuarioId)
        {
            // The argument may be an id or a login. If it matches one user's id and another's
            // login, only the first row returned is used.
            return Primeiro(Consultar("SELECT * FROM ksUsuario WHERE usuarioId = @p0 OR usuarioLogin = @p0", usuarioId));
        }

        public void RegistrarAcesso(string usuarioId)
        {
            // Stores local time, the same clock BlockUser uses.
            Executar("UPDATE ksUsuario SET usuarioUltimoAcesso = @p0 WHERE usuarioId = @p1", DateTime.Now, usuarioId);
        }

        public List<UsuarioKraftBlock> ListarRpt(string texto, string visibilidade)
        {
            // visibilidade 'T' lists all users, 'A' only active ones and 'B' only blocked ones;
            // any other value returns no rows. A null texto becomes "%%" and so matches every
            // non-null name or login. blockData is shown as dd/MM/yyyy HH:mm, or empty when NULL.
            return Consultar("SELECT * FROM ksUsuario WHERE (usuarioNome LIKE @p0 OR usuarioLogin LIKE @p0)" +
                " AND (@p1 = 'T' OR (@p1 = 'A' AND usuarioAtivo = 1) OR (@p1 = 'B' AND usuarioAtivo = 0)) ORDER BY usuarioNome",
                "%" + texto + "%", visibilidade).Rows.Cast<DataRow>()
                .Select(r => new UsuarioKraftBlock
                {
                    usuarioId = Texto(r, "usuarioId"),
                    usuarioLogin = Texto(r, "usuarioLogin"),
                    usuarioNome = Texto(r, "usuarioNome"),
                    usuarioTipoId = Texto(r, "usuarioTipoId"),
                    usuarioAtivo = Convert.ToBoolean(r["usuarioAtivo"]),
                    blockMotivo = Texto(r, "blockMotivo") ?? string.Empty,
                    blockData = r["blockData"] == DBNull.Value ? string.Empty : Data(r, "blockData").Value.ToString("dd/MM/yyyy HH:mm")
                }).ToList();
        }

        public List<UsuarioKraft> ListarRep(string texto, string gerente)
        {
            // An empty gerente gives the pattern "%%". COALESCE lets that match users with no
            // manager too, where a bare NULL would not.
            return Consultar("SELECT * FROM ksUsuario WHERE usuarioTipoId = 'REP' AND (usuarioNome LIKE @p0 OR usuarioLogin LIKE @p0)" +
                " AND COALESCE(gerenteNome, '') LIKE @p1 ORDER BY usuarioNome", "%" + texto + "%", "%" + gerente + "%")
                .Rows.Cast<DataRow>().Select(Usuario).ToList();
        }

        public void BlockUser(string usuarioId, string motivo, int tipo)
        {
            // tipo is written straight into usuarioAtivo, so 0 blocks and 1 reactivates, as
            // ListarRpt reads it. The reason and the time are recorded in both cases.
            Executar("UPDATE ksUsuario SET usuarioAtivo = @p0, blockMotivo = @p1, blockData = @p2 WHERE usuarioId = @p3", tipo, motivo, DateTime.Now, usuarioId);
        }

        public void Editar(UsuarioKraft usuarioKraft)
        {
            // The password, type and manager are not written here.
            Executar("UPDATE ksUsuario SET usuarioNome = @p0, usuarioLogin = @p1, usuarioEmail = @p2, usuarioAtivo = @p3, perIpadMode = @p4, perWebMode = @p5, perXlsExport = @p6 WHERE usuarioId = @p7",
                usuarioKraft.usuarioNome, usuarioKraft.usuarioLogin, usuarioKraft.usuarioEmail, usuarioKraft.usuarioAtivo,
                usuarioKraft.perIpadMode, usuarioKraft.perWebMode, usuarioKraft.perXlsExport, usuarioKraft.usuarioId);
        }

        public bool ChecksenhaUso(string login, string senha)
        {
            // Counts the user's current password plus every password in the history that equals
            // senha. UNION ALL keeps repeats, which only raise the count, so any match gives true.
            return Convert.ToInt32(Consultar(@"SELECT COUNT(*) FROM (SELECT usuarioSenha FROM ksUsuario WHERE usuarioLogin = @p0
                UNION ALL SELECT usuarioSenha FROM ksUsuarioSenhaHistorico WHERE usuarioLogin = @p0) WHERE usuarioSenha = @p1", login, senha).Rows[0][0]) > 0;
        }

        public DateTime? PassData(string login)
        {
            DataTable tabela = Consultar("SELECT usuarioSenhaData FROM ksUsuario WHERE usuarioLogin = @p0", login);
            // Null both when the login is unknown and when its date is NULL.
            return tabela.Rows.Count == 0 ? null : Data(tabela.Rows[0], "usuarioSenhaData");
        }

        public List<UsuarioKraft> Listar()
        {
            // Fills only the id and two names; usuarioNomeFull joins them, so id "7" and name "N"
            // give "7 - N".
            return Consultar("SELECT usuarioId, usuarioNome, usuarioId || ' - ' || usuarioNome AS usuarioNomeFull FROM ksUsuario ORDER BY usuarioNome").Rows.Cast<DataRow>()
                .Select(r => new UsuarioKraft { usuarioId = Texto(r, "usuarioId"), usuarioNome = Texto(r, "usuarioNome"), usuarioNomeFull = Texto(r, "usuarioNomeFull") }).ToList();
        }

        public string GetPerfil(string login)
        {
            // Follows the user's meta rows to their sales accounts and returns the first row's
            // tipoMercado, or null when there is none.
            DataTable tabela = Consultar("SELECT c.tipoMercado FROM ksUsuario u JOIN ksUsuarioMeta m ON m.usuarioId = u.usuarioId JOIN ksContaVenda c ON c.contaId = m.contaId WHERE u.usuarioLogin = @p0", login);
            return tabela.Rows.Count == 0 ? null : Texto(tabela.Rows[0], "tipoMercado");
        }
    }
}
