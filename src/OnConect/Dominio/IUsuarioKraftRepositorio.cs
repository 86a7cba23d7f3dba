using System;
using System.Collections.Generic;

namespace OnConect.Dominio
{
    public interface IUsuarioKraftRepositorio
    {
        /// <summary>The active user with that login and password; an empty UsuarioKraft (usuarioNome null) when none.</summary>
        UsuarioKraft Autenticar(string login, string senha);

        /// <summary>The user with that id or login; an empty UsuarioKraft when none.</summary>
        UsuarioKraft Listar(string usuarioId);

        void RegistrarAcesso(string usuarioId);

        /// <summary>Users whose name or login contains the text; visibilidade "T" all, "A" active, "B" blocked.</summary>
        List<UsuarioKraftBlock> ListarRpt(string texto, string visibilidade);

        /// <summary>Representatives (type "REP") whose name or login contains the text and whose manager's name contains gerente.</summary>
        List<UsuarioKraft> ListarRep(string texto, string gerente);

        /// <summary>tipo 0 blocks the user (no sign-in), 1 unblocks; the reason and time are kept.</summary>
        void BlockUser(string usuarioId, string motivo, int tipo);

        void Editar(UsuarioKraft usuarioKraft);

        /// <summary>Whether the login has had that password: its current one or one before.</summary>
        bool ChecksenhaUso(string login, string senha);

        /// <summary>The date the login's current password was set; null when unknown.</summary>
        DateTime? PassData(string login);

        /// <summary>Every user by name, with usuarioId, usuarioNome and usuarioNomeFull only.</summary>
        List<UsuarioKraft> Listar();

        /// <summary>The market of the sales account of the user with that login; null when none.</summary>
        string GetPerfil(string login);
    }
}
