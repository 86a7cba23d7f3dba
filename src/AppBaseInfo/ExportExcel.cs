using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

namespace JALLENIX.Onco.AppBaseInfo
{
    public class ExportExcel:OncoBase
    {        
        /// <summary>
        /// Columns come from the runtime type of the first item, so every item must have the same
        /// property layout. A null or empty list returns null, which ExportDataSetToExcel writes
        /// as an empty sheet.
        /// </summary>
        public static DataSet CreateDataSet<T>(List<T> list)
        { 
            if (list == null || list.Count == 0) 
            { 
                return null;
            } 

            PropertyInfo[] properties = list[0].GetType().GetProperties(); 

            if (properties.Length == 0)
            { 
                return null; 
            }

            DataSet ds = new DataSet(); 
            DataTable dt = new DataTable(); 
            DataColumn[] columns = new DataColumn[properties.Length]; 

            for (int i = 0; i < properties.Length; i++) 
            { 
                // A nullable property becomes a column of its underlying type, which DataSet supports.
                columns[i] = new DataColumn(properties[i].Name, Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType); 
            } 
            dt.Columns.AddRange(columns); 

            foreach (T item in list) 
            { 

                DataRow row = dt.NewRow(); 
                // Values are placed by index using each item's own type; a different subtype with
                // other properties would put values in the wrong columns or overflow.
                PropertyInfo[] values = item.GetType().GetProperties(); 
                for (int i = 0; i < values.Length; i++) 
                { 
                    // A null property value goes into the DataRow as DBNull.
                    row[i] = values[i].GetValue(item, null) ?? DBNull.Value; 
                } 

                dt.Rows.Add(row); 
            } 

            ds.Tables.Add(dt); 
            return ds; 
        } 
        
        /// <summary>
        /// Writes an HTML table labeled as an Excel file to the current response, then ends the
        /// response. Nothing after this call runs in the request.
        /// </summary>
        public static void ExportDataSetToExcel(DataSet ds, string filename) 
        { 
            HttpResponse response = HttpContext.Current.Response;

            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment;filename=\"" + filename + "\"");
            // The body is encoded as windows-1252 while the charset says ISO-8859-1; they agree
            // for most Latin characters.
            response.ContentEncoding = Encoding.GetEncoding("windows-1252");
            response.Charset = "ISO-8859-1";
            
            using (StringWriter sw = new StringWriter()) 
            { 
                using (HtmlTextWriter htw = new HtmlTextWriter(sw)) 
                { 
                    DataGrid dg = new DataGrid 
                    { 
                        DataSource = (ds == null) ? null : ds.Tables[0] 
                    }; 
                    dg.DataBind();
                    dg.RenderControl(htw); 
                    response.Write(sw.ToString()); 
                    // Response.End throws ThreadAbortException by design; a caller catching all
                    // exceptions would catch it too.
                    response.End();
                } 
            } 
        }

        public static void WriteTsv<T>(List<T> data, string filename)
        {
            // This writes to a server folder, not to the response. The file name gets ".xls"
            // added, and an existing file with the same name is overwritten.
            using (TextWriter tw = File.CreateText(HttpContext.Current.Server.MapPath("~/Arquivos_Reserva") + "/" + filename + ".xls"))
            {
                // This uses the declared type T, unlike CreateDataSet, which uses the runtime type
                // of each item.
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
                // write property names
                foreach (PropertyDescriptor prop in props)
                {
                    tw.Write(prop.DisplayName); // header
                    // Every line, the header included, ends with an extra tab.
                    tw.Write("\t");
                }
                tw.WriteLine();
                // write property values
                foreach (T item in data)
                {
                    foreach (PropertyDescriptor prop in props)
                    {
                        // A value holding a tab, a line break or a quote is quoted, so it stays one cell.
                        string valor = prop.Converter.ConvertToString(prop.GetValue(item));
                        tw.Write(valor != null && valor.IndexOfAny(new[] { '\t', '\r', '\n', '"' }) >= 0 ? "\"" + valor.Replace("\"", "\"\"") + "\"" : valor);
                        tw.Write("\t");
                    }
                    tw.WriteLine();
                }
            }
        }

    }
}
