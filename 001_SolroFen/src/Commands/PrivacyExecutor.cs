/*
 * Runs the base executor's action only while the license still has days left. Otherwise it shows
 * an error tip whose text depends on the product edition, then runs an optional failure callback.
 * The license check is made on every Execute call, so an action that worked before stops working
 * once the days run out.
 */
using System;
using SolroFen.Common.Security;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Security;

namespace SolroFen.Commands {
	public class PrivacyExecutor:Executor {
		/// <summary>
		/// Runs after the error tip when the license blocks execution; the three-argument
		/// constructor leaves it null, so nothing extra runs.
		/// </summary>
		readonly Action failedAction;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrivacyExecutor(string title, Action action, Func<bool> isAvailableFunc, Action failedAction)
			: base(title, action, isAvailableFunc) {
			eT7L93W8t3LdaOpySV.RBHBFoaYmBDlxBPF32.JfF7n35z8mBES();
			this.failedAction = failedAction;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrivacyExecutor(string title, Action action, Func<bool> isAvailableFunc)
			: base(title, action, isAvailableFunc) {
			eT7L93W8t3LdaOpySV.RBHBFoaYmBDlxBPF32.JfF7n35z8mBES();
			this.failedAction = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Execute() {
			// Only a positive count runs the action: 1 proceeds, while 0 or less falls through to
			// the error tip.
			if (LicenseController.Instance.DaysRemains > 0) {
				base.Execute();
				return;
			}
			string text;
			switch (LicenseController.Instance.ProductEdition) {
				case ProductEdition.Trial:
					text = YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(8554);
					break;
				case ProductEdition.Community:
					// The Community text is a format string; 120 fills its placeholder.
					text = string.Format(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(8884), 120u);
					break;
				default:
					text = YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9300);
					break;
			}
			// The tip is placed before failedAction runs, so the user sees the message even if the
			// callback throws.
			TipsController.Instance.PlaceTip(new Tip(text, TipKind.Error), 8000);
			if (failedAction != null) {
				failedAction();
			}
		}
	}
}
