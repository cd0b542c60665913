/*
 * Toggles SQL comment markers on the active editor selection through the DTE automation model,
 * while IsEnabled checks for a non-empty selection through the shell's text view interfaces
 * instead.
 */
using System;
using System.Runtime.CompilerServices;
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for toggle comment selected text command.
	/// </summary>
	public class SelectionToggleCommentCommand
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			// Every exception here is swallowed, so a failed cast or missing document leaves the
			// text unchanged silently.
			try
			{
				EnvDTE.Document document = (EnvDTE.Document)Dte.Instance.ActiveDocument;
			    EnvDTE.TextSelection selection;
			    string selectedText;

				if (document == null)
				{
					return;
				}

                selection = (EnvDTE.TextSelection)document.Selection;
				if (string.IsNullOrEmpty(selection.Text))
				{
					return;
				}

				selectedText = (string)selection.Text;
				// Only a leading -- is stripped, so "--abc" becomes "abc" and a selection of
				// exactly "--" becomes empty.
				if (selectedText.Length >= 2 && selectedText.Substring(0, 2) == "--")
				{
					selectedText = selectedText.Substring(2, selectedText.Length - 2);
				}
				else if (selectedText.Length >= 2
					&& selectedText.Substring(0, 2) == "/*"
					&& "*/" == selectedText.Substring(selectedText.Length - 2, 2))
				{
					selectedText = selectedText.Substring(2, selectedText.Length - 4);
				}
				else
				{
					selectedText = "/*" + selectedText + "*/";
				}

				selection.ReplaceText(selection.Text, selectedText, 0);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Determines if command is enabled.
		/// </summary>
		/// <returns><see langword="true"/> or <see langword="false"/>.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEnabled()
		{
            IVsWindowFrame documentFrame;
			IVsTextView textView;
			string selectedText;

            documentFrame = ShellUtilities.GetCurrentDocumentFrame();
			if (documentFrame == null)
			{
				return false;
			}

			textView = EditorService.GetTextView(documentFrame);
			if (textView == null)
			{
				return false;
			}

			textView.GetSelectedText(out selectedText);
			// True only when a frame, its text view and non-empty selected text all exist.
			return !string.IsNullOrEmpty(selectedText);
		}
	}
}
