using System;
using System.Linq;

namespace JALLENIX.Onco.AppBaseInfo
{
    /// <summary>
    /// A password is valid for a user when it has at least 8 characters, letters and digits, and
    /// holds neither the login nor any word of 3 or more letters of the user's name (case ignored).
    /// </summary>
    public static class PasswordPolicy
    {
        public const int TamanhoMinimo = 8;

        public static bool IsValid(string senha, string login, string nome)
        {
            if (string.IsNullOrEmpty(senha) || senha.Length < TamanhoMinimo || !senha.Any(char.IsLetter) || !senha.Any(char.IsDigit))
                return false;

            string texto = senha.ToUpperInvariant();
            if (!string.IsNullOrEmpty(login) && texto.Contains(login.ToUpperInvariant()))
                return false;

            return !(nome ?? "").Split(new[] { ' ', '.', '-', '_' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(parte => parte.Length >= 3 && texto.Contains(parte.ToUpperInvariant()));
        }
    }
}
