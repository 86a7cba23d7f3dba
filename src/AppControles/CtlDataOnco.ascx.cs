/*
 * Wraps a date text box, a calendar pop-up extender and a required-field validator in one user
 * control. It exposes the text as a nullable date or as dates that default to minimum or maximum,
 * and forwards tab order, enabled, read-only, visibility and validation settings to the inner
 * controls. On the first request it adds the base class's date-format script, unless the public
 * AddScripts(key, function) ran earlier and set HasScript. Read-only mode adds the base class's
 * backspace-blocking script and turns the calendar off; leaving it removes the onkeydown attribute
 * again.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALLENIX.Onco.AppBaseInfo;
using AjaxControlToolkit;

namespace JALLENIX.Onco.AppControles
{
    public class CtlDataOnco : OncoUserControlBase
    {
        protected Panel pnlCalendar;
        protected TextBox txtData;
        protected Image imgCalendario;
        protected CalendarExtender cldCalendario;
        protected RequiredFieldValidator rfvDate;

        #region " Eventos "
        protected void Page_Load(object sender, EventArgs e)
        {
            // Scripts are added only on the first request; postbacks do not add them again.
            if (!Page.IsPostBack)
                AddScripts();
        }
        #endregion

        #region " Propriedades "
        /// <summary>
        /// Set by an onkeypress or onblur call, so this control skips the default date script; a
        /// call with another key clears it.
        /// </summary>
        internal bool HasScript;

        public DateTime? Data
        {
            get
            {
                // Empty text gives null. Other text goes through DateTime.Parse under the current
                // culture, so text that is not a date throws FormatException.
                if (String.IsNullOrEmpty(txtData.Text))
                    return null;
                else
                    return DateTime.Parse(txtData.Text);
            }
            set
            {
                // Null and DateTime.MinValue are both passed as a null argument, which
                // String.Format renders as an empty placeholder. The final text then depends on
                // the resource pattern.
                txtData.Text = String.Format(OncoBase.GetResourceValueFromOutSide("frmData"), (value == null || value == DateTime.MinValue) ? null : value);
            }
        }

        /// <summary>
        /// Returns the same value as DataMinima, so an empty box gives DateTime.MinValue rather
        /// than an error.
        /// </summary>
        public DateTime DataObrigatoria
        {
            get
            {
                return DataMinima;
            }
        }

        public DateTime DataMinima
        {
            get
            {
                // Empty text gives DateTime.MinValue, so an empty lower bound compares below every
                // date.
                if (String.IsNullOrEmpty(txtData.Text))
                    return DateTime.MinValue;
                else
                    return DateTime.Parse(txtData.Text);
            }
        }

        public DateTime DataMaxima
        {
            get
            {
                // Empty text gives DateTime.MaxValue, so an empty upper bound compares above every
                // date.
                if (String.IsNullOrEmpty(txtData.Text))
                    return DateTime.MaxValue;
                else
                    return DateTime.Parse(txtData.Text);
            }
        }

        public bool DataInformada
        {
            get
            {
                // True for any non-empty text, even text that DateTime.Parse would reject.
                if (!String.IsNullOrEmpty(txtData.Text))
                    return true;
                else
                    return false;
            }
        }

        public short TabIndex
        {
            get
            {
                return this.txtData.TabIndex;
            }
            set
            {
                this.txtData.TabIndex = value;
            }
        }

        public short TabIndexBtn
        {
            get
            {
                return this.imgCalendario.TabIndex;
            }
            set
            {
                this.imgCalendario.TabIndex = value;
            }
        }

        public bool DataEnabled
        {
            get
            {
                return this.txtData.Enabled;
            }
            set
            {
                // Turns off the calendar extender together with the text box, so the pop-up is
                // switched off too.
                this.DataEnableDisable(value);
            }
        }

        public bool DataReadOnly
        {
            get
            {
                return this.txtData.ReadOnly;
            }
            set
            {
                this.DataReadOnlyEnableDisable(value);
            }
        }

        public bool DataVisible
        {
            get
            {
                return this.pnlCalendar.Visible;
            }
            set
            {
                pnlCalendar.Visible = value;
            }
        }

        public TextBox TextBoxData
        {
            get
            {
                return txtData;
            }
        }

        public string rfvDataErrorMessage
        {
            get
            {
                return this.rfvDate.ErrorMessage;
            }
            set
            {
                this.rfvDate.ErrorMessage = value;
            }
        }

        public string ValidationGroup
        {
            get
            {
                return this.rfvDate.ValidationGroup;
            }
            set
            {
                // Setting a group also enables the validator and makes it focus the box on
                // failure. Set rfvEnable or SetFocusOnError afterwards to change either.
                this.rfvDate.Enabled = true;
                this.rfvDate.SetFocusOnError = true;
                rfvDate.ValidationGroup = value;
            }
        }

        public Boolean SetFocusOnError
        {
            get
            {
                return this.rfvDate.SetFocusOnError;
            }
            set
            {
                this.rfvDate.SetFocusOnError = value;
            }
        }

        public Boolean rfvEnable
        {
            get
            {
                return rfvDate.Enabled;
            }
            set
            {
                rfvDate.Enabled = value;
            }
        }

        public Unit Width
        {
            get { return txtData.Width; }
            set { txtData.Width = value; }
        }
        #endregion

        #region " Métodos "
        /// <summary>
        /// Responsável por adicionar script no controle de data
        /// </summary>
        private void AddScripts()
        {
            // Skipped when a caller already installed handlers through the public overload, so the
            // default format script is not added alongside them.
            if (!HasScript)
                AddDateFormatScript(txtData);
        }

        /// <summary>
        /// Responsável por adicionar script no TextBox
        /// </summary>
        public void AddScripts(String key, String function)
        {
            // The key is matched case-insensitively; a null key throws NullReferenceException at
            // ToLower.
            switch (key.ToLower())
            {
                case "onkeypress":
                    this.HasScript = true;
                    // Both handlers are rebuilt. The mask stays on keypress and date validation
                    // stays on blur, and the caller's function is appended to the keypress
                    // handler.
                    this.txtData.Attributes.Remove("onkeypress");
                    this.txtData.Attributes.Remove("onblur");
                    this.txtData.Attributes.Add("onkeypress", "javascript:return DateMask(this, event);" + function);
                    this.txtData.Attributes.Add("onblur", "javascript:fnValidaData(this, event);");
                    break;
                case "onblur":
                    this.HasScript = true;
                    // Same rebuild as the keypress case, but the caller's function is appended to
                    // the blur handler instead.
                    this.txtData.Attributes.Remove("onkeypress");
                    this.txtData.Attributes.Remove("onblur");
                    this.txtData.Attributes.Add("onkeypress", "javascript:return DateMask(this, event);");
                    this.txtData.Attributes.Add("onblur", "javascript:fnValidaData(this, event);" + function);
                    break;
                default:
                    // Any other key clears HasScript, so a later first-load AddScripts adds the
                    // default format script again.
                    this.HasScript = false;
                    this.txtData.Attributes.Add(key, function);
                    break;
            }
        }

        /// <summary>
        /// Responsável por limpar a data
        /// </summary>
        private void Clean()
        {
            txtData.Text = String.Empty;
        }

        /// <summary>
        /// Responsável por habilitar e desabilitar o controle
        /// </summary>
        /// <param name="flag">Se True - Habilita - Se False - Desabilita</param>
        private void DataEnableDisable(Boolean flag)
        {
            this.txtData.Enabled = flag;
            this.cldCalendario.Enabled = flag;
        }

        /// <summary>
        /// Responsável por deixar o controle somente leitura ou editável
        /// </summary>
        /// <param name="flag">Se True - Somente leitura - Se False - Editável</param>
        private void DataReadOnlyEnableDisable(Boolean flag)
        {
            // Read-only blocks backspace through a base-class onkeydown script. Leaving read-only
            // removes any onkeydown attribute, including one set through AddScripts.
            if (flag)
                this.AddBlockBackSpaceScript(txtData);
            else
                this.txtData.Attributes.Remove("onkeydown");
            this.txtData.ReadOnly = flag;
            // The calendar is off while the box is read-only, so the pop-up cannot change the
            // date.
            this.cldCalendario.Enabled = !flag;
        }

        /// <summary>
        /// Responsável por colocar o foco no controle
        /// </summary>
        public void SetFocus()
        {
            txtData.Focus();
        }
        #endregion
    }
}
