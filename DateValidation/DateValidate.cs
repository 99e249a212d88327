/*
 * Turns a typed day-first date, with parts split by '/', '.' or '-', into dd/MM/yyyy text in a
 * WinForms text box or DataGridView cell. IsValidDate (on an Enter key press) and
 * IsvalidateonLeave both pass the text box to DateLogic, which keeps its working values in the
 * instance fields. FCheckDate runs the same parsing on a grid cell, using locals instead. A
 * missing month or year is taken from the current date, and a one- or two-digit year gets 2000
 * added. A failed conversion or an impossible date shows a message box, puts today's date in the
 * field and sends the user back to it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace DateValidation
{
    /// <summary>
    /// Day always comes first: the text before the first separator is the day, the next part is the
    /// month and anything after a second separator is the year.
    /// </summary>
    public class DateValidate
    {
        /// <summary>
        /// Working values for DateLogic: the day, month and year text, the current year and month
        /// used as defaults, and flags that are set once the first separator has been handled. All
        /// are reset at the start of each non-blank run.
        /// </summary>
        int intYear;
        int intMonths;
        String strDays;
        String strMonths;
        String strYear;
        /// <summary>
        /// Index of the separator found by DateLogic's scan, or -1 when none is left.
        /// </summary>
        int idx = 0;
        bool bldays;
        bool blMonths;
        bool blYear;
        /// <summary>
        /// Meant for a text box's KeyPress handler. Only an Enter press triggers the check; other
        /// keys are neither blocked nor marked handled.
        /// </summary>
        public void IsValidDate(System.Windows.Forms.TextBox ToValidateTextbox, System.Windows.Forms.KeyPressEventArgs e)
        {
            ToValidate(ToValidateTextbox, e);
        }
        /// <summary>
        /// Checks the text at once, for use when the text box loses focus.
        /// </summary>
        public void IsvalidateonLeave(System.Windows.Forms.TextBox TovalidateTextbox)
        {
            DateLogic(TovalidateTextbox);
        }
        private void ToValidate(System.Windows.Forms.TextBox txt, System.Windows.Forms.KeyPressEventArgs e)
        {

            // Keys.Enter cast to char is the carriage-return character that KeyPress reports for
            // the Enter key.
            if (e.KeyChar == (char)Keys.Enter)
            {
                DateLogic(txt);
            }
        }
        /// <summary>
        /// This Function Allows to Validate the Date Which is Entered in the Grid
        /// </summary>
        /// <param name="Grd">Grid Where User Entered date</param>
        /// <param name="IntColumnIndex">Column Index Where User Entered Invalid Date(Here it need to be Integer Values for Cell Index)</param>
        /// <param name="IntRowIndex">Row Index Where User Entered Invalid Date(Here it need to be Integer Values for Cell Index)</param>
        public void FCheckDate(DataGridView Grd, int IntColumnIndex, int IntRowIndex)
        {
            try
            {
                // A blank cell is left as it is, as a blank text box is.
                if (Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Trim() == "")
                    return;
                // These locals hide the fields of the same names, so the grid check never touches
                // the text-box state. The month and year defaults are read once from the clock.
                int indx;
                int intYear = System.DateTime.Now.Year;
                int intMonths = System.DateTime.Now.Month;
                bool bldays;
                bool blMonths;
                bool blYear;
                string strDays;
                string strMonths;
                string strYear;
                strDays = "";
                strMonths = "";
                strYear = "";
                bldays = false;
                blMonths = false;
                blYear = false;

               // IndexOfAny returns the first separator at or after st. If the text has any
               // separator, the first pass (st = 0) finds it and sets the flags, so later passes
               // only look for the year.
               for (int st = 0;st < Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Length; st++)
                {
                    indx = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).IndexOfAny(new Char[] { '/', '.', '-' }, st);

                    if (indx != -1)
                    {
                        if (!bldays)
                        {
                            // Runs only on that first pass, where st is 0, so the length argument
                            // indx takes exactly the characters before the first separator;
                            // "5/3/21" gives "5", which is padded to "05".
                            strDays = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Substring(st, indx); 
                            if(strDays.Length==1){
                                strDays = "0"+strDays;
                            }
                        }
                        if (!blMonths)
                        {
                            // Starts from everything after the first separator and cuts it down to
                            // the month. For "05/03/2021", "03/2021" loses indx + 1 = 3 characters
                            // to give "03/2", then loses indx = 2 to give "03". For "5/3/21",
                            // "3/21" becomes "3/", the slash check below cuts it to "3" and
                            // padding makes "03".
                            strMonths = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Substring(indx + 1, Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Length - (indx + 1));
                            if (strMonths.Length > 2)
                            {
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx + 1));
                            }
                            if (strMonths.Length > 2)
                            {
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                            }
                            if (strMonths.Length > 2)
                            {
                                // If the month text is still longer than two characters and the
                                // whole entry has at least 11, the month comes from parsing the
                                // entire value with Convert.ToDateTime under the current culture;
                                // a failed parse goes to the catch block.
                                if (Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Length >= 11)
                                {
                                        strMonths = Convert.ToDateTime(Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value)).Month.ToString();
                                }
                                else
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                                }
                            }
                            if (strMonths.Length > 2)
                            {
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                            }
                            // A separator left in the month text is removed by cutting indx
                            // characters from the end; with the first separator at index 1, "3/"
                            // becomes "3".
                            if(strMonths.Contains(".")){
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                            }
                            if (strMonths.Contains("/"))
                            {
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                            }
                            if (strMonths.Contains("-"))
                            {
                                strMonths = strMonths.Substring(0, strMonths.Length - (indx));
                            }
                            if (strMonths.Length == 1)
                            {
                                strMonths = "0" + strMonths;
                            }
                        }
                        // Only a separator at index 3, 4 or 5 sets the year, which for a one- or
                        // two-digit day and month is the second separator. The year is everything
                        // after it; at index 5 the start 6 equals indx + 1.
                        if ((indx == 3) || (indx == 4))
                        {
                            strYear = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Substring(indx + 1, Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Length - (indx + 1));
                        }
                        if (indx == 5)
                        {
                            strYear = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Substring(6, Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value).Length - 6); ;
                        }
                        // Setting the flags here means day and month come only from the first
                        // separator found.
                        blMonths= true;
                        bldays = true;
                        blYear = true;
                    }
                }
                // With no separator, the whole entry is the day, so "12" becomes the 12th of the
                // current month and year.
                if (!bldays)
                {
                    strDays = Convert.ToString(Grd[IntColumnIndex, IntRowIndex].Value);
                }
                if (!blMonths)
                {
                    strMonths = intMonths.ToString();
                }

                // When there is no second separator at index 3 to 5, the year stays empty and the
                // current year is used, so "15/6" becomes 15 June of this year.
                if (strYear == "")
                {
                    strYear = intYear.ToString();
                }
                // Throws for a non-numeric part or an impossible date such as 31/02. The catch
                // block then handles it. A one- or two-digit year is already this century's here,
                // so year "00" is 2000.
                DateTime dt = new DateTime(Convert.ToInt32(strYear) + (strYear.Length == 2 || strYear.Length == 1 ? 2000 : 0), Convert.ToInt32(strMonths), Convert.ToInt32(strDays));

                // Day and month are both 01, so the base date parses to the same date in either
                // day-month order; only its year, 1999, is compared.
                string strBaseDate = "01/01/1999";

                DateTime dtBase = Convert.ToDateTime(strBaseDate);


                // For a year after 1999, the cell first gets the culture's short date.
                // ToShortDateString already returns a string, so the format item's pattern has no
                // effect on it, and the assignment further down replaces this value.
                if (dtBase.Year < dt.Year)
                {
                    String strDate = String.Format("{0:dd/MM/yyyy}", dt.ToShortDateString());
                    Grd[IntColumnIndex, IntRowIndex].Value = strDate;
                }


                // A one- or two-digit year is moved into this century. Worked example: "5/3/21"
                // gives day "05", month "03" and year "21", so the year is 2021 and the cell shows
                // "05/03/2021".
                if (strYear.Length == 2 || strYear.Length == 1)
                {
                    intYear = Convert.ToInt32(strYear) + 2000;
                    dt = new DateTime(intYear, Convert.ToInt32(strMonths), Convert.ToInt32(strDays));
                }
                else if (dt.Year < dtBase.Year)
                {
                    String strDate = String.Format("{0:dd/MM/yyyy}", dt.ToShortDateString());
                    Grd[IntColumnIndex, IntRowIndex].Value = strDate;
                }


                // Final cell value. In a custom format, "/" is written as the current culture's
                // date separator.
                Grd[IntColumnIndex, IntRowIndex].Value = dt.ToString("dd/MM/yyyy");
                if (strDays.Length == 1)
                {
                    strDays = "0" + strDays;
                }
                if (strMonths.Length == 1)
                {
                    strMonths = "0" + strMonths;
                }
            }
            catch (Exception)
            {
                // Reached for a non-numeric part, an out-of-range day or month, or a failed parse;
                // after the message, the cell is reset to today's date.
                MessageBox.Show("Invaid Date", "ERROR INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                Grd[IntColumnIndex, IntRowIndex].Value = System.DateTime.Today.ToString("dd/MM/yyyy");
                // Selects the checked cell's row and returns the current cell to it, so the user
                // can correct the entry at once.
                Grd.Rows[IntRowIndex].Selected = true;
                Grd.CurrentCell = Grd.Rows[IntRowIndex].Cells[IntColumnIndex];
                // With EditOnEnter, the grid starts editing a cell as soon as it becomes current,
                // so the returned cell opens ready for input.
                Grd.EditMode = DataGridViewEditMode.EditOnEnter;
            }
        }

        /// <summary>
        /// Text-box counterpart of FCheckDate, with the same parsing steps, but it works on the
        /// shared fields and writes to txt.Text.
        /// </summary>
        private void DateLogic(TextBox txt)
        {
            try
            {
                // A blank or whitespace-only box is left as it is, with no message.
                if (txt.Text.Trim() != "")
                {
                    intYear = System.DateTime.Now.Year;
                    intMonths = System.DateTime.Now.Month;
                    bldays = false;
                    blMonths = false;
                    blYear = false;
                    strDays = "";
                    strMonths = "";
                    strYear = "";

                    // As in the grid method, the first separator, found when i is 0, fixes day and
                    // month, and later passes only pick up the year.
                    for (int i = 0; i < txt.Text.Length; i++)
                    {
                        idx = txt.Text.IndexOfAny(new Char[] { '/', '.', '-' }, i);
                        if (idx != -1)
                        {
                            if (!bldays)
                            {
                                // Here i is 0, so the length argument idx takes exactly the
                                // characters before the first separator.
                                strDays = txt.Text.Substring(i, idx);
                                if(strDays.Length==1){
                                    strDays = "0"+strDays;
                                }
                            }
                            if (!blMonths)
                            {
                                // Cut to the month as in the grid method, except that a month
                                // still longer than two characters is cut by idx again instead of
                                // being parsed from the whole text.
                                strMonths = txt.Text.Substring(idx + 1, txt.Text.Length - (idx + 1));
                                if (strMonths.Length > 2)
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx + 1));
                                }
                                if (strMonths.Length > 2)
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if(strMonths.Length>2){
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if (strMonths.Length > 2)
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if (strMonths.Contains("."))
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if (strMonths.Contains("/"))
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if (strMonths.Contains("-"))
                                {
                                    strMonths = strMonths.Substring(0, strMonths.Length - (idx));
                                }
                                if (strMonths.Length == 1)
                                {
                                    strMonths = "0" + strMonths;
                                }
                            }
                            // Year from a second separator at index 3 to 5; "05/03/2021" gives
                            // "2021".
                            if ((idx == 3) || (idx == 4))
                            {
                                strYear = txt.Text.Substring(idx + 1, txt.Text.Length - (idx + 1));
                            }
                            if (idx == 5)
                            {
                                strYear = txt.Text.Substring(6, txt.Text.Length - 6);
                            }
                            blMonths = true;
                            bldays = true;
                            blYear = true;

                        }
                    }
                    if (!bldays)
                    {
                        strDays = txt.Text;
                    }
                    if (!blMonths)
                    {
                        strMonths = intMonths.ToString();
                    }

                    if (strYear == "")
                    {
                        strYear = intYear.ToString();
                    }
                    // Throws for a non-numeric part or an impossible date, which sends control to
                    // the catch block. A one- or two-digit year is already this century's here, so
                    // year "00" is 2000.
                    DateTime dt = new DateTime(Convert.ToInt32(strYear) + (strYear.Length == 2 || strYear.Length == 1 ? 2000 : 0), Convert.ToInt32(strMonths), Convert.ToInt32(strDays));

                    string strBaseDate = "01/01/1999";

                    DateTime dtBase = Convert.ToDateTime(strBaseDate);


                    // Writes the culture's short date for years after 1999; the final assignment
                    // below overwrites it.
                    if (dtBase.Year < dt.Year)
                    {
                        String strDate = String.Format("{0:dd/MM/yyyy}", dt.ToShortDateString());
                        txt.Text = strDate;
                    }


                    if (strYear.Length == 2 || strYear.Length == 1)
                    {
                        intYear = Convert.ToInt32(strYear) + 2000;
                        dt = new DateTime(intYear, Convert.ToInt32(strMonths), Convert.ToInt32(strDays));
                    }
                    else if (dt.Year < dtBase.Year)
                    {
                        String strDate = String.Format("{0:dd/MM/yyyy}", dt.ToShortDateString());
                        txt.Text = strDate;
                    }
                    // Final text in dd/MM/yyyy, replacing both the typed input and any earlier
                    // assignment.
                    txt.Text = dt.ToString("dd/MM/yyyy");
                    if (strDays.Length == 1)
                    {
                        strDays = "0" + strDays;
                    }
                    if (strMonths.Length == 1)
                    {
                        strMonths = "0" + strMonths;
                    }
                }
            }
            catch (Exception)
            {
                // Any failed conversion or invalid date lands here: the message is shown and the
                // box is reset to today's date.
                MessageBox.Show("Invaid Date", "ERROR INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                txt.Text = System.DateTime.Today.ToString("dd/MM/yyyy");
                // Focus returns to the box so the user can correct the date straight away.
                txt.Focus();
            }
        }
    }
}
