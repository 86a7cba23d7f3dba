// Stand-in for the commercial OboutInc.TextMenu control: holds menu items and renders them
// as nested lists of links (an item's children are the items whose ParentID is its ID).
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace OboutInc.TextMenu
{
    public class Item
    {
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string Url { get; set; }
        public string InnerHtml { get; set; }
    }

    public class ItemsCollection : List<Item>
    {
    }

    public class TextMenu : Control
    {
        private readonly ItemsCollection items = new ItemsCollection();

        public ItemsCollection Items { get { return items; } }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\" class=\"textmenu\">");
            RenderLevel(writer, null);
            writer.Write("</div>");
        }

        private void RenderLevel(HtmlTextWriter writer, string parentId)
        {
            List<Item> level = items.FindAll(i => i.ParentID == parentId);
            if (level.Count == 0) return;
            writer.Write("<ul>");
            foreach (Item item in level)
            {
                string url = string.IsNullOrEmpty(item.Url) ? "#" : ResolveUrl(item.Url);
                writer.Write("<li><a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">" + item.InnerHtml + "</a>");
                RenderLevel(writer, item.ID);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }
    }
}
