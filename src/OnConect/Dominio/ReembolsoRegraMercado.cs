namespace OnConect.Dominio
{
    /// <summary>A market rule: a named group of establishments.</summary>
    public class ReembolsoRegraMercado
    {
        public int id { get; set; }
        public string nomeMercado { get; set; }
    }
}
