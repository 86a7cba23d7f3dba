// Stand-in for the SAMWeb.Controls.Associador control (the two-list "associate" control), which
// can't be had here: a left and a right list box, with buttons that move the selected items from
// one to the other on the server. ValuesDireita holds the right list's values, each followed by '|'.
// Only the members that the project's code names are present.
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SAMWeb.Controls
{
    public class Associador : CompositeControl
    {
        private ListBox lbEsquerda, lbDireita;

        public ListBox LbEsquerda { get { EnsureChildControls(); return lbEsquerda; } }
        public ListBox LbDireita { get { EnsureChildControls(); return lbDireita; } }

        /// <summary>The right list's values as RefreshValues last joined them, e.g. "12|40|".</summary>
        public string ValuesDireita { get { return (string)ViewState["ValuesDireita"] ?? ""; } }

        public void RefreshValues()
        {
            StringBuilder valores = new StringBuilder();
            foreach (ListItem item in LbDireita.Items)
                valores.Append(item.Value).Append('|');
            ViewState["ValuesDireita"] = valores.ToString();
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            lbEsquerda = new ListBox { ID = "lbEsquerda", SelectionMode = ListSelectionMode.Multiple, Rows = 8 };
            lbDireita = new ListBox { ID = "lbDireita", SelectionMode = ListSelectionMode.Multiple, Rows = 8 };
            Button incluir = new Button { ID = "btnIncluir", Text = ">", CausesValidation = false };
            Button retirar = new Button { ID = "btnRetirar", Text = "<", CausesValidation = false };
            incluir.Click += (s, e) => Mover(lbEsquerda, lbDireita);
            retirar.Click += (s, e) => Mover(lbDireita, lbEsquerda);

            Controls.Add(new LiteralControl("<table><tr><td>"));
            Controls.Add(lbEsquerda);
            Controls.Add(new LiteralControl("</td><td>"));
            Controls.Add(incluir);
            Controls.Add(new LiteralControl("<br />"));
            Controls.Add(retirar);
            Controls.Add(new LiteralControl("</td><td>"));
            Controls.Add(lbDireita);
            Controls.Add(new LiteralControl("</td></tr></table>"));
        }

        private void Mover(ListBox de, ListBox para)
        {
            for (int i = 0; i < de.Items.Count; )
            {
                ListItem item = de.Items[i];
                if (item.Selected)
                {
                    de.Items.RemoveAt(i);
                    item.Selected = false;
                    para.Items.Add(item);
                }
                else
                    i++;
            }
            RefreshValues();
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }
    }
}
