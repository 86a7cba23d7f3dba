using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IUsuarioKraftRepositorio
    {
        /// <summary>The active user with that login and password; an empty UsuarioKraft (usuarioNome null) when none.</summary>
        UsuarioKraft Autenticar(string login, string senha);

        /// <summary>The user with that id; an empty UsuarioKraft when none.</summary>
        UsuarioKraft Listar(string usuarioId);

        void RegistrarAcesso(string usuarioId);

        /// <summary>Every user by name, with usuarioId, usuarioNome and usuarioNomeFull only.</summary>
        List<UsuarioKraft> Listar();

        /// <summary>The market of the sales account of the user with that login; null when none.</summary>
        string GetPerfil(string login);
    }
}
