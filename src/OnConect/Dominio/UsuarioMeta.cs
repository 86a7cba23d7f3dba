using System;

namespace OnConect.Dominio
{
    /// <summary>An issuer's sales target and the market of the sales account the issuer belongs to.</summary>
    [Serializable]
    public class UsuarioMeta
    {
        public string tipoMercado { get; set; }
        public decimal UsuarioMEta { get; set; }
    }
}
