/*
 * Code-behind for a date-range user control with a start box and an end box, each paired with a
 * calendar extender. Its getters turn the box text into dates. An empty start falls back to a
 * look-back window of PeriodoMinimoPesquisa days counted from now; that window comes from the
 * PERIODOMINIMOPESQUISA app setting unless a caller set it. An end date is stretched to 23:59:59
 * of its day. Calling ValidaPeriodoInformado before reading the getters keeps their DateTime.Parse
 * calls away from unparseable text, because it rejects bad or reversed ranges with an alert and
 * may fill an empty end with today. The other properties forward labels, tab order, visibility and
 * enabled state to the inner controls.
 */
using System;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.DATAENTITIES.Utility;
using System.Resources;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace JALLENIX.Onco.AppControles
{
    public partial class CtlPeriodoOnco : OncoUserControlBase
    {
        /// <summary>
        /// -1 marks that no caller has set a value. The PeriodoMinimoPesquisa setter never stores
        /// -1, so while it stays, the getter reads the app setting on every access.
        /// </summary>
        private double _periodoMinimoPesquisa = -1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on the first load only; the Attributes collection carries them
            // across postbacks through view state.
            if (!Page.IsPostBack)
            {
                AddScript();
            }
        }

        /// <summary>
        /// Empty text gives null when the window is 0 days. Otherwise it gives now minus the
        /// window, keeping the current time of day: a window of 30 at 10 June 14:00 gives 11 May
        /// 14:00. Typed text is parsed with the current culture and cut to midnight.
        /// </summary>
        public DateTime? DataInicio
        {
            get
            {
                if (string.IsNullOrEmpty(txtInicio.Text))
                {
                    if (PeriodoMinimoPesquisa == 0)
                        return null;
                    else
                        return DateTime.Now.AddDays(-PeriodoMinimoPesquisa);
                }
                else
                    return DateTime.Parse(txtInicio.Text).Date;
            }

            set
            {
                // The frmData resource is used as a composite format string. Null or
                // DateTime.MinValue is passed as null, which String.Format renders as empty, so
                // the box is cleared.
                txtInicio.Text = String.Format(OncoBase.GetResourceValueFromOutSide("frmData"), value == null || value.Equals(DateTime.MinValue) ? null : value);
            }
        }

        public DateTime? DataTermino
        {
            get
            {
                if (string.IsNullOrEmpty(txtFim.Text))
                {
                    return null;
                }
                else
                {
                    // Parsing uses the current culture, so the text must match the format
                    // "frmData" writes; unparseable text throws FormatException here.
                    // The end is pushed to 23:59:59 so that records timed during the last day are
                    // included, e.g. an end of 10/05 becomes 10/05 23:59:59.
                    return DateTime.Parse(txtFim.Text).Date.Add(new TimeSpan(23, 59, 59));
                }
            }

            set
            {
                // Same formatting as the DataInicio setter, so null or DateTime.MinValue clears
                // the box.
                txtFim.Text = String.Format(OncoBase.GetResourceValueFromOutSide("frmData"), value == null || value.Equals(DateTime.MinValue) ? null : value);  
            }
        }

        /// <summary>
        /// Non-nullable view of the start for callers that need a value; it follows the
        /// DataInicioMinima rules.
        /// </summary>
        public DateTime DataInicioObrigatoria
        {
            get
            {
                return DataInicioMinima;
            }
        }

        /// <summary>
        /// Non-nullable view of the end; an empty box yields DateTime.MinValue at 23:59:59 rather
        /// than null.
        /// </summary>
        public DateTime DataTerminoObrigatoria
        {
            get
            {
                return DataTerminoMinima;
            }
        }

        public bool DataInicioInformada
        {
            get
            {
                if (string.IsNullOrEmpty(txtInicio.Text))
                {                    
                    return false;
                }
                else
                {                    
                    return true;
                }
            }
        }

        public bool DataTerminoInformada
        {
            get
            {
                if (string.IsNullOrEmpty(txtFim.Text))
                {                    
                    return false;
                }
                else
                {                    
                    return true;
                }
            }
        }

        /// <summary>
        /// Same rules as DataInicio, except that an empty box with a window of 0 yields
        /// DateTime.MinValue instead of null.
        /// </summary>
        public DateTime DataInicioMinima
        {
            get
            {
                if (string.IsNullOrEmpty(txtInicio.Text))
                {
                    if (PeriodoMinimoPesquisa == 0)
                        return DateTime.MinValue;
                    else
                        return DateTime.Now.AddDays(-PeriodoMinimoPesquisa);
                }
                else
                    return DateTime.Parse(txtInicio.Text).Date;

            }
        }

        public DateTime DataTerminoMinima
        {
            get
            {
                if (string.IsNullOrEmpty(txtFim.Text))
                {
                    // DateTime.MinValue plus 23:59:59 is 1 January of year 1 at 23:59:59, so it
                    // sorts before any real date.
                    return DateTime.MinValue.Add(new TimeSpan(23, 59, 59));
                }
                else
                {
                    return DateTime.Parse(txtFim.Text).Date.Add(new TimeSpan(23, 59, 59));
                }
            }
        }

        public short TabIndexDataInicio
        {
            get
            {
                return txtInicio.TabIndex;
            }
            set
            {
                txtInicio.TabIndex = value;
            }
        }

        public short TabIndexDataTermino
        {
            get
            {
                return txtFim.TabIndex;
            }
            set
            {
                txtFim.TabIndex = value;
            }
        }

        public short TabIndexBtnDataInicio
        {
            get
            {
                return imgInicio.TabIndex;
            }
            set
            {
                imgInicio.TabIndex = value;
            }
        }

        public short TabIndexBtnDataTermino
        {
            get
            {
                return imgFim.TabIndex;
            }
            set
            {
                imgFim.TabIndex = value;
            }
        }

        /// <summary>
        /// Setting this switches the text box and its calendar extender together, while the getter
        /// reads only the text box.
        /// </summary>
        public bool DataEnabledInicio
        {
            get
            {
                return txtInicio.Enabled;
            }
            set
            {
                DataEnableInicioDisable(value);
            }
        }

        public bool DataEnabledTermino
        {
            get
            {
                return txtFim.Enabled;
            }
            set
            {
                DataEnableTerminoDisable(value);
            }
        }

        public bool DataVisible
        {
            get
            {
                return pnlPeriodo.Visible;
            }
            set
            {
                pnlPeriodo.Visible = value;
            }
        }

        /// <summary>
        /// HeaderPeriodo and HeaderText read and write the same label.
        /// </summary>
        public string HeaderPeriodo
        {
            get
            {
                return lblPeriodoHeader.Text;
            }
            set
            {
                lblPeriodoHeader.Text = value;
            }
        }

        public string TextoInicio
        {
            get
            {
                return lblInicio.Text;
            }
            set
            {
                lblInicio.Text = value;
            }
        }

        public bool ShowHeaderLine
        {
            get
            {
                return true;
            }
            set
            {
                // This uses the CSS display style rather than Visible, so the div is still
                // rendered and only hidden in the browser.
                if (value)
                {
                    dvHeaderLine.Style.Add("display", "block");
                }
                else
                {
                    dvHeaderLine.Style.Add("display", "none");
                }
                    
            }
        }

        public string TextoFim
        {
            get
            {
                return lblFim.Text;
            }
            set
            {
                lblFim.Text = value;
            }
        }

        public bool MostraLinha
        {
            get
            {
                return hrLine.Visible;
            }
            set
            {
                // Visible on the server control means a hidden line is not rendered at all.
                hrLine.Visible = value;
            }
        }

        public bool MostraHeaderText
        {
            get
            {
                return lblPeriodoHeader.Visible;
            }
            set
            {
                lblPeriodoHeader.Visible = value;
            }
        }

        public string HeaderText
        {
            get
            {
                return lblPeriodoHeader.Text;
            }
            set
            {
                lblPeriodoHeader.Text = value;
            }
        }

        /// <summary>
        /// Exposes the inner box so callers can attach handlers or styles to it directly.
        /// </summary>
        public TextBox TextBoxInicio {
            get
            {
                return txtInicio;
            }
        }
        
        public TextBox TextBoxFim
        {
            get
            {
                return txtFim;
            }
        }

        public double PeriodoMinimoPesquisa
        {
            get
            {
                // Returns the caller's value when one is stored, otherwise the configured default.
                if (_periodoMinimoPesquisa.Equals(-1))
                    return GetPeriodoMinimoPesquisaPadrao();
                else
                    return _periodoMinimoPesquisa;
            }
            set
            {
                // value.ToString() is never empty for a double, so the digits-only pattern
                // decides. A value of 30 becomes "30" and is kept, while -5, 7.5 or an exponent
                // form fails the pattern and the configured default is stored instead.
                _periodoMinimoPesquisa = !string.IsNullOrEmpty(value.ToString()) ?
                                            new Regex("^([0-9]+)$").IsMatch(value.ToString()) ?
                                                double.Parse(value.ToString()) >= 0 ?
                                                    double.Parse(value.ToString()) : GetPeriodoMinimoPesquisaPadrao() : GetPeriodoMinimoPesquisaPadrao() : GetPeriodoMinimoPesquisaPadrao();
            }

        }

        private double GetPeriodoMinimoPesquisaPadrao()
        {
            try
            {
                // A missing, empty or non-digit setting yields 0: "45" gives 45, while "-3" or
                // "abc" gives 0.
                return
                    WebConfigurationManager.AppSettings["PERIODOMINIMOPESQUISA"] != null ?
                        !string.IsNullOrEmpty(WebConfigurationManager.AppSettings["PERIODOMINIMOPESQUISA"]) ?
                            new Regex("^([0-9]+)$").IsMatch(WebConfigurationManager.AppSettings["PERIODOMINIMOPESQUISA"]) ?
                                double.Parse(WebConfigurationManager.AppSettings["PERIODOMINIMOPESQUISA"]) >= 0 ?
                                    double.Parse(WebConfigurationManager.AppSettings["PERIODOMINIMOPESQUISA"]) : 0 : 0 : 0 : 0;
            }
            catch (Exception ex)
            {
                // Any failure reading or parsing the setting is logged and treated as a window of
                // 0, so an empty start then yields null from DataInicio.
                Utility.WriteLog(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns false after alerting the user; sNomePeriodo fills the placeholder in the resource
        /// messages.
        /// </summary>
        public bool ValidaPeriodoInformado(string sNomePeriodo)
        {
            DateTime dataInicio, dataFim;
            // With a start but no end, the end is filled with today's date in the frmData format.
            // This changes txtFim, so later reads of DataTermino see today.
            if (!string.IsNullOrEmpty(txtInicio.Text)
                && string.IsNullOrEmpty(txtFim.Text))
            {
                txtFim.Text = String.Format(OncoBase.GetResourceValueFromOutSide("frmData"), DateTime.Now);
                if (DateTime.TryParse(txtInicio.Text, out dataInicio) && dataInicio > DateTime.Parse(txtFim.Text))
                {
                }               
                
            }
            else if (string.IsNullOrEmpty(txtInicio.Text)
                && !string.IsNullOrEmpty(txtFim.Text))
            {                                       
                // An end without a start is refused; the resource message receives sNomePeriodo as
                // its argument.
                OncoBase.AlertFromOutSide(OncoBase.GetResourceValueFromOutSide("msgPeriodoDataInicioNaoInformada", true,new string[] { sNomePeriodo }));
                return false;
            }

            // This also runs after the first branch has filled txtFim, so a start later than today
            // then fails the order check below.
            if (!string.IsNullOrEmpty(txtInicio.Text)
                && !string.IsNullOrEmpty(txtFim.Text))
            {
                // Text that is not a date is refused with an alert.
                if (!DateTime.TryParse(txtInicio.Text, out dataInicio) || !DateTime.TryParse(txtFim.Text, out dataFim))
                {
                    OncoBase.AlertFromOutSide(String.Format("As datas do período {0} devem ser válidas.", sNomePeriodo));
                    return false;
                }
                // The dates are compared as parsed. A start of 12/05 with an end of 10/05 raises
                // the alert and returns false, while equal dates pass.
                if (dataInicio > dataFim)
                {
                    OncoBase.AlertFromOutSide(OncoBase.GetResourceValueFromOutSide("msgPeriodoDataIncioInferiorFinal", true,new string[] { sNomePeriodo }));
                    return false;
                }
            }

            // Reached when both boxes are empty, or when both hold valid dates in order, including
            // an end just filled with today.
            return true;
        }

        private void AddScript()
        {
            // Both boxes get the DateMask key filter and the fnValidaData blur check, which are
            // client functions the page has to provide.
            AddDateFormatScript(this.txtInicio, this.txtFim);            
        }

        /// <summary>
        /// After clearing, DataInicio falls back to the look-back window and DataTermino returns
        /// null.
        /// </summary>
        public void Clean()
        {
            this.txtInicio.Text = string.Empty;
            this.txtFim.Text = string.Empty;
        }

        #region Metodos Privados

        private void DataEnableInicioDisable(bool flag)
        {
            this.txtInicio.Enabled = flag;
            // The calendar extender is switched together with its box, so a disabled box also
            // loses its picker.
            this.cldInicio.Enabled = flag;
        }

        private void DataEnableTerminoDisable(bool flag)
        {
            this.txtFim.Enabled = flag;
            this.cldFim.Enabled = flag;
        }

        public void SetFocusInicio()
        {
            // Focus asks the page to focus this box when the page renders.
            txtInicio.Focus();
        }

        public void SetFocusTermino()
        {
            txtFim.Focus();
        }
        
        #endregion

    }
}
