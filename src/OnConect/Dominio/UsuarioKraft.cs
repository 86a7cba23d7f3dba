using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class UsuarioKraft
    {
        public string usuarioId { get; set; }
        public string usuarioLogin { get; set; }
        public string usuarioNome { get; set; }
        /// <summary>"id - name", filled by Listar().</summary>
        public string usuarioNomeFull { get; set; }
        public bool usuarioAtivo { get; set; }
        public string usuarioTipoId { get; set; }
        /// <summary>"M" or "F".</summary>
        public string usuarioGenero { get; set; }
        public string perfilAcessoNome { get; set; }
        public string unidadeNegocioDescricao { get; set; }
        /// <summary>Null until the first sign-in is recorded.</summary>
        public DateTime? usuarioUltimoAcesso { get; set; }
        public string usuarioEmail { get; set; }
        public bool perIpadMode { get; set; }
        public bool perWebMode { get; set; }
        public bool perXlsExport { get; set; }
        public string gerenteNome { get; set; }
        /// <summary>The role in the returns workflow as esp_fadResposta's "At" names it: "Sac", "Gen", "Proc", "Tec", "Rec", "Exp"; empty when none.</summary>
        public string perSacTipo { get; set; }
    }
}
