/*
 * Holds a return (FAD) as stored: the invoice it comes from (establishment, number, series,
 * order), its emission, total and reason code, and its notes. It also carries the seal,
 * confirmation letter and customer-replacement flags, and one flag per approval stage. Items,
 * follow-ups and attachments refer to it by fadId, which SetFadIdItem looks up after insertion.
 */
using System;

namespace OnConect.Dominio
{
    /// <summary>A customer's return (FAD) of items of one invoice, with the approval state of each stage.</summary>
    public class ControleDevolucao
    {
        public int fadId { get; set; }
        public string usuarioId { get; set; }
        public string estabelecimentoId { get; set; }
        public string nr_nota_fis { get; set; }
        public string serie { get; set; }
        public string nr_pedCli { get; set; }
        public DateTime fadDataEmiss { get; set; }
        public decimal fadTotalDev { get; set; }
        public int fadCodMot { get; set; }
        public string fadObservacao { get; set; }
        public string fadObservacaoNF { get; set; }
        public string fadDest { get; set; }
        public string fadDestCC { get; set; }
        public string fadTipoDev { get; set; }
        public bool fadSelo { get; set; }
        public bool fadCartaConf { get; set; }
        public bool fadRepCli { get; set; }
        /// <summary>
        /// Each fadAut_ flag is paired with the Resp field after it, the user who gave that stage's
        /// answer through aprovStep.
        /// </summary>
        public bool fadAut_Gen { get; set; }
        public string fadAut_GenResp { get; set; }
        public bool fadAut_Exp { get; set; }
        public string fadAut_ExpResp { get; set; }
        public bool fadAut_Tecno { get; set; }
        public string fadAut_TecnoResp { get; set; }
        public bool fadAut_Rec { get; set; }
        public string fadAut_RecResp { get; set; }
        public bool fadAut_Proc { get; set; }
        public string fadAut_ProcResp { get; set; }
        /// <summary>Whether the approval mail went out (mailDef).</summary>
        public bool fadMail { get; set; }
    }
}
