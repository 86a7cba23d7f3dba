/*
 * A serializable per-status summary of orders: how many there are and their total value.
 */
using System;

namespace OnConect.Dominio
{
    [Serializable]
    public class OpStatus
    {
        public string status { get; set; }
        public int quantidade { get; set; }
        public decimal valor { get; set; }
    }
}
