/*
 * Stores product return records in ksControleDevolucao together with their items, follow-up notes,
 * attachments and the list of return reasons. Reads share the Devolucao row mapper, and every
 * statement binds its values in order to @p0, @p1 and so on. Items need the header's fadId, which
 * Inserir does not supply, so SetFadIdItem reads it back by matching the header fields before
 * GravaItem writes items carrying it. rollBackFadId removes a header and its items together.
 * Approval stages and the mail flag are set by separate updates once the record exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnConect.Dominio;

namespace OnConect.Repositorio
{
    public class ControleDevolucaoRepositorio : RepositorioBase, IControleDevolucaoRepositorio
    {
        /// <summary>
        /// Numeric, date and boolean columns go through Convert, which throws on DBNull, so those
        /// columns must hold values for a row to map.
        /// </summary>
        private static ControleDevolucao Devolucao(DataRow r)
        {
            return new ControleDevolucao
            {
                fadId = Convert.ToInt32(r["fadId"]),
                usuarioId = Texto(r, "usuarioId"),
                estabelecimentoId = Texto(r, "estabelecimentoId"),
                nr_nota_fis = Texto(r, "nr_nota_fis"),
                serie = Texto(r, "serie"),
                nr_pedCli = Texto(r, "nr_pedCli"),
                fadDataEmiss = Convert.ToDateTime(r["fadDataEmiss"]),
                fadTotalDev = Convert.ToDecimal(r["fadTotalDev"]),
                fadCodMot = Convert.ToInt32(r["fadCodMot"]),
                fadObservacao = Texto(r, "fadObservacao"),
                fadObservacaoNF = Texto(r, "fadObservacaoNF"),
                fadDest = Texto(r, "fadDest"),
                fadDestCC = Texto(r, "fadDestCC"),
                fadTipoDev = Texto(r, "fadTipoDev"),
                fadSelo = Convert.ToBoolean(r["fadSelo"]),
                fadCartaConf = Convert.ToBoolean(r["fadCartaConf"]),
                fadRepCli = Convert.ToBoolean(r["fadRepCli"]),
                fadAut_Gen = Convert.ToBoolean(r["fadAut_Gen"]),
                fadAut_GenResp = Texto(r, "fadAut_GenResp"),
                fadAut_Exp = Convert.ToBoolean(r["fadAut_Exp"]),
                fadAut_ExpResp = Texto(r, "fadAut_ExpResp"),
                fadAut_Tecno = Convert.ToBoolean(r["fadAut_Tecno"]),
                fadAut_TecnoResp = Texto(r, "fadAut_TecnoResp"),
                fadAut_Rec = Convert.ToBoolean(r["fadAut_Rec"]),
                fadAut_RecResp = Texto(r, "fadAut_RecResp"),
                fadAut_Proc = Convert.ToBoolean(r["fadAut_Proc"]),
                fadAut_ProcResp = Texto(r, "fadAut_ProcResp"),
                fadMail = Convert.ToBoolean(r["fadMail"])
            };
        }

        private static List<ControleDevolucao> Devolucoes(DataTable tabela)
        {
            return tabela.Rows.Cast<DataRow>().Select(Devolucao).ToList();
        }

        public List<ControleDevolucao> Listar()
        {
            return Devolucoes(Consultar("SELECT * FROM ksControleDevolucao ORDER BY fadId DESC"));
        }

        public List<ControleDevolucao> Listar(int fadId)
        {
            // A fadId of 0 makes the first test true and returns every record. Any other value
            // returns at most the matching record, still as a list: Listar(12) returns only record
            // 12.
            return Devolucoes(Consultar("SELECT * FROM ksControleDevolucao WHERE @p0 = 0 OR fadId = @p0 ORDER BY fadId DESC", fadId));
        }

        /// <summary>
        /// A null bound leaves that side open. Store and item codes are cast to integers, so "10"
        /// counts above "9", which it would not do as text. The item range keeps a record when at
        /// least one of its items falls inside it. Emission dates are passed as yyyy-MM-dd HH:mm:ss
        /// strings, and both ends are inclusive.
        /// </summary>
        public List<ControleDevolucao> Listar(int? estabelecimentoDe, int? estabelecimentoAte, int? itemDe, int? itemAte, DateTime inicio, DateTime termino)
        {
            // AND binds tighter than OR, so the item test reads as (both item bounds null) OR (a
            // matching item exists). A record with no items passes only when both item bounds are
            // null.
            return Devolucoes(Consultar(@"SELECT * FROM ksControleDevolucao d
                WHERE (@p0 IS NULL OR CAST(d.estabelecimentoId AS INTEGER) >= @p0) AND (@p1 IS NULL OR CAST(d.estabelecimentoId AS INTEGER) <= @p1)
                AND (@p2 IS NULL AND @p3 IS NULL OR EXISTS (SELECT 1 FROM ksControleDevolucaoItem i WHERE i.fadId = d.fadId
                    AND (@p2 IS NULL OR CAST(i.fadCodItem AS INTEGER) >= @p2) AND (@p3 IS NULL OR CAST(i.fadCodItem AS INTEGER) <= @p3)))
                AND d.fadDataEmiss >= @p4 AND d.fadDataEmiss <= @p5
                ORDER BY d.fadId DESC", estabelecimentoDe, estabelecimentoAte, itemDe, itemAte,
                inicio.ToString("yyyy-MM-dd HH:mm:ss"), termino.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        public ControleDevolucao Listar(string fadId)
        {
            DataTable tabela = Consultar("SELECT * FROM ksControleDevolucao WHERE fadId = @p0", fadId);
            // A missing id yields an empty ControleDevolucao rather than null, so callers cannot
            // detect absence with a null check.
            return tabela.Rows.Count == 0 ? new ControleDevolucao() : Devolucao(tabela.Rows[0]);
        }

        public List<MotivoDevolucao> ListarMotivo()
        {
            // idMotivo is the value that fadCodMot stores, as the join in ListarRelatorio shows.
            return Consultar("SELECT * FROM ksMotivoDevolucao ORDER BY motivoDevolucao").Rows.Cast<DataRow>()
                .Select(r => new MotivoDevolucao { idMotivo = Convert.ToInt32(r["idMotivo"]), motivoDevolucao = Texto(r, "motivoDevolucao") }).ToList();
        }

        public List<ControleDevolucaoItem> ListarItem(int fadId)
        {
            // Items come back ordered by item code and then lot. When Data yields no validity
            // date, the item gets DateTime.MinValue.
            return Consultar("SELECT * FROM ksControleDevolucaoItem WHERE fadId = @p0 ORDER BY fadCodItem, fadLote", fadId).Rows.Cast<DataRow>()
                .Select(r => new ControleDevolucaoItem
                {
                    fadId = Convert.ToInt32(r["fadId"]),
                    fadCodItem = Texto(r, "fadCodItem"),
                    fadDescItem = Texto(r, "fadDescItem"),
                    fadLote = Texto(r, "fadLote"),
                    fadDtValidLote = Data(r, "fadDtValidLote") ?? DateTime.MinValue,
                    fadNatOp = Texto(r, "fadNatOp"),
                    fadQtdOrig = Convert.ToInt32(r["fadQtdOrig"]),
                    fadQtdDevolucao = Convert.ToInt32(r["fadQtdDevolucao"]),
                    fadPrecoUnit = Convert.ToDecimal(r["fadPrecoUnit"]),
                    fadTotalDevolucao = Convert.ToDecimal(r["fadTotalDevolucao"])
                }).ToList();
        }

        public List<ControleDevolucaoFollow> ListarFollow(string fadId)
        {
            // Notes are in date order, and idFollow breaks ties between notes with the same date.
            // idFollow itself is not mapped.
            return Consultar("SELECT * FROM ksControleDevolucaoFollow WHERE fadId = @p0 ORDER BY dataFollow, idFollow", fadId).Rows.Cast<DataRow>()
                .Select(r => new ControleDevolucaoFollow
                {
                    fadId = Convert.ToInt32(r["fadId"]),
                    dataFollow = Convert.ToDateTime(r["dataFollow"]),
                    usuarioId = Texto(r, "usuarioId"),
                    assuntoFollow = Texto(r, "assuntoFollow"),
                    textoFollow = Texto(r, "textoFollow")
                }).ToList();
        }

        /// <summary>
        /// Returns one row per item. The inner join drops records that have no items, and the left
        /// join keeps records whose reason code has no match, showing an empty reason. registro 0
        /// means every record, and pedido is applied with LIKE as given.
        /// </summary>
        public List<RelatorioDevolucao> ListarRelatorio(int registro, string pedido)
        {
            return Consultar(@"SELECT d.fadId, d.fadDataEmiss, d.usuarioId, d.estabelecimentoId, d.nr_pedCli, d.nr_nota_fis, d.serie,
                    COALESCE(m.motivoDevolucao, '') AS motivoDevolucao, d.fadTipoDev, i.fadCodItem, i.fadDescItem, i.fadLote,
                    i.fadQtdDevolucao, i.fadPrecoUnit, i.fadTotalDevolucao
                FROM ksControleDevolucao d JOIN ksControleDevolucaoItem i ON i.fadId = d.fadId
                LEFT JOIN ksMotivoDevolucao m ON m.idMotivo = d.fadCodMot
                WHERE (@p0 = 0 OR d.fadId = @p0) AND d.nr_pedCli LIKE @p1
                ORDER BY d.fadId, i.fadCodItem, i.fadLote", registro, pedido).Rows.Cast<DataRow>()
                .Select(r => new RelatorioDevolucao
                {
                    fadId = Convert.ToInt32(r["fadId"]),
                    fadDataEmiss = Convert.ToDateTime(r["fadDataEmiss"]),
                    usuarioId = Texto(r, "usuarioId"),
                    estabelecimentoId = Texto(r, "estabelecimentoId"),
                    nr_pedCli = Texto(r, "nr_pedCli"),
                    nr_nota_fis = Texto(r, "nr_nota_fis"),
                    serie = Texto(r, "serie"),
                    motivoDevolucao = Texto(r, "motivoDevolucao"),
                    fadTipoDev = Texto(r, "fadTipoDev"),
                    fadCodItem = Texto(r, "fadCodItem"),
                    fadDescItem = Texto(r, "fadDescItem"),
                    fadLote = Texto(r, "fadLote"),
                    fadQtdDevolucao = Convert.ToInt32(r["fadQtdDevolucao"]),
                    fadPrecoUnit = Convert.ToDecimal(r["fadPrecoUnit"]),
                    fadTotalDevolucao = Convert.ToDecimal(r["fadTotalDevolucao"])
                }).ToList();
        }

        public void Inserir(ControleDevolucao d)
        {
            // Neither fadId nor fadMail is written here. Null text fields are stored as empty
            // strings, while the fields from usuarioId to fadCodMot and the flags are stored as
            // they are.
            Executar(@"INSERT INTO ksControleDevolucao (usuarioId, estabelecimentoId, nr_nota_fis, serie, nr_pedCli, fadDataEmiss, fadTotalDev, fadCodMot,
                    fadObservacao, fadObservacaoNF, fadDest, fadDestCC, fadTipoDev, fadSelo, fadCartaConf, fadRepCli,
                    fadAut_Gen, fadAut_GenResp, fadAut_Exp, fadAut_ExpResp, fadAut_Tecno, fadAut_TecnoResp, fadAut_Rec, fadAut_RecResp, fadAut_Proc, fadAut_ProcResp)
                VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25)",
                d.usuarioId, d.estabelecimentoId, d.nr_nota_fis, d.serie, d.nr_pedCli, d.fadDataEmiss, d.fadTotalDev, d.fadCodMot,
                d.fadObservacao ?? "", d.fadObservacaoNF ?? "", d.fadDest ?? "", d.fadDestCC ?? "", d.fadTipoDev ?? "", d.fadSelo, d.fadCartaConf, d.fadRepCli,
                d.fadAut_Gen, d.fadAut_GenResp ?? "", d.fadAut_Exp, d.fadAut_ExpResp ?? "", d.fadAut_Tecno, d.fadAut_TecnoResp ?? "",
                d.fadAut_Rec, d.fadAut_RecResp ?? "", d.fadAut_Proc, d.fadAut_ProcResp ?? "");
        }

        public void Editar(ControleDevolucao d)
        {
            // fadId is @p0 and the SET list starts at @p1, which is why d.fadId is the first
            // argument. fadMail and the items are left as they were.
            Executar(@"UPDATE ksControleDevolucao SET usuarioId = @p1, estabelecimentoId = @p2, nr_nota_fis = @p3, serie = @p4, nr_pedCli = @p5, fadDataEmiss = @p6,
                    fadTotalDev = @p7, fadCodMot = @p8, fadObservacao = @p9, fadObservacaoNF = @p10, fadDest = @p11, fadDestCC = @p12, fadTipoDev = @p13,
                    fadSelo = @p14, fadCartaConf = @p15, fadRepCli = @p16, fadAut_Gen = @p17, fadAut_GenResp = @p18, fadAut_Exp = @p19, fadAut_ExpResp = @p20,
                    fadAut_Tecno = @p21, fadAut_TecnoResp = @p22, fadAut_Rec = @p23, fadAut_RecResp = @p24, fadAut_Proc = @p25, fadAut_ProcResp = @p26
                WHERE fadId = @p0",
                d.fadId, d.usuarioId, d.estabelecimentoId, d.nr_nota_fis, d.serie, d.nr_pedCli, d.fadDataEmiss, d.fadTotalDev, d.fadCodMot,
                d.fadObservacao ?? "", d.fadObservacaoNF ?? "", d.fadDest ?? "", d.fadDestCC ?? "", d.fadTipoDev ?? "", d.fadSelo, d.fadCartaConf, d.fadRepCli,
                d.fadAut_Gen, d.fadAut_GenResp ?? "", d.fadAut_Exp, d.fadAut_ExpResp ?? "", d.fadAut_Tecno, d.fadAut_TecnoResp ?? "",
                d.fadAut_Rec, d.fadAut_RecResp ?? "", d.fadAut_Proc, d.fadAut_ProcResp ?? "");
        }

        /// <summary>
        /// Takes the highest fadId among the records that match all six header fields, so with ids
        /// 7 and 9 both matching it returns 9. It returns 0 when nothing matches.
        /// </summary>
        public int SetFadIdItem(string usuarioId, string estabelecimentoId, string serie, string notaFiscal, string pedido, DateTime emissao)
        {
            DataTable tabela = Consultar(@"SELECT COALESCE(MAX(fadId), 0) FROM ksControleDevolucao
                WHERE usuarioId = @p0 AND estabelecimentoId = @p1 AND serie = @p2 AND nr_nota_fis = @p3 AND nr_pedCli = @p4 AND fadDataEmiss = @p5",
                usuarioId, estabelecimentoId, serie, notaFiscal, pedido, emissao);
            // An aggregate without GROUP BY returns exactly one row, so Rows[0] exists even with
            // no match, and COALESCE turns the empty MAX into 0.
            return Convert.ToInt32(tabela.Rows[0][0]);
        }

        /// <summary>
        /// Items are deleted first, so no item row is left referring to a missing header.
        /// Follow-ups and attachments are not deleted.
        /// </summary>
        public void rollBackFadId(int fadId)
        {
            Executar("DELETE FROM ksControleDevolucaoItem WHERE fadId = @p0", fadId);
            Executar("DELETE FROM ksControleDevolucao WHERE fadId = @p0", fadId);
        }

        /// <summary>
        /// Runs one INSERT per item, each with its own fadId, so a list may mix records. An empty
        /// list writes nothing.
        /// </summary>
        public void GravaItem(List<ControleDevolucaoItem> itens)
        {
            foreach (ControleDevolucaoItem i in itens)
                Executar(@"INSERT INTO ksControleDevolucaoItem (fadId, fadCodItem, fadDescItem, fadLote, fadDtValidLote, fadNatOp, fadQtdOrig, fadQtdDevolucao, fadPrecoUnit, fadTotalDevolucao)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                    i.fadId, i.fadCodItem, i.fadDescItem ?? "", i.fadLote ?? "", i.fadDtValidLote, i.fadNatOp ?? "", i.fadQtdOrig, i.fadQtdDevolucao, i.fadPrecoUnit, i.fadTotalDevolucao);
        }

        /// <summary>
        /// Replaces rather than merges: all items of each record named in the list are deleted and
        /// the list is inserted, so items left out of the list disappear.
        /// </summary>
        public void EditaItem(List<ControleDevolucaoItem> itens)
        {
            // Distinct deletes each record's items once. All deletes must run before GravaItem, or
            // they would remove the fresh rows.
            foreach (int fadId in itens.Select(i => i.fadId).Distinct())
                Executar("DELETE FROM ksControleDevolucaoItem WHERE fadId = @p0", fadId);
            GravaItem(itens);
        }

        /// <summary>
        /// etapa is matched case-insensitively, so "tec" sets fadAut_Tecno to aprovado and
        /// fadAut_TecnoResp to usuario. etapa must not be null, because ToUpper is called on it.
        /// </summary>
        public void aprovStep(string etapa, string usuario, bool aprovado, int fadId)
        {
            string coluna;
            switch (etapa.ToUpper())
            {
                case "GEN": coluna = "fadAut_Gen"; break;
                case "EXP": coluna = "fadAut_Exp"; break;
                case "TEC": coluna = "fadAut_Tecno"; break;
                case "REC": coluna = "fadAut_Rec"; break;
                case "PROC": coluna = "fadAut_Proc"; break;
                // An unknown stage throws before any SQL runs, so the column name spliced into the
                // statement can only be one of these five.
                default: throw new ArgumentException("Etapa desconhecida: " + etapa, "etapa");
            }
            // Each flag column has a partner with the Resp suffix. A null usuario is stored as an
            // empty string.
            Executar("UPDATE ksControleDevolucao SET " + coluna + " = @p0, " + coluna + "Resp = @p1 WHERE fadId = @p2", aprovado, usuario ?? "", fadId);
        }

        /// <summary>
        /// This is the only method here that writes fadMail.
        /// </summary>
        public void mailDef(bool enviado, int fadId)
        {
            Executar("UPDATE ksControleDevolucao SET fadMail = @p0 WHERE fadId = @p1", enviado, fadId);
        }

        public void InserirFollow(ControleDevolucaoFollow f)
        {
            Executar("INSERT INTO ksControleDevolucaoFollow (fadId, dataFollow, usuarioId, assuntoFollow, textoFollow) VALUES (@p0, @p1, @p2, @p3, @p4)",
                f.fadId, f.dataFollow, f.usuarioId ?? "", f.assuntoFollow ?? "", f.textoFollow ?? "");
        }

        public List<ControleDevolucaoAnexo> buscarAnexo(int fadId)
        {
            return Consultar("SELECT * FROM ksControleDevolucaoAnexo WHERE fadId = @p0 ORDER BY idtAnexo", fadId).Rows.Cast<DataRow>()
                .Select(r => new ControleDevolucaoAnexo
                {
                    idtAnexo = Convert.ToInt32(r["idtAnexo"]),
                    fadId = Convert.ToInt32(r["fadId"]),
                    dataAnexo = Convert.ToDateTime(r["dataAnexo"]),
                    caminhoAnexo = Texto(r, "caminhoAnexo"),
                    nomeAnexo = Texto(r, "nomeAnexo"),
                    usuarioId = Texto(r, "usuarioId")
                }).ToList();
        }

        /// <summary>
        /// Deletes only the row with this attachment id. Nothing here touches what caminhoAnexo
        /// refers to.
        /// </summary>
        public void removerAnexo(int idtAnexo)
        {
            Executar("DELETE FROM ksControleDevolucaoAnexo WHERE idtAnexo = @p0", idtAnexo);
        }

        /// <summary>
        /// Path and name are stored as given; only a null usuarioId is replaced by an empty string.
        /// idtAnexo is not supplied.
        /// </summary>
        public void insereAnexo(ControleDevolucaoAnexo a)
        {
            Executar("INSERT INTO ksControleDevolucaoAnexo (fadId, dataAnexo, caminhoAnexo, nomeAnexo, usuarioId) VALUES (@p0, @p1, @p2, @p3, @p4)",
                a.fadId, a.dataAnexo, a.caminhoAnexo, a.nomeAnexo, a.usuarioId ?? "");
        }
    }
}
