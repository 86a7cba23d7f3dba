using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
                usuarioUltimoAcesso = Data(linha, "usuarioUltimoAcesso")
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

        public List<UsuarioKraft> Listar()
        {
            return Consultar("SELECT usuarioId, usuarioNome, usuarioId || ' - ' || usuarioNome AS usuarioNomeFull FROM ksUsuario ORDER BY usuarioNome").Rows.Cast<DataRow>()
                .Select(r => new UsuarioKraft { usuarioId = Texto(r, "usuarioId"), usuarioNome = Texto(r, "usuarioNome"), usuarioNomeFull = Texto(r, "usuarioNomeFull") }).ToList();
        }

        public string GetPerfil(string login)
        {
            DataTable tabela = Consultar("SELECT c.tipoMercado FROM ksUsuario u JOIN ksUsuarioMeta m ON m.usuarioId = u.usuarioId JOIN ksContaVenda c ON c.contaId = m.contaId WHERE u.usuarioLogin = @p0", login);
            return tabela.Rows.Count == 0 ? null : Texto(tabela.Rows[0], "tipoMercado");
        }
    }
}
