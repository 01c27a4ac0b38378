/*
 * Static helpers that build and show prompts, each on its own freshly created window. Two
 * text-input dialogs are built from DevExpress controls: one returns the typed text, the other
 * also offers a list to pick from and returns the text with the button that closed it. A
 * confirmation box can be turned off permanently through KilledMessages, keyed by a
 * caller-supplied property name. isMessageKilled reads that key and ShowMessageBoxCheck records
 * it, and that store is the only state shared between calls. The rest wraps standard MessageBox
 * calls, a notice that closes itself after TimeControl.SetTimeOut returns, and a two-button
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ResourceDealer.Properties;
using Manager.Util;

namespace Manager.WindowsComponents
{
    /// <summary>
    /// Klasa pentru a afisa prompt-uri la utilizator.
    /// </summary>
    public static class Prompt
    {
        /// <summary>
        /// Creaza un dialog cu un buton OK.
        /// </summary>
        /// <param name="text">Textul afisat.</param>
        /// <param name="caption">Caption-ul fereastrei.</param>
        /// <returns>Textul din dialog.</returns>
        public static string ShowDialog(string text, string caption)
        {
            // The form has no AcceptButton or CancelButton, so Enter and Esc do not close it; only
            // the OK button or the title bar does.
            XtraForm prompt = new XtraForm()
                                  {
                                      Width = 400,
                                      Height = 150,
                                      MinimizeBox = false,
                                      Text = caption,
                                      MaximizeBox = false
                                  };

            #region Label
            LabelControl textLabel = new LabelControl()
                                         {
                                             Top = 20,
                                             Left = 20,
                                             Text = text
                                         };
            #endregion

            #region TextBox
            TextEdit textBox = new TextEdit()
                                   {
                                       Top = 50,
                                       Left = 20,
                                       Width = 340
                                   };
            #endregion

            #region Buttons
            SimpleButton buttonOk = new SimpleButton() { Text = Resources.OK, Top = 80, Width = 60, Left = 300 };
            #endregion

            #region Other Tasks
            // Closing from the click handler ends the modal loop. Closing through the title bar
            // ends it the same way, and the typed text is returned in both cases.
            buttonOk.Click += delegate {prompt.Close();};
            prompt.Controls.AddRange(new Control[] {buttonOk, textLabel, textBox});
            // ShowDialog blocks until the form closes, and its result is not used, so the caller
            // cannot tell how the dialog was dismissed.
            DialogResult dialogResult = prompt.ShowDialog();
            #endregion

            // A form shown with ShowDialog is hidden, not disposed, when it closes, so the text
            // box can still be read here.
            return textBox.Text;
        }

        /// <summary>
        /// Creaza un dialog cu un buton OK si Cancel.
        /// </summary>
        /// <param name="items">Lista de iteme ce vor fi afisate</param>
        /// <param name="text">Textul afisat.</param>
        /// <param name="caption">Caption-ul fereastrei.</param>
        /// <param name="defaultFileName">The default name to be stored.</param>
        /// <returns>Textul din dialog si rezultatul dialogului.</returns>
        public static Tuple<string,DialogResult> ShowDialog(List<string> items, string text, string caption, string defaultFileName)
        {
            XtraForm prompt = new XtraForm()
            {
                MinimizeBox = false,
                MaximizeBox = false
            };
            // The default is No, and it stays No if the window is closed without either button, so
            // the caller can tell that apart from an explicit Cancel.
            DialogResult d = DialogResult.No;

            #region Buttons
            SimpleButton buttonOk = new SimpleButton()
            {
                Location = new Point(260, 30),
                Name = "buttonOk",
                Size = new System.Drawing.Size(70, 25),
                TabIndex = 0,
                Text =
                    Resources.OK
            };
            SimpleButton buttonCancel = new SimpleButton()
            {
                Location = new Point(260, 60),
                Name = "buttonCancel",
                Size = new System.Drawing.Size(70, 25),
                TabIndex = 1,
                Text =
                    Resources.Cancel
            };
            
            #endregion
            #region TextBox
            // The box is prefilled with defaultFileName, so pressing OK without typing returns
            // that name unchanged.
            TextEdit textBox = new TextEdit()
            {
                Location = new Point(20, 220),
                Name = "textbox",
                Size = new Size(350, 30),
                TabIndex = 3,
                Text = defaultFileName,
            };
            #endregion
            #region ListBox
            ListBoxControl listBox = new ListBoxControl()
            {
                Location = new Point(20, 50),
                Name = "listBox",
                Size = new System.Drawing.Size(350, 160),
                TabIndex = 4,
                DataSource = items,
            };
            #endregion
            #region Label
            LabelControl textLabel = new LabelControl()
            {
                Location = new Point(20, 20),
                Name = "labelText",
                Size = new System.Drawing.Size(400, 20),
                TabIndex = 2,
                Text = text
            };
            #endregion
            #region Other Tasks
            // Both handlers capture d and prompt in closures and set d before calling Close, so d
            // already holds the choice when ShowDialog returns.
            buttonOk.Click += delegate { d = DialogResult.OK; prompt.Close(); };
            buttonCancel.Click +=
                delegate { d = DialogResult.Cancel; prompt.Close(); };
            // Double-clicking a list entry copies it into the text box, where it can still be
            // edited before OK.
            listBox.DoubleClick +=
                delegate { textBox.EditValue = listBox.SelectedItem; };
            // A base of 6x13 is the standard font metric at 96 DPI. Inherit takes the scaling mode
            // of any parent container.
            prompt.AutoScaleDimensions = new SizeF(6F, 13F);
            prompt.AutoScaleMode = AutoScaleMode.Inherit;
            // A height of 420 fits the list (y 50 to 210) and the text box at y 220 below the
            // buttons and label.
            prompt.ClientSize = new Size(400, 420);
            prompt.Controls.AddRange(new Control[] {buttonOk, buttonCancel, textLabel, textBox, listBox});
            prompt.Text = caption;
            DialogResult dialogResult = prompt.ShowDialog();
            
            #endregion
            
            // Example: the user double-clicks "a.txt" and presses OK, giving ("a.txt", OK). Typing
            // "b" and closing with the title bar gives ("b", No).
            return new Tuple<string, DialogResult>(textBox.Text, d);
        }

        /// <summary>
        /// Display a message box cu checkbox ce nu mai afiseaza pe viitor
        /// </summary>
        /// <param name="property">Proprietatea, utilizata ca key</param>
        /// <param name="message">Mesajul afisat</param>
        /// <param name="caption">Caption-ul dialog-ului</param>
        /// <returns></returns>
        public static bool ShowMessageBoxCheck(string property, string message, string caption, bool showCancelButton)
        {
            // ret starts as OK, so when the message was switched off earlier the dialog is skipped
            // and the method returns true.
            DialogResult ret = DialogResult.OK;
            try
            {
                if (!isMessageKilled(property))
                {
                    using (MessageBoxCheck msgcheck = new MessageBoxCheck(message, caption, MessageBoxIcon.Information, showCancelButton)
                    {
                        MinimizeBox = false
                    })
                    {
                        // The answer is taken from ResultValue, not from the value returned by
                        // ShowDialog.
                        DialogResult res = msgcheck.ShowDialog();
                        ret = msgcheck.ResultValue;

                        // Cancel returns before the checkbox is read, so "don't show again" is
                        // never recorded for a cancelled prompt.
                        if (ret == DialogResult.Cancel)
                        {
                            msgcheck.Close();
                            return false; /** userul a batut in retragre nu vrea sa continue **/
                        }
                        if (msgcheck.IsDontShowAgainChecked())
                        {
                            // Once the key is stored, later calls with the same property skip the
                            // dialog and return true.
                            KilledMessages.AddMessage(property);
                        }
                        msgcheck.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from showing the dialog or from storing the key, is
                // logged and turned into a false result.
                ret = DialogResult.No;
                MLogger.WriteError("ERROR ShowMessageBoxCheck " + e);
            }
            // Only No and Cancel map to false. OK, Yes or any other result counts as consent.
            if (ret == DialogResult.No || ret == DialogResult.Cancel) return false;
            return true;
        }

        /// <summary>
        /// If the lookup throws, the message is treated as not switched off, so it is shown rather
        /// than silently skipped.
        /// </summary>
        private static bool isMessageKilled(string property)
        {
            try
            {
                return KilledMessages.Messages.Contains(property);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Show an info Message Box.
        /// </summary>
        /// <param name="infoText">Text.</param>
        public static void ShowMessageBoxInfo(string infoText)
        {
            // A new, never-shown form is passed as the owner of the message box. The DialogResult
            // is discarded because OK is the only button.
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            DialogResult dResult = MessageBox.Show(form,infoText, Resources.InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show an error Message Box.
        /// </summary>
        /// <param name="errorText">Text.</param>
        public static void ShowMessageBoxError(string errorText)
        {
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            DialogResult dResult = MessageBox.Show(form, errorText, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Show a Question Message Box.
        /// </summary>
        /// <param name="questionText">Text.</param>
        public static bool ShowMessageBoxQuestion(string questionText)
        {
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            // Returns true only for Yes.
            return MessageBox.Show(form, questionText, Resources.QuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Shows a message box question with OK cancel buttons
        /// </summary>
        /// <param name="questionText"></param>
        /// <returns></returns>
        public static bool ShowMessageBoxOKCancel(string questionText)
        {
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            // Returns true only for OK. Cancel or Esc gives false.
            return MessageBox.Show(form, questionText, Resources.QuestionCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// Show a message box question with yes,no, cancel buttons
        /// </summary>
        /// <param name="questionText"></param>
        /// <returns></returns>
        public static DialogResult ShowMessageBoxQuestionYesNoCancel(string questionText)
        {
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            // The raw result is returned so the caller can tell Yes, No and Cancel apart.
            return MessageBox.Show(form, questionText, Resources.QuestionCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        

        /// <summary>
        /// Show an warning Message Box.
        /// </summary>
        /// <param name="warningText">Text.</param>
        public static void ShowMessageBoxWarning(string warningText)
        {
            Form form = new Form();
            form.MinimizeBox = false;
            form.TopMost = false;
            DialogResult dResult = MessageBox.Show(form, warningText, Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void AutoCloseMessageBox(String message, int timeout)
        {
            // The form is shown modeless further down, so the code after Show keeps running while
            // it is on screen.
            XtraForm prompt = new XtraForm()
            {
                MaximizeBox = false,
                Width = 300,
                Height = 100,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterParent
            };


            #region Label
            LabelControl textLabel = new LabelControl()
            {
                Top = 20,
                Left = 20,
                Text = message,
            };

            Size size = textLabel.Size;
            textLabel.Size = size;
            // The label's Top (20) serves as the left margin. Example: a label 300 wide gives 320
            // > 290, so the form widens to 350.
            if (textLabel.Width + textLabel.Top > prompt.Width - 10) prompt.Width = textLabel.Width + textLabel.Top + 30;
            #endregion

            #region Other Tasks

            prompt.Controls.AddRange(new Control[] { textLabel });
            // The form grows by the label's height so that multi-line text stays inside it.
            prompt.Height = prompt.Height + textLabel.Height;

            prompt.Show();
            // Refresh paints the form at once, because the next call runs on this thread before
            // any paint messages are processed.
            prompt.Refresh();

            // The form is closed and disposed as soon as SetTimeOut returns, so the notice stays
            // visible only for as long as that call takes.
            TimeControl.SetTimeOut(timeout);
            prompt.Close();
            prompt.Dispose();
            #endregion
        }

        public static int ShowDoubleDialog(String dialogText, string firstButtonText, string secondButtonText)
        {
            // The using block disposes the dialog once its result has been read.
            using (DoubleButtonDialog doubleDialog = new DoubleButtonDialog(dialogText, firstButtonText, secondButtonText))
            {
                DialogResult result = doubleDialog.ShowDialog();
                // The integer from GetResult is returned, and the DialogResult from ShowDialog is
                // not used.
                return doubleDialog.GetResult();
            }
        }
        
    }
}
