/*
 * Turns a ';'-separated UTF-8 text file into a DataTable whose columns come from its header line.
 * Campos splits each line, honouring double quotes. Rows are read line by line, so a quoted field
 * cannot hold a line break.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace OnConect.Utility
{
    public static class Utility
    {
        /// <summary>
        /// Reads a CSV file (UTF-8; fields separated by ';', optionally in double quotes) into a table of
        /// strings: the first line names the columns, each other non-blank line is a row.
        /// </summary>
        public static DataTable GetCsvAsDataTable(string path)
        {
            DataTable tabela = new DataTable();
            // Lines that are empty or only spaces are dropped before the header is chosen.
            string[] linhas = File.ReadAllLines(path, Encoding.UTF8).Where(l => l.Trim().Length > 0).ToArray();
            if (linhas.Length == 0)
                return tabela;
            foreach (string coluna in Campos(linhas[0]))
                tabela.Columns.Add(coluna.Trim());
            foreach (string linha in linhas.Skip(1))
                tabela.Rows.Add(Campos(linha).Take(tabela.Columns.Count).ToArray());
            return tabela;
        }

        /// <summary>
        /// A quote toggles quoted mode, and a doubled quote inside quotes adds one quote:
        /// a;"b;c";"d""e" gives a, b;c and d"e.
        /// </summary>
        private static List<string> Campos(string linha)
        {
            List<string> campos = new List<string>();
            StringBuilder campo = new StringBuilder();
            bool aspas = false;
            for (int i = 0; i < linha.Length; i++)
            {
                char c = linha[i];
                if (c == '"' && aspas && i + 1 < linha.Length && linha[i + 1] == '"')
                    campo.Append(linha[++i]);
                else if (c == '"')
                    aspas = !aspas;
                else if (c == ';' && !aspas)
                {
                    campos.Add(campo.ToString());
                    campo.Clear();
                }
                else
                    campo.Append(c);
            }
            // The last field is always added, so "a;" gives "a" and an empty field.
            campos.Add(campo.ToString());
            return campos;
        }
    }
}
