using System;

namespace OnConect.Dominio
{
    public interface IUsuarioKraftRepositorio
    {
        /// <summary>The active user with that login and password; an empty UsuarioKraft (usuarioNome null) when none.</summary>
        UsuarioKraft Autenticar(string login, string senha);

        /// <summary>The user with that id; an empty UsuarioKraft when none.</summary>
        UsuarioKraft Listar(string usuarioId);

        void RegistrarAcesso(string usuarioId);

        /// <summary>Whether the login has had that password: its current one or one before.</summary>
        bool ChecksenhaUso(string login, string senha);

        /// <summary>The date the login's current password was set; null when unknown.</summary>
        DateTime? PassData(string login);
    }
}
