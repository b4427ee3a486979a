/*
 * Builds a modal prompt dialog entirely in code: a scrollable message, an optional help link, an
 * optional "Don't show this again" box and a right-aligned row of buttons that each carry a
 * DialogResult. Both constructors reduce their arguments to an ordered list of caption/result
 * pairs and hand it to BuildDialog. BuildDialog stacks the rows from top to bottom, tracking the
 * running bottom edge, then sizes the form to fit. The check box writes to the shared
 * UserChoices.Instance on every toggle, so the choice sticks even if the dialog is then cancelled.
 * OnLoad keeps any later size no smaller than the one BuildDialog computed.
 */
using ChartNotesManager.Enums;
using ChartNotesManager.Model;
using ChartnotesManager;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ChartNotesManager.Views
{
    /// <summary>
    /// The dialog behind every prompt: a message, its buttons, and on request a "Don't show this
    /// again" box (for the screens that have a UserChoices flag) and a link that opens the help.
    /// </summary>
    public class CustomMessageBox : XtraForm
    {
        /// <summary>
        /// Margin in pixels between the form edge and the controls, and between stacked rows.
        /// </summary>
        private const int Gap = 12;
        /// <summary>
        /// Wrap width passed to MeasureText; longer lines wrap instead of widening the dialog.
        /// </summary>
        private const int MaxTextWidth = 520;
        /// <summary>
        /// Visible height cap for the message; taller text scrolls inside the AutoScroll panel.
        /// </summary>
        private const int MaxTextHeight = 480;

        /// <summary>
        /// The UserChoices flag that "Don't show this again" sets for each screen.
        /// </summary>
        private static readonly Dictionary<Screens, Action<UserChoices, bool>> StopShowingFlags = new Dictionary<Screens, Action<UserChoices, bool>>
        {
            { Screens.ContextMenuCopy, (choices, stop) => choices.StopShowingCopyContextMenuInformation = stop },
            { Screens.ContextMenuDelete, (choices, stop) => choices.StopShowingDeleteConfirmation = stop },
            { Screens.AddDefaultCharNote, (choices, stop) => choices.StopShowingAddDefaultInformation = stop },
            { Screens.CreateCopyOfCharNotes, (choices, stop) => choices.StopShowingCopyInformation = stop },
            { Screens.InsertCharNote, (choices, stop) => choices.StopShowingInsertInformation = stop },
            { Screens.AddBlankCharNote, (choices, stop) => choices.StopShowingAddBlankInformation = stop },
            { Screens.ConfusedMessageScreen, (choices, stop) => choices.StopShowingConfusedMessage = stop },
            { Screens.AddCategory, (choices, stop) => choices.StopShowingAddCategoryInformation = stop },
            { Screens.AddCategoryOptions, (choices, stop) => choices.StopShowingAddCategoryOptionsInformation = stop },
            { Screens.CopySelectedChartNotes, (choices, stop) => choices.StopShowingCopySelectedChartNotesInformation = stop },
            { Screens.MarkSelectedChartNoteDefault, (choices, stop) => choices.StopShowingMarkDefaultChartNoteInformation = stop },
            { Screens.InvalidSelectionForDefaultChartNote, (choices, stop) => choices.StopShowingInvalidSelectionForDefaultChartNote = stop },
            { Screens.InvalidSelectionForCopyChartNote, (choices, stop) => choices.StopShowingInvalidSelectionForCopyChartNote = stop },
            { Screens.CopyToRightConfirmationPopUP, (choices, stop) => choices.StopShowingCopyToRightConfirmationPopUP = stop },
            { Screens.CopyToRowEndConfirmationPopUP, (choices, stop) => choices.StopShowingCopyTillRowEndConfirmationPopUp = stop },
            { Screens.ClearToRowEndConfirmationPopUP, (choices, stop) => choices.StopShowingClearTillRowEndConfirmationPopUp = stop },
            { Screens.ClearSelectedCellConfirmationPopUP, (choices, stop) => choices.StopShowingClearSelectedCellConfirmationPopUP = stop },
            { Screens.ReplaceLocalCategoryWithLatest, (choices, stop) => choices.StopShowingReplaceCategoriesConfirmationPopUP = stop },
            { Screens.ExtendedSessionReason, (choices, stop) => choices.StopShowingCPTCode90837PrerequisitePopUp = stop },
            { Screens.ReminderCreationInfoPopUp, (choices, stop) => choices.StopShowingReminderCreationInfoPopUp = stop },
            { Screens.HelpPopUp, (choices, stop) => choices.StopShowingHelpOpenConfirmationPopUp = stop },
        };

        /// <summary>
        /// A prompt with the standard buttons (OK, OKCancel, YesNo, YesNoCancel, RetryCancel); it
        /// answers with the DialogResult of the button pressed.
        /// </summary>
        public CustomMessageBox(string MessageTitle, string MessageText, MessageBoxButtons buttons, Screens screens = Screens.Default,
            bool addCheckBox = false, bool addLabelControl = false, string addLinkLabelControl = null)
        {
            // With addCheckBox, the screen also needs a StopShowingFlags entry, or no box is
            // shown.
            BuildDialog(MessageTitle, MessageText, StandardButtons(buttons), screens, addCheckBox, addLabelControl, addLinkLabelControl);
        }

        /// <summary>
        /// A prompt whose three captioned buttons answer Yes, No and Abort; they replace the
        /// standard buttons named by the buttons argument. It has no close box, so one of them
        /// must be chosen; isInformation picks the information or the question icon.
        /// </summary>
        public CustomMessageBox(bool isInformation, string MessageTitle, string MessageText, MessageBoxButtons buttons,
            string yesButtonCaption, string noButtonCaption, string abortButtonCaption, Screens screens, bool addCheckBox,
            bool addLabelControl = false, string addLinkLabelControl = null)
        {
            // Order matters: BuildDialog makes the first pair the AcceptButton and the last the
            // CancelButton, so Enter answers Yes and Esc answers Abort.
            var captionedButtons = new[]
            {
                Tuple.Create(yesButtonCaption, DialogResult.Yes),
                Tuple.Create(noButtonCaption, DialogResult.No),
                Tuple.Create(abortButtonCaption, DialogResult.Abort)
            };
            BuildDialog(MessageTitle, MessageText, captionedButtons, screens, addCheckBox, addLabelControl, addLinkLabelControl);
            // Set after BuildDialog because BuildDialog turns ShowIcon off; these lines must
            // follow it to override that.
            ControlBox = false;
            ShowIcon = true;
            Icon = isInformation ? SystemIcons.Information : SystemIcons.Question;
        }

        /// <summary>
        /// Callers may resize the box (e.g. make it taller); it never gets smaller than its
        /// content.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each dimension takes the larger of the caller's size and MinimumSize; e.g. Height
            // 300 over a minimum of 220 stays 300, while 150 rises to 220.
            Size = new Size(Math.Max(Width, MinimumSize.Width), Math.Max(Height, MinimumSize.Height));
        }

        private static Tuple<string, DialogResult>[] StandardButtons(MessageBoxButtons buttons)
        {
            // Any value not listed, including OK and AbortRetryIgnore, falls to the single OK
            // button.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { Tuple.Create("OK", DialogResult.OK), Tuple.Create("Cancel", DialogResult.Cancel) };
                case MessageBoxButtons.YesNo:
                    return new[] { Tuple.Create("Yes", DialogResult.Yes), Tuple.Create("No", DialogResult.No) };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { Tuple.Create("Yes", DialogResult.Yes), Tuple.Create("No", DialogResult.No), Tuple.Create("Cancel", DialogResult.Cancel) };
                case MessageBoxButtons.RetryCancel:
                    return new[] { Tuple.Create("Retry", DialogResult.Retry), Tuple.Create("Cancel", DialogResult.Cancel) };
                default:
                    return new[] { Tuple.Create("OK", DialogResult.OK) };
            }
        }

        /// <summary>
        /// With addLabelControl the text's markup is rendered: &lt;br&gt; starts a new line and
        /// other tags such as &lt;b&gt; are dropped.
        /// </summary>
        private static string RenderMarkup(string text)
        {
            // Null text becomes empty; <br>, <br/> and <br /> in any letter case become newlines
            // before the tags are stripped.
            string withLineBreaks = Regex.Replace(text ?? string.Empty, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            // Removes only tags made of letters with an optional =value, so "<b>Note</b><br>Save?"
            // becomes "Note\nSave?" and <color=red> goes, but a tag such as <h1> stays.
            return Regex.Replace(withLineBreaks, @"</?[a-zA-Z]+(=[^>]*)?>", string.Empty);
        }

        private void BuildDialog(string title, string text, Tuple<string, DialogResult>[] buttons, Screens screen,
            bool addCheckBox, bool addLabelControl, string linkText)
        {
            SuspendLayout();
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // UseMnemonic off shows & literally; AutoSize off keeps the size measured below.
            var message = new LabelControl { AutoSize = false, UseMnemonic = false, Text = addLabelControl ? RenderMarkup(text) : text ?? string.Empty };
            // Height is unbounded so all wrapped lines are counted; NoPrefix matches UseMnemonic
            // off, so the measured text equals the drawn text.
            Size textSize = TextRenderer.MeasureText(message.Text, Font, new Size(MaxTextWidth, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            // Width is at least 240 plus 8 of padding; e.g. a short message measuring 90x16 gives
            // a 248x24 label.
            message.Size = new Size(Math.Max(textSize.Width, 240) + 8, textSize.Height + 8);
            // The extra scrollbar width stops a vertical scrollbar from covering the text;
            // anchoring on all sides lets the panel grow when a caller enlarges the form.
            var textPanel = new Panel
            {
                AutoScroll = true,
                Location = new Point(Gap, Gap),
                Size = new Size(message.Width + SystemInformation.VerticalScrollBarWidth, Math.Min(message.Height, MaxTextHeight)),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            textPanel.Controls.Add(message);
            Controls.Add(textPanel);
            // Running y for the next row; each optional row advances it by its own height plus
            // Gap.
            int bottom = textPanel.Bottom + Gap;

            if (!string.IsNullOrEmpty(linkText))
            {
                var link = new LinkLabel { Text = linkText, AutoSize = true, Location = new Point(Gap, bottom), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
                // Always opens the help through HomeView.OpenHelp, whatever the link text says.
                link.LinkClicked += (sender, e) => HomeView.OpenHelp();
                Controls.Add(link);
                bottom = link.Bottom + Gap;
            }

            // Screens without an entry, including Default, get no box even when addCheckBox is
            // true.
            if (addCheckBox && StopShowingFlags.ContainsKey(screen))
            {
                var dontShowAgain = new CheckEdit { Text = "Don't show this again", Width = 240, Location = new Point(Gap, bottom), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
                // Fires on every toggle, so unticking sets the flag back to false; if the box is
                // never touched, the flag is left unchanged.
                dontShowAgain.CheckedChanged += (sender, e) => StopShowingFlags[screen](UserChoices.Instance, dontShowAgain.Checked);
                Controls.Add(dontShowAgain);
                bottom = dontShowAgain.Bottom + Gap;
            }

            var buttonControls = buttons.Select(button => new SimpleButton
            {
                Text = button.Item1,
                DialogResult = button.Item2,
                Size = new Size(Math.Max(90, TextRenderer.MeasureText(button.Item1, Font).Width + 24), 28),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            }).ToList();
            // Each button plus 6 of spacing, minus the trailing 6; OK and Cancel at 90 each give
            // 186.
            int buttonsWidth = buttonControls.Sum(button => button.Width + 6) - 6;
            // The wider of the text panel or the button row sets the width; e.g. textPanel.Right =
            // 12 + 248 + a 17-pixel scrollbar = 277 gives clientWidth 289 and left = 289 - 12 -
            // 186 = 91, so the row ends at the panel's right edge.
            int clientWidth = Math.Max(textPanel.Right, buttonsWidth + Gap) + Gap;
            int left = clientWidth - Gap - buttonsWidth;
            foreach (var button in buttonControls)
            {
                button.Location = new Point(left, bottom);
                left += button.Width + 6;
                Controls.Add(button);
            }
            // With a single OK button, Enter and Esc both answer OK.
            AcceptButton = buttonControls.First();
            CancelButton = buttonControls.Last();
            ActiveControl = buttonControls.First();
            // Adds the 28-pixel button height and the bottom Gap to the last row's y.
            ClientSize = new Size(clientWidth, bottom + 28 + Gap);
            // Read after ClientSize so it includes the borders; OnLoad clamps to this value.
            MinimumSize = Size;
            ResumeLayout(false);
        }
    }
}
