/*
 * Reads the search form's controls into search settings, starts a search through
 * ScriptHistorySearchWorker.Do, and writes settings back onto the controls. RunSearch gathers the
 * pattern, case option, match methods, target files, path filter, date bounds and size limits
 * through the Get and Combine helpers. Matches go to a new ScriptHistorySearchRecipient bound to
 * the tab control, and completion goes to a SearchCallbacks object. The Set helpers mirror the Get
 * helpers by checking the radio button that matches a value. Building context menus for result
 * tabs and disposing the form's components are also handled here.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolroFen.Data;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.History
{
    public partial class ScriptHistorySearchForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunSearch()
        {
            DateTime? aFrom, aUntil;
            // The completion callback handed to the worker belongs to this object, so it is given
            // the form and, before Do is called, the find button's current caption.
            var callbacks = new SearchCallbacks();
            callbacks.form = this;

            // Each run replaces the previous recipient, and its OnMatch method is the worker's
            // match callback.
            searchResults = new ScriptHistorySearchRecipient(tabControl, 100);
            Text = Text + YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(68746);
            _progressTimer.Start();
            callbacks.findButtonOriginalText = btSearch.Text;
            // Turns the chosen date range into the nullable from and until bounds that the worker
            // takes.
            CombineDateRange().CalcRealRange(out aFrom, out aUntil);
            // Size limits are entered in kilobytes and passed in bytes, so 5 becomes 5120. An
            // unchecked limit is passed as null, which leaves that bound open. The file path
            // filters only while "File path:" is chosen.
            ScriptHistorySearchWorker.Do(folderInput.Text, patternCombo.Text, cbMatchCase.Checked, GetSearchMethod(), GetTargetFiles(),
                rbSearchFiltered.Checked ? filePathCombo.Text : null, GetFilePathMethod(), aFrom, aUntil, cbMinSize.Checked ? (long?)(long)(1024 * minSizeInput.Value) : null,
                cbMaxSize.Checked ? (long?)(long)(1024 * maxSizeInput.Value) : null, searchResults.OnMatch, callbacks.OnSearchCompleted);
            // Keeps a most-recent-first pattern list: the current pattern goes first, its other
            // copies are dropped, and at most 30 entries remain. With the list {"a","b"} and the
            // text "b", the result is {"b","a"}. DataSource must already hold a string array, or
            // the cast or Except call throws.
            patternCombo.DataSource = new[] { patternCombo.Text }.Concat(((string[])patternCombo.DataSource).Except(new[] { patternCombo.Text })).Take(30).ToArray();
            UpdateControlsState();
        }

        #region Search terms

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SearchMethod GetSearchMethod()
        {
            // Regex is the fallback whenever neither plain text nor wildcards is checked.
            return rbSearchPlainText.Checked ? SearchMethod.PlainText : rbSearchWildcards.Checked ? SearchMethod.Wildcards : SearchMethod.Regex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSearchMethod(SearchMethod e)
        {
            // For each of the three values, exactly one button ends up checked. A value outside
            // these three leaves all of them unchecked.
            rbSearchPlainText.Checked = (e == SearchMethod.PlainText);
            rbSearchWildcards.Checked = (e == SearchMethod.Wildcards);
            rbSearchRegex.Checked = (e == SearchMethod.Regex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SearchMethod GetFilePathMethod()
        {
            // Reads the file-path group the same way, again falling back to Regex.
            return rbFilePathPlainText.Checked ? SearchMethod.PlainText : rbFilePathWildcards.Checked ? SearchMethod.Wildcards : SearchMethod.Regex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFilePathMethod(SearchMethod e)
        {
            rbFilePathPlainText.Checked = (e == SearchMethod.PlainText);
            rbFilePathWildcards.Checked = (e == SearchMethod.Wildcards);
            rbFilePathRegex.Checked = (e == SearchMethod.Regex);
        }

        #endregion

        #region Target files

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TargetFiles GetTargetFiles()
        {
            // The buttons are tested in order, and ActiveOnly is returned when none of the first
            // three is checked.
            if (rbFilesAll.Checked)
            {
                return TargetFiles.All;
            }
            if (rbFilesSaved.Checked)
            {
                return TargetFiles.Saved;
            }
            if (rbFilesUnsaved.Checked)
            {
                return TargetFiles.Unsaved;
            }
            return TargetFiles.ActiveOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetTargetFiles(TargetFiles e)
        {
            rbFilesAll.Checked = (e == TargetFiles.All);
            rbFilesSaved.Checked = (e == TargetFiles.Saved);
            rbFilesUnsaved.Checked = (e == TargetFiles.Unsaved);
            rbFilesActiveOnly.Checked = (e == TargetFiles.ActiveOnly);
        }

        #endregion

        #region File stamps

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateRange CombineDateRange()
        {
            // With the first date option or no option checked, the default DateRange is returned
            // and no range type is set on it here.
            var result = new DateRange();
            if (rbDate2.Checked)
            {
                var range = new DateRange();
                range.DateRangeType = DateRangeType.WithinLastHour;
                result = range;
            }
            else if (rbDate3.Checked)
            {
                var range = new DateRange();
                range.DateRangeType = DateRangeType.WithinLastDay;
                result = range;
            }
            else if (rbDate4.Checked)
            {
                var range = new DateRange();
                range.DateRangeType = DateRangeType.WithinLastWeek;
                result = range;
            }
            else if (rbDate5.Checked)
            {
                var range = new DateRange();
                range.DateRangeType = DateRangeType.PastMonth;
                result = range;
            }
            else if (rbDateCustom.Checked)
            {
                var range = new DateRange();
                range.DateRangeType = DateRangeType.Custom;
                // An unchecked bound becomes null, so that side of the custom range stays open.
                range.CustomDateFrom = cbDateFrom.Checked ? dateFromPicker.Value : (DateTime?)null;
                range.CustomDateTo = cbDateTo.Checked ? dateToPicker.Value : (DateTime?)null;
                result = range;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDateRange(DateRange e)
        {
            // For a custom range, a missing bound leaves its checkbox and picker as they were
            // rather than unchecking them.
            switch (e.DateRangeType)
            {
                case DateRangeType.NotSpecified:
                    rbDate1.Checked = true;
                    break;
                case DateRangeType.WithinLastHour:
                    rbDate2.Checked = true;
                    break;
                case DateRangeType.WithinLastDay:
                    rbDate3.Checked = true;
                    break;
                case DateRangeType.WithinLastWeek:
                    rbDate4.Checked = true;
                    break;
                case DateRangeType.PastMonth:
                    rbDate5.Checked = true;
                    break;
                case DateRangeType.Custom:
                    rbDateCustom.Checked = true;
                    if (e.CustomDateFrom.HasValue)
                    {
                        cbDateFrom.Checked = true;
                        dateFromPicker.Value = e.CustomDateFrom.Value;
                    }
                    if (e.CustomDateTo.HasValue)
                    {
                        cbDateTo.Checked = true;
                        dateToPicker.Value = e.CustomDateTo.Value;
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ContextMenuStrip CreateTabContextMenu(int tabIndex)
        {
            // The handler records the tab index as it is when the menu is built. The menu's single
            // item calls RemoveTab, and its Opening event goes to ContextMenuOpening.
            var menuState = new TabCloseHandler();
            menuState.form = this;
            menuState.tabIndex = tabIndex;
            var menu = new ContextMenuStrip();
            menu.Items.Add(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(63978), null, new EventHandler(menuState.RemoveTab));
            menu.Opening += new CancelEventHandler(menuState.ContextMenuOpening);
            return menu;
        }

        #endregion

        #region Boilerplate

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call and
            // only when it exists, before the base Form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
