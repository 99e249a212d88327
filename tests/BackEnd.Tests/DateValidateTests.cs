/*
 * Tests that DateValidate rewrites a day-first date in a TextBox or a DataGridView cell into
 * dd/MM/yyyy form, and that an impossible date opens a window titled ERROR INFO and resets the
 * value to today. Calls that may open a window run through ClosingMessages, which closes every
 * open form from a timer and returns their titles, so a test never blocks on a dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DateValidation;
using Xunit;

namespace BackEnd.Tests
{
    public class DateValidateTests
    {
        /// <summary>
        /// Formatted once, in the same dd/MM/yyyy form that the reset value is compared against.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("dd/MM/yyyy");

        /// <summary>
        /// Runs an action that may show a message box, closing any open form from a timer so
        /// nothing waits; gives the titles of the forms it closed.
        /// </summary>
        public static string[] ClosingMessages(Action action)
        {
            var closed = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks only while a message loop runs, such as the modal loop
            // of a window opened inside action; it is disposed once action returns, so no tick
            // comes after that.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a copy first, because closing a form removes it from
                    // Application.OpenForms while the loop is still running.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        closed.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed.ToArray();
        }

        [Fact]
        public void TextBoxDateIsRewrittenOnEnterAndLeave()
        {
            var check = new DateValidate();
            var box = new TextBox { Text = "5/3/21" };
            // Only Enter triggers the rewrite: 'a' leaves 5/3/21 as typed, while '\r' pads the day
            // and month and widens the year to give 05/03/2021.
            check.IsValidDate(box, new KeyPressEventArgs('a'));
            Assert.Equal("5/3/21", box.Text);
            check.IsValidDate(box, new KeyPressEventArgs('\r'));
            Assert.Equal("05/03/2021", box.Text);

            box.Text = "12.06.2020";
            check.IsvalidateonLeave(box);
            Assert.Equal("12/06/2020", box.Text);

            box.Text = "  ";
            Assert.Empty(ClosingMessages(() => check.IsvalidateonLeave(box)));
            Assert.Equal("  ", box.Text);

            box.Text = "31/02/2021";
            Assert.Equal(new[] { "ERROR INFO" }, ClosingMessages(() => check.IsvalidateonLeave(box)));
            Assert.Equal(Today, box.Text);
        }

        [Fact]
        public void GridCellDateIsRewrittenAndAnImpossibleOneReset()
        {
            // With AllowUserToAddRows off, the grid holds only the one added row, and hosting it
            // in a created form gives it a handle before its cells are checked.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("Date", "Date");
            grid.Rows.Add("1-6-2020");
            using (var form = new Form())
            {
                form.Controls.Add(grid);
                form.CreateControl();
                var check = new DateValidate();
                check.FCheckDate(grid, 0, 0);
                Assert.Equal("01/06/2020", grid[0, 0].Value);

                grid[0, 0].Value = "30/02/2020";
                Assert.Equal(new[] { "ERROR INFO" }, ClosingMessages(() => check.FCheckDate(grid, 0, 0)));
                Assert.Equal(Today, grid[0, 0].Value);
                Assert.Same(grid[0, 0], grid.CurrentCell);
            }
        }
    }
}
