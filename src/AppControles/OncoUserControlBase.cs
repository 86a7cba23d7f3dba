/*
 * Base for user controls, with helpers that attach client-side JavaScript handlers to text boxes
 * through their Attributes collection. Each helper writes one event attribute per box.
 * AddOnlyNumberScript and AddDateFormatScript both set onkeypress, so on a box that gets both, the
 * handler from the later call is the one kept.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.DATAENTITIES.Utility;

namespace JALLENIX.Onco.AppControles
{
    public class OncoUserControlBase : System.Web.UI.UserControl
    {
        protected void AddBlockBackSpaceScript(params TextBox[] oTxts)
        {
            foreach (TextBox oCtl in oTxts)
            {
                oCtl.Attributes.Add("onkeydown", "javascript:BlockBackSpace(this, event);");
            }
        }

        protected void AddOnlyNumberScript(params TextBox[] oTxts)
        {
            foreach (TextBox oCtl in oTxts)
            {
                oCtl.Attributes.Add("onkeypress", "javascript:return OnlyNumber(event);");
            }
        }

        protected void AddDateFormatScript(params TextBox[] oTxts)
        {
            foreach (TextBox oCtl in oTxts)
            {
                oCtl.Attributes.Add("onkeypress", "javascript:return DateMask(this, event);");
                oCtl.Attributes.Add("onblur", "javascript:fnValidaData(this, event);");
            }
        }

        protected void AddJumpNextScript(string sFormName, params TextBox[] oCtls)
        {
            try
            {
                foreach (TextBox oCtl in oCtls)
                {
                    // MaxLength, ClientID, TabIndex and the form name are inlined as quoted string
                    // arguments. Any exception is logged and swallowed, so boxes handled before
                    // the failure keep their handler.
                    oCtl.Attributes.Add("onkeyup", "javascript:JumpNext('" + oCtl.MaxLength + "', '" + oCtl.ClientID + "', '" + oCtl.TabIndex + "', '" + sFormName + "');");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex);
            }
        }
    }
}
