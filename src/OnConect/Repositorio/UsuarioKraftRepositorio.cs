using System;
using System.Data;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class UsuarioKraftRepositorio : RepositorioBase, IUsuarioKraftRepositorio
    {
        private static UsuarioKraft Primeiro(DataTable tabela)
        {
            if (tabela.Rows.Count == 0)
                return new UsuarioKraft();
            DataRow linha = tabela.Rows[0];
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
                perSacTipo = Texto(linha, "perSacTipo")
            };
        }

        public UsuarioKraft Autenticar(string login, string senha)
        {
            return Primeiro(Consultar("SELECT * FROM ksUsuario WHERE usuarioLogin = @p0 AND usuarioSenha = @p1 AND usuarioAtivo = 1", login, senha));
        }

        public UsuarioKraft Listar(string usuarioId)
        {
            return Primeiro(Consultar("SELECT * FROM ksUsuario WHERE usuarioId = @p0", usuarioId));
        }

        public void RegistrarAcesso(string usuarioId)
        {
            Executar("UPDATE ksUsuario SET usuarioUltimoAcesso = @p0 WHERE usuarioId = @p1", DateTime.Now, usuarioId);
        }

        public bool ChecksenhaUso(string login, string senha)
        {
            return Convert.ToInt32(Consultar(@"SELECT COUNT(*) FROM (SELECT usuarioSenha FROM ksUsuario WHERE usuarioLogin = @p0
                UNION ALL SELECT usuarioSenha FROM ksUsuarioSenhaHistorico WHERE usuarioLogin = @p0) WHERE usuarioSenha = @p1", login, senha).Rows[0][0]) > 0;
        }

        public DateTime? PassData(string login)
        {
            DataTable tabela = Consultar("SELECT usuarioSenhaData FROM ksUsuario WHERE usuarioLogin = @p0", login);
            return tabela.Rows.Count == 0 ? null : Data(tabela.Rows[0], "usuarioSenhaData");
        }
    }
}
