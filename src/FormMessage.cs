/*
 * Shows a small fixed-size dialog with a title, a filled text area and a bottom row of buttons
 * whose captions come from LangClass by each button's name. A plain message gets one OK button. A
 * question gets a Yes button captioned from "OK" and a No button captioned from "Cancel".
 * ExceptionTextOut uses it to show an exception's message, centred on screen, and blocks until it
 * is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace addleds
{
    public class FormMessage : Form
    {
        private Label messageLabel = new Label();
        private FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public FormMessage(string title, string text, bool question, Form ownerForm)
        {
            InitializeComponent();
            Text = title;
            messageLabel.Text = text;
            // With no owner there is no parent to centre on, so the box is centred on the screen
            // instead.
            StartPosition = ownerForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;

            // a question answers Yes or No, a message only OK
            Button okButton = addButton("OK", question ? DialogResult.Yes : DialogResult.OK);
            AcceptButton = okButton;
            // For a plain message, Escape and Enter both end with the one button's result; a
            // question replaces this with the No button below.
            CancelButton = okButton;
            if (question)
            {
                CancelButton = addButton("Cancel", DialogResult.No);
            }
        }

        /// <summary>
        /// The Name stays the untranslated key ("OK" or "Cancel"), so code can find a button by
        /// Name whatever its caption.
        /// </summary>
        private Button addButton(string name, DialogResult result)
        {
            Button bt = new Button();
            bt.Name = name;
            bt.Text = LangClass.getTextFromDict(name);
            bt.DialogResult = result;
            bt.Margin = new Padding(6);
            // The panel flows right to left, so the first button added sits at the far right.
            buttonPanel.Controls.Add(bt);
            return bt;
        }

        public static void ExceptionTextOut(Exception ex)
        {
            using (FormMessage fm = new FormMessage(LangClass.getTextFromDict("ErrorText"), ex.Message, false, null))
            {
                fm.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.Padding = new Padding(12);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.AutoSize = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, 160);
            Controls.Add(messageLabel);
            Controls.Add(buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "FormMessage";
            Text = "FormMessage";
            ResumeLayout(false);
        }
    }
}
