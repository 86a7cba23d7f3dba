// Stand-in for the AjaxControlToolkit extenders the project uses (CalendarExtender,
// ModalPopupExtender, AutoCompleteExtender); the real toolkit is not served here.
// Only the members that the project's code and markup name are present.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public abstract class ExtenderStandIn : Control
    {
        public string TargetControlID { get; set; }
        public bool Enabled { get { return (bool?)ViewState["Enabled"] ?? true; } set { ViewState["Enabled"] = value; } }

        protected Control Find(string id)
        {
            return string.IsNullOrEmpty(id) ? null : NamingContainer.FindControl(id);
        }
    }

    /// <summary>
    /// A date picker: the popup button opens the browser's own date input, which writes dd/MM/yyyy into the target box.
    /// The button opens it through its own onclick attribute, which a partial postback renders again with the button.
    /// </summary>
    public class CalendarExtender : ExtenderStandIn
    {
        public string PopupButtonID { get; set; }
        public string Format { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Control target = Find(TargetControlID);
            WebControl button = (Find(PopupButtonID) ?? target) as WebControl;
            if (button == null) return;
            if (Enabled && target != null)
                button.Attributes["onclick"] = "document.getElementById('" + ClientID + "').style.display='inline';";
            else
                button.Attributes.Remove("onclick");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = Find(TargetControlID);
            if (!Enabled || target == null) return;
            writer.Write("<input type=\"date\" id=\"{0}\" style=\"display:none\" onchange=\"var p=this.value.split('-');document.getElementById('{1}').value=p[2]+'/'+p[1]+'/'+p[0];this.style.display='none';\" />",
                ClientID, target.ClientID);
        }
    }

    /// <summary>
    /// Shows its popup panel on the page that Show() returns, and hides it after Hide() or by default. Show and
    /// Hide hold for the response of their own postback only; on a partial postback a startup script shows or
    /// hides the panel, which lies outside the refreshed panels, and without either call it stays as the user left it.
    /// </summary>
    public class ModalPopupExtender : ExtenderStandIn
    {
        public string PopupControlID { get; set; }
        public string BackgroundCssClass { get; set; }
        public string CancelControlID { get; set; }

        private bool? showRequested;

        public void Show() { showRequested = true; }
        public void Hide() { showRequested = false; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = Find(PopupControlID) as WebControl;
            if (popup == null) return;
            bool shown = showRequested ?? false;
            string display = "document.getElementById('" + popup.ClientID + "').style.display=";
            popup.Style["display"] = shown ? "block" : "none";
            popup.Style["position"] = "fixed";
            popup.Style["top"] = "10%";
            popup.Style["left"] = "20%";
            popup.Style["z-index"] = "1000";
            WebControl target = Find(TargetControlID) as WebControl;
            if (target != null)
                target.Attributes["onclick"] = display + "'block';return false;";
            WebControl cancel = Find(CancelControlID) as WebControl;
            if (cancel != null)
                cancel.Attributes["onclick"] = display + "'none';return false;";
            if (showRequested != null)
                ScriptManager.RegisterStartupScript(Page, GetType(), ClientID, display + "'" + (shown ? "block" : "none") + "';", true);
        }
    }

    /// <summary>No completion service is named by the project: the target box stays a plain text box.</summary>
    public class AutoCompleteExtender : ExtenderStandIn
    {
        public string ServiceMethod { get; set; }
        public string ServicePath { get; set; }
        public int MinimumPrefixLength { get; set; }
    }
}
