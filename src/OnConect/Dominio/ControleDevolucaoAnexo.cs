/*
 * An attachment of a return: the stored file's path and name, when and by whom it was added.
 * idtAnexo is what removerAnexo takes.
 */
using System;

namespace OnConect.Dominio
{
    public class ControleDevolucaoAnexo
    {
        public int idtAnexo { get; set; }
        public int fadId { get; set; }
        public DateTime dataAnexo { get; set; }
        public string caminhoAnexo { get; set; }
        public string nomeAnexo { get; set; }
        public string usuarioId { get; set; }
    }
}
