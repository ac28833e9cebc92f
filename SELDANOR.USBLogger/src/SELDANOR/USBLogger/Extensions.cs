/*
 * Copies values between an object's public properties and Windows Forms controls whose Tag, up to
 * the first underscore, equals the property name. GetControlByTag walks the control tree to find
 * those controls. SetTo writes property values into them, and GetFrom reads them back. TabPage and
 * Panel matches recurse into the property's value as a nested object, scoped to that container's
 * children. Radio buttons carry tags of the form Name_Value, so one property selects one button in
 * a group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELDANOR.USBLogger.Model;

namespace SELDANOR.USBLogger
{
    internal static class Extensions
    {
        /// <summary>
        /// Walks breadth-first and yields lazily, so each enumeration walks the tree again. The
        /// root itself is never tested. A tag of "Mode_2" matches the argument "Mode".
        /// </summary>
        internal static IEnumerable<Control> GetControlByTag(this Control root, string tag)
        {
            Queue<Control> queue = new Queue<Control>(root.Controls.Cast<Control>());
            while (queue.Count > 0)
            {
                Control ctrl = queue.Dequeue();
                // With no underscore in the tag, Split returns the whole tag, so "Mode" also
                // matches "Mode".
                if (ctrl.Tag != null && ctrl.Tag.ToString().Split('_')[0].Equals(tag)) yield return ctrl;
                if (ctrl.Controls.Count > 0)
                {
                    // Children are queued even when their parent matched, so nested matches are
                    // still found.
                    ctrl.Controls.Cast<Control>().ToList().ForEach(c => queue.Enqueue(c));
                }
            }
        }

        internal static void SetTo<T>(this T t, Control root)
        {
            PropertyInfo[] properties = t.GetType().GetProperties();
            foreach (PropertyInfo p in properties)
            {
                IEnumerable<Control> ctrs = root.GetControlByTag(p.Name);
                // Count() enumerates the walk once, and the foreach below walks it a second time.
                if (ctrs.Count() > 0)
                {
                    foreach (Control ctr in ctrs)
                    {
                        Control ctrl;
                        // The switch uses the exact runtime type name, so controls of derived
                        // types are left untouched.
                        switch (ctr.GetType().Name)
                        {
                            case "TextBox":
                                ctrl = ctr as TextBox;
                                object textData = p.GetValue(t, null);
                                ctrl.Text = textData == null ? "" : textData.ToString();
                                break;
                            case "MaskedTextBox":
                                ctrl = ctr as MaskedTextBox;
                                object txtData = p.GetValue(t, null);
                                ctrl.Text = txtData == null ? "" : txtData.ToString();
                                break;
                            case "NumericUpDown":
                                ctrl = ctr as NumericUpDown;
                                // Clamped to the control's range, because the Value setter throws
                                // outside it: 150 with Maximum 100 becomes 100.
                                decimal intData = Convert.ToDecimal(p.GetValue(t, null));
                                if (intData < ((NumericUpDown)ctrl).Minimum) intData = ((NumericUpDown)ctrl).Minimum;
                                if (intData > ((NumericUpDown)ctrl).Maximum) intData = ((NumericUpDown)ctrl).Maximum;
                                ((NumericUpDown)ctrl).Value = intData;
                                break;
                            case "CheckBox":
                                ctrl = ctr as CheckBox;
                                ((CheckBox)ctrl).Checked = Convert.ToBoolean(p.GetValue(t, null));
                                break;
                            case "RadioButton":
                                ctrl = ctr as RadioButton;
                                ((RadioButton)ctrl).Checked = ((RadioButton)ctrl).Tag.ToString().Equals(p.Name + "_" + p.GetValue(t, null).ToString());
                                break;
                            case "TabPage":
                                ctrl = ctr as TabPage;
                                (p.GetValue(t, null)).SetTo(ctrl);
                                break;
                            case "Panel":
                                ctrl = ctr as Panel;
                                (p.GetValue(t, null)).SetTo(ctrl);
                                break;
                        }
                    }
                }
            }
        }

        internal static void GetFrom<T>(this T result, Control root)
        {
            PropertyInfo[] properties = result.GetType().GetProperties();
            foreach (PropertyInfo p in properties)
            {
                // Properties marked XmlIgnore are never read from the form, although SetTo still
                // writes them to it.
                if (p.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), false).FirstOrDefault() != null)
                {
                    continue;
                }
                IEnumerable<Control> ctrs = root.GetControlByTag(p.Name);
                if (ctrs.Count() > 0)
                {
                    foreach (Control ctr in ctrs)
                    {
                        switch (ctr.GetType().Name)
                        {
                            case "TextBox":
                            case "MaskedTextBox":
                                // The text is parsed into the property's type, so "12" becomes an
                                // int of 12; text that cannot be converted throws.
                                p.SetValue(result, Convert.ChangeType(ctr.Text, p.PropertyType), null);
                                break;
                            case "NumericUpDown":
                                var nud = ctr as NumericUpDown;
                                p.SetValue(result, Convert.ChangeType(nud.Value, p.PropertyType), null);
                                break;
                            case "CheckBox":
                                CheckBox chk = ctr as CheckBox;
                                p.SetValue(result, chk.Checked, null);
                                break;
                            case "RadioButton":
                                RadioButton rdo = ctr as RadioButton;
                                // Only the checked button writes a value. Tag "Mode_2" has "Mode_"
                                // removed, leaving "2", which is then converted.
                                if (rdo.Checked)
                                    p.SetValue(result, Convert.ChangeType(rdo.Tag.ToString().Replace(p.Name + "_", ""), p.PropertyType), null);
                                break;
                            case "TabPage":
                                TabPage tp = ctr as TabPage;
                                (p.GetValue(result, null)).GetFrom(tp);
                                break;
                            case "Panel":
                                Panel panel = ctr as Panel;
                                (p.GetValue(result, null)).GetFrom(panel);
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reads tbHistory's rows (Tem, Hum, RecordTime) as readings, in row order.
        /// </summary>
        internal static List<HistoryData> ToHistoryDataList(this DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(row => new HistoryData
            {
                Tem = Convert.ToSingle(row["Tem"]),
                Hum = Convert.ToSingle(row["Hum"]),
                RecordTime = Convert.ToDateTime(row["RecordTime"])
            }).ToList();
        }
    }
}
