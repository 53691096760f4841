/*
 * Holds the summary page's state: the synchronization options, which must not be null; an action
 * plan list that starts empty and is filled by the presenter; and the warnings the presenter
 * assigns.
 */
using System;

using System.Collections.Generic;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.SytaTor.Compare.Wizards {
	public class SummaryViewModel {
		public SummaryViewModel(IOptionGroup syncOptions) {
			Guard.ArgumentNotNull(syncOptions, "syncOptions");

			this.Options = syncOptions;
			this.ActionPlan = new List<Tuple<string, int, IList<string>>>();
		}


		public IOptionGroup Options {
			get;
			private set;
		}


		public IList<Tuple<string, int, IList<string>>> ActionPlan {
			get;
			private set;
		}


		public ICollection<WarningInfo> WarningsList {
			get;
			set;
		}
	}
}
