/*
 * A return reason: its numeric id and its display text.
 */
namespace OnConect.Dominio
{
    public class MotivoDevolucao
    {
        public int idMotivo { get; set; }
        public string motivoDevolucao { get; set; }
    }
}
