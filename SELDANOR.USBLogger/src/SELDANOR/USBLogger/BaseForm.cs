/*
 * Gives forms their display texts from the language manager. On Load, and again whenever the
 * language changes, it looks up the entries stored under the form's Name. Each entry's value is
 * written into a property of the form or of one of its controls, found by reflection.
 */
using System;
using System.Windows.Forms;
using System.Data;
using SELDANOR.USBLogger.Model;
using SELDANOR.USBLogger.Multilanguage;

namespace SELDANOR.USBLogger
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Every form shares this single manager instance, so one language change reaches all open
        /// forms.
        /// </summary>
        internal MultilanManager Lan = MultilanManager.Instance;
        public BaseForm()
            : base()
        {
            this.Load += BaseForm_Load;
            OnLanguageChanagedHandler setLanguage = (s, l) =>
                this.SetLanaguage();
            Lan.OnLanguageChanged += setLanguage;
            // The shared manager would otherwise keep every form alive and update it after it
            // is gone.
            this.Disposed += (s, e) => Lan.OnLanguageChanged -= setLanguage;
        }

        void BaseForm_Load(object sender, EventArgs e)
        {
            SetLanaguage();
        }

        private void SetLanaguage()
        {
            // A null result means no entries exist for this form, and nothing is changed.
            var lanList = Lan[this.Name];
            if (lanList != null)
            {
                foreach (var lan in lanList)
                {
                    try
                    {
                        // A key needs at least three '_'-separated parts: the second names the
                        // control and the third names the property. For example, X_btnOk_Text sets
                        // btnOk.Text; the first part is ignored.
                        string[] names = lan.KeyName.Split(new char[] { '_' });
                        if (names.Length > 2)
                        {
                            string controlName = names[1];
                            string properName = names[2];
                            object control = null;
                            // A control part equal to the form's own Name targets the form itself.
                            if (this.Name.Equals(controlName))
                            {
                                control = this;
                            }
                            else
                            {
                                // Only non-public instance fields match, compared
                                // case-insensitively; an unknown name gives null and the entry is
                                // skipped.
                                control = this.GetType().GetField(controlName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.NonPublic)?.GetValue(this);
                            }
                            if (control != null)
                            {
                                var p = control.GetType().GetProperty(properName);
                                // The text is converted to the property's type. A missing property
                                // or a failed conversion throws and is swallowed, so one bad entry
                                // does not stop the rest.
                                p.SetValue(control, Convert.ChangeType(lan.LanValue, p.PropertyType));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
