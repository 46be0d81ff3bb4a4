/*
 * Splits a sixteen-character code across sixteen one-character boxes named ux1 to ux16 and reads
 * or writes it as one string. Boxes are found by name, so the number after "ux" fixes each box's
 * place in the string and the focus order. Typing in a box moves focus to the next one. Every text
 * change rechecks the whole string and raises either OnPwdIsValid or OnPwdIsInvalid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BelvaLor.Controls {
    public partial class Pwd16Control : UserControl {

        /// <summary>
        /// Joins the boxes in numeric order, not tab or layout order. Empty boxes add nothing, so a
        /// gap shortens the string and the length check then fails.
        /// </summary>
        public String Pwd {
            get {
                return ux1.Text + ux2.Text + ux3.Text + ux4.Text + ux5.Text + ux6.Text + ux7.Text + ux8.Text + ux9.Text + ux10.Text + ux11.Text + ux12.Text + ux13.Text + ux14.Text + ux15.Text + ux16.Text;
            }
            // Each assignment to t.Text fires TextChanged, which moves focus ahead and rechecks
            // the string. The following t.Focus() pulls focus back to the box just filled. A value
            // longer than 16 finds no ux17, so every box is cleared again.
            set {
                clearPwd();
                ux1.Focus();
                for (int i = 0; i < value.Length; i++) {
                    char c = value[i];
                    TextBox t = getTextBoxByNumber(i + 1);
                    if (t == null) {
                        clearPwd();
                        return;
                    }
                    t.Text = c.ToString();
                    t.Focus();
                }
            }
        }

        public Pwd16Control() {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because the boxes do not exist before it.
        /// </summary>
        private void init() {
            ux1.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux2.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux3.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux4.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux5.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux6.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux7.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux8.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux9.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux10.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux11.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux12.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux13.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux14.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux15.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
            ux16.KeyPress += BelvaLor.Helpers.FormHelper.KeyFilter4LetterAndDigits;
        }

        private void clearPwd() {
            ux1.Text = "";
            ux2.Text = "";
            ux3.Text = "";
            ux4.Text = "";
            ux5.Text = "";
            ux6.Text = "";
            ux7.Text = "";
            ux8.Text = "";
            ux9.Text = "";
            ux10.Text = "";
            ux11.Text = "";
            ux12.Text = "";
            ux13.Text = "";
            ux14.Text = "";
            ux15.Text = "";
            ux16.Text = "";
        }


        public event EventHandler OnPwdIsValid;

        public event EventHandler OnPwdIsInvalid;

        public bool IsPwdValid() {
            return isPwdValid(Pwd);
        }

        /// <summary>
        /// Requires exactly 16 characters with at least one letter and one digit. For example,
        /// "abcdefghijklmnop" fails for lack of a digit and raises OnPwdIsInvalid. Both events pass
        /// a null sender.
        /// </summary>
        private bool isPwdValid(string pwd) {
            bool ret = !String.IsNullOrEmpty(pwd);
            if (pwd?.Length != 16) {
                ret = false;
            }
            var haveLetter = pwd?.Any(char.IsLetter);
            var haveDigit = pwd?.Any(char.IsDigit);
            if (haveLetter == false || haveDigit == false) {
                ret = false;
            }

            if (ret) {
                OnPwdIsValid?.Invoke(null, EventArgs.Empty);
            }
            else {
                OnPwdIsInvalid?.Invoke(null, EventArgs.Empty);
            }

            return ret;
        }

        /// <summary>
        /// The next box is focused and fully selected, so typing there replaces its one allowed
        /// character.
        /// </summary>
        private void ux1to15_TextChanged(object sender, EventArgs e) {
            TextBox next = getNextTextBox(sender as TextBox);
            focusAndSelect(next);
            IsPwdValid();
        }

        private void ux16_TextChanged(object sender, EventArgs e) {
            IsPwdValid();
        }

        /// <summary>
        /// Takes the digits after the two-letter prefix, so "ux7" gives 7 and returns ux8. A box
        /// whose name does not parse yields null.
        /// </summary>
        private TextBox getNextTextBox(TextBox t) {
            if (t == null) {
                return null;
            }
            try {
                int i = int.Parse(t.Name.Substring(2)); //uxNN
                i++;
                return getTextBoxByNumber(i);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Searches only direct child controls and returns null when no box has that number.
        /// </summary>
        private TextBox getTextBoxByNumber(int number) {
            string name = string.Format("ux{0}", number);
            Control[] objs = Controls.Find(name, false);
            if (objs.Length > 0) {
                return objs[0] as TextBox;
            }
            return null;
        }

        private void focusAndSelect(TextBoxBase textBox) {
            if (textBox == null) {
                return;
            }
            textBox.Focus();
            textBox.SelectAll();
        }

    }

}
