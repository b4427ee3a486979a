/*
 * Builds the rows of a DevExpress vertical grid for chart notes. Each row pairs a caption and a
 * bound field name with a configured repository editor. Category rows also get child rows, bound
 * to the same field, that hold the real editor. Each factory creates an ExtendedEditorRow,
 * attaches the editor, wires static event handlers, and mostly finishes with SetRowAppearance. The
 * handlers report back through the public static Action fields and static flags on HomeView, so
 * the host must assign those Actions before the events fire; an unassigned Action is skipped. In
 * the combo-based factories the parent row is a read-only memo, while the child editor always
 * shows "--Select--" and carries the selection.
 */
using ChartNotesManager.Model;
using ChartnotesManager;
using ChartnotesManager.Helper;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

namespace ChartNotesManager.Helper
{
    /// <summary>
    /// Stateless factory: every member is static, and every event handler is a shared static
    /// method. A handler therefore works out which editor fired only from its sender, never from
    /// captured row data.
    /// </summary>
    public class RowCreator

    {
        /// <summary>
        /// Raised by RowEdit_CheckStateChanged with the new checked state of a selector check box,
        /// so the host can track how many records are selected.
        /// </summary>
        public static Action<bool> SelectedRecordsChanged;
        /// <summary>
        /// Invoked with false whenever the parent memo row of a multi-select or single-select
        /// category changes value.
        /// </summary>
        public static Action<bool> SetCustomValueHeaderTextVisibility;
        /// <summary>
        /// Invoked after a checked-combo child row changes value, once the grid's focused row has
        /// been cleared.
        /// </summary>
        public static Action UpdatePatientProgress;
        /// <summary>
        /// Invoked when a checked-combo or search-lookup popup closes.
        /// </summary>
        public static Action EnableGridScrolling;
        /// <summary>
        /// Invoked when the Clear button found inside a search-lookup popup is clicked.
        /// </summary>
        public static Action ClearCell;
        /// <summary>
        /// Popup size for checked-combo and search-lookup dropdowns: 800 wide by 1000 high.
        /// </summary>
        private static Size PopUpSize { get { return new Size(800, 1000); } }
        /// <summary>
        /// Popup size for the MemoExEdit child editors; only the width (800) is nonzero here.
        /// </summary>
        private static Size TextEditorSize { get { return new Size(800,0); } }

        /// <summary>
        /// Field names whose checked-combo items are all disabled while
        /// ProviderInfo.Instance.IsActivated is not true. The match is an exact, case-sensitive
        /// comparison against the row's fieldName.
        /// </summary>
        private static List<string> DisabledCategoriesInFreeVersion = new List<string>() { "ClinicalPracticeGuidelines" };

        #region RepositoryControls
        /// <summary>
        /// Caption-only row: editing is turned off and no repository editor is attached, so the row
        /// acts as a section header.
        /// </summary>
        public static ExtendedEditorRow CreateHeaderRow(string caption, string fieldName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Properties.AllowEdit = false;
            editorRow.Properties.RowEdit = null;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Read-only auto-height memo row, so long text wraps and grows the row instead of being
        /// cut off.
        /// </summary>
        public static ExtendedEditorRow CreateQualityRow(string caption, string fieldName, string rowEditName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Properties.ToolTip = "ChartNoteQuality";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
                ReadOnly = true
            };
            editorRow.Properties.RowEdit = rowEdit;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Disabled row without SetRowAppearance, so it keeps the grid's default height. The cell
        /// appearance is centered, while the editor's own appearance aligns text Near.
        /// </summary>
        public static ExtendedEditorRow CreateRecordNumberRow(string caption, string fieldName, string rowEditName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Enabled = false;
            editorRow.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            editorRow.AppearanceCell.Options.UseTextOptions=true;

            var rowEdit = new RepositoryItemTextEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
                ReadOnly = true
            };
            rowEdit.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            editorRow.Properties.RowEdit = rowEdit;
            return editorRow;

        }

        /// <summary>
        /// Free-text category. The parent memo shows the text with the space after each newline
        /// removed. The child row, bound to the same field, edits the text in a MemoExEdit popup
        /// that is 800 wide, and each edit clears the grid's focused row.
        /// </summary>
        public static ExtendedEditorRow CreateBasicEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Expanded = true;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
            };
            rowEdit.CustomDisplayText += CheckedComboBoxParentRowEdit_CustomDisplayText;
            editorRow.Properties.RowEdit = rowEdit;

            // Same field name as the parent, so both rows read and write one value and the parent
            // reflects every child edit.
            var childRow = new ExtendedEditorRow(fieldName)
            {
                IsChildRow = true
            };
            childRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            var rowChildEdit = new RepositoryItemMemoExEdit
            {
                Name = "BaseEditor",
                AutoHeight = true,
                ShowPopupShadow = true,
                PopupFormSize = TextEditorSize
            };
            rowChildEdit.AppearanceFocused.TextOptions.WordWrap = WordWrap.Wrap;
            rowChildEdit.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            rowChildEdit.EditValueChanged += TextEditorRowEdit_EditValueChanged;
            childRow.Properties.RowEdit = rowChildEdit;
            SetRowAppearance(childRow);
            editorRow.ChildRows.Add(childRow);

            return editorRow;
        }

        /// <summary>
        /// Read-only memo with no child row and no SetRowAppearance call. The value must come from
        /// elsewhere in the program, since AllowEdit is false.
        /// </summary>
        public static ExtendedEditorRow CreatePatientProgressReadOnlyEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            editorRow.Properties.AllowEdit = false;
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
            };
            editorRow.Properties.RowEdit = rowEdit;
            return editorRow;
        }

        /// <summary>
        /// Date row: the user types digits against the MMddyyyy mask, and both the row format and
        /// the display handler render the value in the long "ddd, MMM/d/yyyy" form.
        /// </summary>
        public static ExtendedEditorRow CreateDateEditor(string caption, string fieldName, string rowEditName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Properties.Format.FormatString = "ddd, MMM/d/yyyy";
            editorRow.Properties.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            var rowEdit = new RepositoryItemDateEdit
            {
                Name = rowEditName,
                EditMask = "MMddyyyy",
                NullText = "MMddyyyy",
                MaxValue = DateTime.Today.ToLocalTime(),
                TextEditStyle = TextEditStyles.Standard,
            };
            

                // Replaces the mask-formatted text with the long form whenever a value is present.
                rowEdit.CustomDisplayText += DateEditEdit_CustomDisplayText;
            rowEdit.MaskSettings.Set("useAdvancingCaret", true);
            editorRow.Properties.RowEdit = rowEdit;

            SetRowAppearance(editorRow);

            return editorRow;
        }

        /// <summary>
        /// Empty text and the "MMddyyyy" placeholder are left alone. Any other text is passed
        /// straight to Convert.ToDateTime, so it must be parseable in the current culture or the
        /// conversion throws.
        /// </summary>
        private static void DateEditEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            string displayText = e.DisplayText;
            if (!string.IsNullOrEmpty(displayText) && displayText!="MMddyyyy")
            {
                e.DisplayText = Convert.ToDateTime(displayText).ToString("ddd, MMM/d/yyyy");
                
            }
        }

        /// <summary>
        /// Plain text editor for a time. Display goes through TimeHelper.IsTimeValid, and any
        /// manual edit marks the end time as edited by the user.
        /// </summary>
        public static ExtendedEditorRow CreateTimeEditor(string caption, string fieldName, string rowEditName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            var rowEdit = new RepositoryItemTextEdit
            {
                Name = rowEditName,
            };

                rowEdit.CustomDisplayText += TimeEdit_CustomDisplayText;
            rowEdit.EditValueChanged += TimeEditRowEdit_EditValueChanged;
            editorRow.Properties.RowEdit = rowEdit;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Sets the shared HomeView flag. DurationRowEdit_EditValueChanged is the only code here
        /// that clears it again.
        /// </summary>
        private static void TimeEditRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            HomeView.endTimeManuallyEdited = true;
        }

        /// <summary>
        /// Text row for a duration. Editing it marks the duration as manually edited and clears the
        /// manual end-time mark.
        /// </summary>
        public static ExtendedEditorRow CreateDurationReadOnlyRow(string caption, string fieldName, string rowEditName)
        {

            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            var rowEdit = new RepositoryItemTextEdit
            {
                Name = rowEditName,
            };
            rowEdit.EditValueChanged += DurationRowEdit_EditValueChanged;
            editorRow.Properties.RowEdit = rowEdit;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Duration edit sets durationManuallyEdited and resets endTimeManuallyEdited. A later time
        /// edit sets the end-time flag again but leaves the duration flag set.
        /// </summary>
        private static void DurationRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            HomeView.durationManuallyEdited = true;
            HomeView.endTimeManuallyEdited = false;
        }

        /// <summary>
        /// Only the display text changes; the stored value stays as typed. The cell shows either
        /// the formatted time returned by IsTimeValid or the literal "Invalid Time".
        /// </summary>
        private static void TimeEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            string formattedTime = string.Empty;
            if (ChartnotesManager.Helper.TimeHelper.IsTimeValid(e.DisplayText, out formattedTime))
            {
                e.DisplayText = formattedTime;
            }
            else
            {
                e.DisplayText = "Invalid Time";
            }
        }

        /// <summary>
        /// Plain check box row with no handlers attached.
        /// </summary>
        public static ExtendedEditorRow CreateCheckBoxEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            var rowEdit = new RepositoryItemCheckEdit
            {
                Name = rowEditName,
            };
            editorRow.Properties.RowEdit = rowEdit;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Selector check box for a record column. Every check-state change is forwarded to
        /// SelectedRecordsChanged with the new state.
        /// </summary>
        public static ExtendedEditorRow CreateSelectorRowEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Properties.ToolTip = "Check the box of the chart note you want to Copy, Insert, Add, Delete.";
            var rowEdit = new RepositoryItemCheckEdit
            {
                Name = rowEditName,
            };
            rowEdit.CheckStateChanged += RowEdit_CheckStateChanged;
            editorRow.Properties.RowEdit = rowEdit;
            SetRowAppearance(editorRow);
            return editorRow;
        }

        /// <summary>
        /// Sign-date row. The parent holds the date; a child check box holds the e-signature. The
        /// child's field name is fieldName with every "Date" removed and trailing spaces trimmed,
        /// e.g. "ProviderSignDate" becomes "ProviderSign".
        /// </summary>
        public static ExtendedEditorRow CreateSignDateEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Properties.Format.FormatString = "ddd, MMM/d/yyyy";
            editorRow.Properties.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            editorRow.Expanded = true;
            var rowEdit = new RepositoryItemDateEdit
            {
                Name = string.Format("signDateEdit_{0}", rowEditName),
                EditMask = "MMddyyyy",
                NullText = "MMddyyyy",
                TextEditStyle = TextEditStyles.Standard
            };
            rowEdit.CustomDisplayText += SignDateRowEdit_CustomDisplayText;
            rowEdit.MaskSettings.Set("useAdvancingCaret", true);
            editorRow.Properties.RowEdit = rowEdit;

            // Replace removes all occurrences, so "DateSignDate" would map to "Sign"; field names
            // must be chosen with that in mind.
            var childRowWithChkBox = new ExtendedEditorRow(string.Format("{0}", fieldName.Replace("Date",string.Empty).TrimEnd(' ')))
            {
                IsChildRow = true
            };
            childRowWithChkBox.Properties.Caption = "Provider eSignature";
            // Stores the strings "True" and "False" rather than bool values, so the bound field is
            // expected to hold text.
            var chkBoxRowEdit = new RepositoryItemCheckEdit
            {
                Name = rowEditName,
                ValueChecked = "True",
                ValueUnchecked = "False"
            };
            childRowWithChkBox.Properties.RowEdit = chkBoxRowEdit;
            editorRow.ChildRows.Add(childRowWithChkBox);
            SetRowAppearance(childRowWithChkBox);
            return editorRow;
        }

        /// <summary>
        /// Three cases. Parseable text other than the placeholder is shown in long form. Text that
        /// is not the placeholder and does not parse, including empty text, is shown as "MMddyyyy".
        /// The placeholder itself is left as is. Trace: "" fails the first test, then is not
        /// "MMddyyyy" and does not parse, so the cell shows "MMddyyyy".
        /// </summary>
        private static void SignDateRowEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            string displayText = e.DisplayText;
            DateTime parsedValue;
            if (!string.IsNullOrEmpty(displayText) && displayText != "MMddyyyy" && DateTime.TryParse(displayText,out parsedValue))
            {
                e.DisplayText = Convert.ToDateTime(displayText).ToString("ddd, MMM/d/yyyy");
            }
            else if(displayText != "MMddyyyy" && !DateTime.TryParse(displayText,out parsedValue))
            {
                e.DisplayText = "MMddyyyy";
            }
        }

        /// <summary>
        /// Like CreateCheckedComboBoxEditor, but the parent shows the checked items as one
        /// paragraph. Newline-plus-space sequences become a space before ReplaceParaGraphText runs.
        /// This variant has no parent change handler, no Closed handler and no free-version
        /// disabling.
        /// </summary>
        public static ExtendedEditorRow CreateParagraphCheckedComboBoxEditor(string caption, string fieldName, string rowEditName, List<string> items)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Expanded = true;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AllowNullInput = DefaultBoolean.True,
                ReadOnly = true
            };
            // Gray read-only appearance marks the parent as display-only; the value is changed
            // only through the child combo.
            rowEdit.AppearanceReadOnly.BackColor = Color.LightGray;
            rowEdit.UseReadOnlyAppearance = true;
            rowEdit.CustomDisplayText += ParagraphCheckedComboBoxParentRowEdit_CustomDisplayText;

            editorRow.Properties.RowEdit = rowEdit;
            var childRow = new ExtendedEditorRow(fieldName)
            {
                IsChildRow = true
            };
            // SeparatorChar '\n' stores the checked items as one newline-joined string, the format
            // that MultiSelectRowEdit_QueryPopUp splits back apart. DisableTextEditor means values
            // can only come from the list.
            var rowChildEdit = new RepositoryItemCustomCheckedComboEdit
            {
                Name = rowEditName,
                SeparatorChar = '\n',
                DropDownRows = 50,
                NullText = "--Select--",
                NullValuePrompt = "--Select--",
                ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue,
                AllowNullInput = DefaultBoolean.True,
                AutoHeight = true,
                PopupFormSize = PopUpSize,
                IncrementalSearch = true,
                ShowDropDown = ShowDropDown.SingleClick,
                TextEditStyle = TextEditStyles.DisableTextEditor,
                ItemAutoHeight = true,
                PopupWidthMode = PopupWidthMode.UseEditorWidth,
                HighlightedItemStyle = HighlightStyle.Standard,
            };
            rowChildEdit.DrawListBoxItem += MultiSelectRowEdit_DrawListBoxItem;
            rowChildEdit.QueryPopUp += MultiSelectRowEdit_QueryPopUp;
            rowChildEdit.AppearanceDropDown.TextOptions.WordWrap = WordWrap.Wrap;
            // Null and empty entries are skipped. The items list itself must not be null, since
            // ForEach is called on it directly.
            items.ForEach(item =>
            {
                if (!string.IsNullOrEmpty(item))
                {
                    rowChildEdit.Items.Add(item);
                }
            });
            rowChildEdit.CustomDisplayText += CheckedComoboxRowEdit_CustomDisplayText;
            rowChildEdit.EditValueChanged += CheckedComoboxRowEdit_EditValueChanged;
            childRow.Properties.RowEdit = rowChildEdit;
            editorRow.ChildRows.Add(childRow);
            SetRowAppearance(childRow);
            return editorRow;
        }

        /// <summary>
        /// Multi-select category. The parent is a gray read-only memo; the child
        /// CustomCheckedComboEdit, bound to the same field, lists the items, and its changes flow
        /// into the parent. Editing the parent hides the custom header text, and closing the popup
        /// re-enables grid scrolling.
        /// </summary>
        public static ExtendedEditorRow CreateCheckedComboBoxEditor(string caption, string fieldName, string rowEditName, List<string> items)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Expanded = true;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AllowNullInput = DefaultBoolean.True,
                ReadOnly = true
            };
            rowEdit.AppearanceReadOnly.BackColor = Color.LightGray;
            rowEdit.UseReadOnlyAppearance = true;
            rowEdit.EditValueChanged += MultiSelectParentRowEdit_EditValueChanged;
            rowEdit.CustomDisplayText += CheckedComboBoxParentRowEdit_CustomDisplayText;
           
            editorRow.Properties.RowEdit = rowEdit;
            var childRow = new ExtendedEditorRow(fieldName)
            {
                IsChildRow = true
            };
            var rowChildEdit = new RepositoryItemCustomCheckedComboEdit
            {
                Name = rowEditName,
                SeparatorChar = '\n',
                DropDownRows = 50,
                NullText = "--Select--",
                NullValuePrompt = "--Select--",
                ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue,
                AllowNullInput = DefaultBoolean.True,
                AutoHeight = true,
                PopupFormSize = PopUpSize,
                IncrementalSearch = true,
                ShowDropDown = ShowDropDown.SingleClick,
                TextEditStyle = TextEditStyles.DisableTextEditor,
                ItemAutoHeight = true,
                PopupWidthMode = PopupWidthMode.UseEditorWidth,
                HighlightedItemStyle = HighlightStyle.Standard,
            };
            rowChildEdit.DrawListBoxItem += MultiSelectRowEdit_DrawListBoxItem;
            rowChildEdit.QueryPopUp += MultiSelectRowEdit_QueryPopUp;
            rowChildEdit.Closed += RowEdit_Closed;
            rowChildEdit.AppearanceDropDown.TextOptions.WordWrap = WordWrap.Wrap;
            items.ForEach(item =>
            {
                if (!string.IsNullOrEmpty(item))
                {
                    rowChildEdit.Items.Add(item);
                }
            });
            // Runs after all items are added, so every listed item is disabled for unactivated
            // providers in a listed category. The items stay visible but cannot be toggled.
            if(ProviderInfo.Instance.IsActivated != true && DisabledCategoriesInFreeVersion.Contains(fieldName))
            {
                for (int i = 0; i < rowChildEdit.Items.Count; i++)
                {
                    rowChildEdit.Items[i].Enabled = false;
                }
            }
            rowChildEdit.CustomDisplayText += CheckedComoboxRowEdit_CustomDisplayText;
            rowChildEdit.EditValueChanged += CheckedComoboxRowEdit_EditValueChanged;
            childRow.Properties.RowEdit = rowChildEdit;
            editorRow.ChildRows.Add(childRow);
            SetRowAppearance(childRow);
            return editorRow;
        }

        private static void MultiSelectParentRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            SetCustomValueHeaderTextVisibility?.Invoke(false);
        }

        /// <summary>
        /// Cancels the popup when the current value holds any non-empty line that matches no list
        /// item after trimming, so values with text outside the list are not edited through the
        /// checklist. Example: items "Cough" and "Fever" with value "Cough\nRash"; "Rash" is not
        /// found, so e.Cancel is set. A null EditValue leaves existingValues null, and the popup
        /// opens.
        /// </summary>
        private static void MultiSelectRowEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<object> allItems;
            // "\r\n" pairs are stripped before splitting on '\n', so a stored value such as
            // "Cough\nFever" yields ["Cough", "Fever"] on every platform.
            var existingValues = (sender as CustomCheckedComboEdit).EditValue?.ToString().Replace("\r\n", string.Empty).Split('\n').ToList();
            if (existingValues != null && existingValues.Count() > 0)
            {
                // Compares against item values via ToString().Trim(), so leading or trailing
                // spaces on either side do not block a match.
                allItems = (sender as CheckedComboBoxEdit).Properties.GetItems().Select(x => x.Value).ToList();
                existingValues.ForEach(item =>
                {
                    if (!string.IsNullOrEmpty(item) && !allItems.Any(x => x.ToString().Trim() == item.Trim()))
                    {
                        e.Cancel = true;
                    }
                });
            }
        }

        /// <summary>
        /// Single-select category. The parent is a gray read-only memo; the child SearchLookUpEdit
        /// picks one string from items. Sorting is turned off so the list keeps its given order,
        /// with uppercase heading entries in place.
        /// </summary>
        public static ExtendedEditorRow CreateComboBoxEditor(string caption, string fieldName, string rowEditName, List<string> items)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Expanded = true;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
                ReadOnly = true
            };
            rowEdit.AppearanceReadOnly.BackColor = Color.LightGray;
            rowEdit.UseReadOnlyAppearance = true;
            rowEdit.EditValueChanged += SingleSelectParentRowEdit_EditValueChanged;
            rowEdit.CustomDisplayText += CheckedComboBoxParentRowEdit_CustomDisplayText;

            editorRow.Properties.RowEdit = rowEdit;
            var childRow = new ExtendedEditorRow(fieldName)
            {
                IsChildRow = true
            };
            var rowChildEdit = new RepositoryItemSearchLookUpEdit
            {
                Name = rowEditName,                
                NullText = "--Select--",
                NullValuePrompt = "--Select--",
                ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue,
                AllowNullInput = DefaultBoolean.True,
                AutoHeight = true,
                PopupFormSize = PopUpSize,
                ShowDropDown = ShowDropDown.SingleClick,
                TextEditStyle = TextEditStyles.DisableTextEditor,
                BestFitMode = BestFitMode.BestFitResizePopup,

            };
            // Sorting would move the heading entries away from the options that follow them.
            rowChildEdit.View.OptionsCustomization.AllowSort = false;
            rowChildEdit.QueryPopUp += SingleSelectRowEdit_QueryPopUp;
            rowChildEdit.Popup += RowEdit_Popup;
            rowChildEdit.Closed += RowEdit_Closed;
            rowChildEdit.View.RowStyle += SingleSelectView_RowStyle;
            rowChildEdit.View.CustomDrawCell += SingleSelectView_CustomDrawCell;
            rowChildEdit.EditValueChanged += ComboboxRowEdit_EditValueChanged;
            rowChildEdit.CustomDisplayText += ComboboxRowEdit_CustomDisplayText;
            // Must stay a List<string>, because SingleSelectRowEdit_QueryPopUp casts DataSource
            // straight back to that type.
            rowChildEdit.DataSource = items.Where(x => !string.IsNullOrEmpty(x)).ToList();
            childRow.Properties.RowEdit = rowChildEdit;
            editorRow.ChildRows.Add(childRow);
            SetRowAppearance(childRow);
            return editorRow;
        }

        /// <summary>
        /// Locates the "lciClear" layout item in the LayoutControl that is the first child of the
        /// popup window's fourth control, then takes its button. Removing the handler before adding
        /// it keeps one subscription, even though Popup fires on every opening.
        /// </summary>
        private static void RowEdit_Popup(object sender, EventArgs e)
        {
            var clearButton = ((((sender as IPopupControl).PopupWindow.Controls[3].Controls[0] as LayoutControl).Items).FindByName("lciClear") as LayoutControlItem).Control as SimpleButton;
            if (clearButton != null)
            {
                clearButton.Click -= ClearButton_Click;
                clearButton.Click += ClearButton_Click;

            }
        }

        private static void ClearButton_Click(object sender, EventArgs e)
        {
            ClearCell?.Invoke();
        }

        /// <summary>
        /// Shared Closed handler for the checked-combo and search-lookup children.
        /// </summary>
        private static void RowEdit_Closed(object sender, ClosedEventArgs e)
        {
            EnableGridScrolling?.Invoke();
        }

        private static void SingleSelectParentRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            SetCustomValueHeaderTextVisibility?.Invoke(false);
        }

        /// <summary>
        /// Cancels the popup when the current value, trimmed, matches no entry in the data source.
        /// An empty or null value always lets the popup open. Example: list "Yes" and "No" with
        /// value "Maybe" cancels; " Yes " opens.
        /// </summary>
        private static void SingleSelectRowEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var selectedValue = (sender as SearchLookUpEdit).EditValue?.ToString();
            if (!string.IsNullOrEmpty(selectedValue))
            {
                var allItems = (List<string>)((sender as SearchLookUpEdit).Properties).DataSource;
                if (!string.IsNullOrEmpty(selectedValue) && !allItems.Any(x => x.ToString().Trim() == selectedValue.Trim()))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Composite category with a parent memo and three children: a text editor, a sign date and
        /// an e-signature check box. Their names come from the caption's first word. With caption
        /// "Review Note": child caption "Review to Chart note", date field "ReviewSignDate", sign
        /// field "ReviewSign", editors "ReviewEdit_x" and "ReviewCheckEdit_x".
        /// </summary>
        public static ExtendedEditorRow CreateTextBoxWithDateAndSignEditor(string caption, string fieldName, string rowEditName)
        {
            var editorRow = new ExtendedEditorRow(fieldName);
            editorRow.Properties.Caption = caption;
            editorRow.Expanded = true;
            editorRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            editorRow.Properties.ToolTip = "Click her to see and edit all options in this category.";
            var rowEdit = new RepositoryItemMemoEdit()
            {
                Name = string.Format("memoEdit_{0}", rowEditName),
                AutoHeight = true,
            };
            rowEdit.CustomDisplayText += CheckedComboBoxParentRowEdit_CustomDisplayText;
            editorRow.Properties.RowEdit = rowEdit;

            var childRow = new ExtendedEditorRow(fieldName);
            childRow.Properties.Caption = caption.Split(' ').First() + " to Chart note";
            childRow.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            var rowChildEdit = new RepositoryItemMemoExEdit
            {
                Name = "BaseEditor",
                AutoHeight = true,
                ShowPopupShadow = true,
                PopupFormSize = TextEditorSize
            };
            rowChildEdit.AppearanceFocused.TextOptions.WordWrap = WordWrap.Wrap;
            rowChildEdit.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            rowChildEdit.EditValueChanged += TextEditorRowEdit_EditValueChanged;
            childRow.Properties.RowEdit = rowChildEdit;
            SetRowAppearance(childRow);
            editorRow.ChildRows.Add(childRow);

            // The date child has no MaxValue, unlike CreateDateEditor. It uses
            // SignDateRowEdit_CustomDisplayText, so text that does not parse shows the placeholder
            // instead of throwing.
            var childRowDate = new ExtendedEditorRow(string.Format("{0}SignDate", caption.Split(' ').First()));
            childRowDate.Properties.Caption = string.Format("{0} Sign Date", caption.Split(' ').First());
            childRowDate.Properties.Format.FormatString = "ddd, MMM/d/yyyy";
            childRowDate.Properties.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            childRowDate.Expanded = true;
            var rowEditDate = new RepositoryItemDateEdit
            {
                Name = string.Format("{0}Edit_{1}", caption.Split(' ').First(), rowEditName),
                EditMask = "MMddyyyy",
                NullText = "MMddyyyy",
                TextEditStyle = TextEditStyles.Standard,
            };
            rowEditDate.CustomDisplayText += SignDateRowEdit_CustomDisplayText;
            
            rowEditDate.MaskSettings.Set("useAdvancingCaret", true);
            childRowDate.Properties.RowEdit = rowEditDate;
            // No SetRowAppearance call for the date child, so it keeps the grid's default height
            // while its siblings get 35.
            editorRow.ChildRows.Add(childRowDate);

            var childRowSign = new ExtendedEditorRow(string.Format("{0}Sign", caption.Split(' ').First()));
            childRowSign.Properties.Caption = "Provider eSignature";
            var chkBoxRowEdit = new RepositoryItemCheckEdit
            {
                Name = string.Format("{0}CheckEdit_{1}", caption.Split(' ').First(), rowEditName),
                ValueChecked = "True",
                ValueUnchecked = "False"
            };
            childRowSign.Properties.RowEdit = chkBoxRowEdit;
            editorRow.ChildRows.Add(childRowSign);
            SetRowAppearance(childRowSign);
            return editorRow;
        }

        /// <summary>
        /// Entries that, after removing spaces, '&amp;', ':' and '-', are made only of uppercase
        /// letters are drawn as headings, brown on light gray. "VITAL SIGNS:" qualifies; "BP
        /// 120/80" does not, because digits are not uppercase letters. A value of only those
        /// removed characters leaves an empty string, and All returns true for it, so that value is
        /// styled too.
        /// </summary>
        private static void SingleSelectView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if ((e.CellValue).ToString().Replace(" ", string.Empty).Replace("&", string.Empty).Replace(":", string.Empty).Replace("-", string.Empty).All(char.IsUpper))
            {
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.ForeColor = Color.Brown;

            }
        }


        /// <summary>
        /// Moves the check glyph to 2 px below the item's top edge. With ItemAutoHeight, wrapped
        /// items can be several lines tall, and this pins the box to the top line.
        /// </summary>
        private static void MultiSelectRowEdit_DrawListBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            DevExpress.XtraEditors.ViewInfo.CheckedListBoxViewInfo.CheckedItemInfo checkBoxInfo = e.GetItemInfo() as DevExpress.XtraEditors.ViewInfo.CheckedListBoxViewInfo.CheckedItemInfo;
            Rectangle rect = checkBoxInfo.CheckArgs.GlyphRect;
            rect.Y = checkBoxInfo.Bounds.Y + 2;
            checkBoxInfo.CheckArgs.GlyphRect = rect;

            // Same heading test as SingleSelectView_CustomDrawCell, so headings look alike in both
            // kinds of dropdown.
            if ((e.Item).ToString().Replace(" ", string.Empty).Replace("&", string.Empty).Replace(":", string.Empty).Replace("-", string.Empty).All(Char.IsUpper))
            {
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.ForeColor = Color.Brown;

            }
            
            
            
            else if(e.Index%2==0)
            {
                e.Appearance.ForeColor = Color.FromArgb(42, 74, 112);

            }
            else
            {
                e.Appearance.ForeColor = Color.Black;

            }
            // Paints the item with the adjusted appearance and glyph position; the event supplies
            // no other drawing.
            e.DefaultDraw();
        }

        /// <summary>
        /// Alternates lookup row text colors by row handle. CustomDrawCell then applies heading
        /// colors on top of this per cell.
        /// </summary>
        private static void SingleSelectView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (e.RowHandle % 2 == 0)
            {
                 e.Appearance.ForeColor = Color.FromArgb(42, 74, 112);

            }
            else
            {
                e.Appearance.ForeColor = Color.Black;

            }
        }

        private static void DateEditorRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            ((sender as DevExpress.XtraEditors.DateEdit).Parent as VGridControl).FocusedRow = null;
        }

        private static void TimeEditorRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            ((sender as DevExpress.XtraEditors.TimeEdit).Parent as VGridControl).FocusedRow = null;
        }

        /// <summary>
        /// Clears the grid's focused row after a memo-ex edit. This relies on the in-place editor's
        /// Parent being the VGridControl.
        /// </summary>
        private static void TextEditorRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            ((sender as DevExpress.XtraEditors.MemoExEdit).Parent as VGridControl).FocusedRow = null;
        }

        /// <summary>
        /// Same focus clearing for the search-lookup child after a selection.
        /// </summary>
        private static void ComboboxRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            ((sender as DevExpress.XtraEditors.SearchLookUpEdit).Parent as VGridControl).FocusedRow = null;
        }

        /// <summary>
        /// Clears focus first, then asks the host to recalculate patient progress from the new
        /// checked items.
        /// </summary>
        private static void CheckedComoboxRowEdit_EditValueChanged(object sender, EventArgs e)
        {
            ((sender as DevExpress.XtraEditors.CheckedComboBoxEdit).Parent as VGridControl).FocusedRow = null;
            UpdatePatientProgress?.Invoke();
        }

        /// <summary>
        /// Reads the Checked state after the change and forwards it.
        /// </summary>
        private static void RowEdit_CheckStateChanged(object sender, EventArgs e)
        {
            bool IsChecked = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
            SelectedRecordsChanged?.Invoke(IsChecked);
        }

        /// <summary>
        /// The child combo always shows the prompt no matter which items are checked. The chosen
        /// items appear in the parent memo, which is bound to the same field.
        /// </summary>
        private static void CheckedComoboxRowEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {

            e.DisplayText = "--Select--";
        }

        /// <summary>
        /// Removes the space after each newline, e.g. "A\n B" displays as "A\nB", so each item
        /// starts flush left on its own line.
        /// </summary>
        private static void CheckedComboBoxParentRowEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            
            e.DisplayText = e.DisplayText.Replace("\n ", "\n");
        }

        /// <summary>
        /// Joins the items into running text: "A\n B" becomes "A B" before the paragraph
        /// replacement runs.
        /// </summary>
        private static void ParagraphCheckedComboBoxParentRowEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {

            e.DisplayText = e.DisplayText.Replace("\n ", " ").ReplaceParaGraphText();
        }

        /// <summary>
        /// The lookup child always shows the prompt; the selected value is shown by the parent memo
        /// row.
        /// </summary>
        private static void ComboboxRowEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = "--Select--";

        }



        /// <summary>
        /// Gives a row a fixed height of 35 and wrapped text. Rows built without this call keep the
        /// grid's default height.
        /// </summary>
        private static void SetRowAppearance(ExtendedEditorRow editorRow)
        {
            editorRow.Height = 35;
            editorRow.Appearance.TextOptions.WordWrap = WordWrap.Wrap;


        }
        #endregion
    }

}
