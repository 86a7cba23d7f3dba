using System;

namespace OnConect.Dominio
{
    /// <summary>A sales account or an issuer of one: net invoiced in the month, target and the share of it reached.</summary>
    [Serializable]
    public class OperaPay
    {
        public string codigo { get; set; }
        public string nome { get; set; }
        public decimal faturado { get; set; }
        public decimal meta { get; set; }
        public decimal percentual { get; set; }
    }
}
