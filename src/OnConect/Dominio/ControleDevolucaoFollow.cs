/*
 * One follow-up note on a return, tied to it by fadId, with subject, text, author and time.
 */
using System;

namespace OnConect.Dominio
{
    public class ControleDevolucaoFollow
    {
        public int fadId { get; set; }
        public DateTime dataFollow { get; set; }
        public string usuarioId { get; set; }
        public string assuntoFollow { get; set; }
        public string textoFollow { get; set; }
    }
}
