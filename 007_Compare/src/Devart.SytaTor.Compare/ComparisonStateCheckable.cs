/*
 * Adapts one comparison state of a data comparison object to the check box interface. A grid cell
 * uses it to show and toggle whether all records of that state are included. The getter and setter
 * go through the result's records selection for that state, and both act only while the result has
 * a cache directory. ToString builds the counter text for the cell, using ActionText as the verb
 * when only part of the records is included.
 */
namespace Devart.SytaTor.Compare
{
    internal class ComparisonStateCheckable : Devart.Shell.Controls.ICheckable
    {
        private Devart.SytaTor.Compare.DataComparisonObject comparisonObject;
        private Devart.SytaTor.ComparisonState comparisonState;

        public ComparisonStateCheckable(Devart.SytaTor.Compare.DataComparisonObject comparisonObject, Devart.SytaTor.ComparisonState comparisonState)
        {
            this.comparisonObject = comparisonObject;
            this.comparisonState = comparisonState;
        }

        public Devart.SytaTor.Compare.DataComparisonObject ComparisonObject
        {
            get
            {
                return this.comparisonObject;
            }
        }

        public Devart.SytaTor.Compare.DataComparisonResult ComparisonResult
        {
            get
            {
                return this.comparisonObject.ComparisonResult;
            }
        }

        public Devart.SytaTor.ComparisonState State
        {
            get
            {
                return this.comparisonState;
            }
        }

        /// <summary>
        /// Delete and Insert swap their verbs whenever the object's direction is not Left, so a
        /// Delete state then reads Insert. Change always reads Update, and any other state gives an
        /// empty string.
        /// </summary>
        public string ActionText
        {
            get
            {
                switch (this.comparisonState)
                {
                    case Devart.SytaTor.ComparisonState.Delete:
                        if (this.comparisonObject.Direction != Devart.SytaTor.Compare.SyncDirection.Left)
                        {
                            return Devart.Shell.GlossaryRes.Insert;
                        }
                        return Devart.Shell.GlossaryRes.Delete;

                    case Devart.SytaTor.ComparisonState.Insert:
                        if (this.comparisonObject.Direction != Devart.SytaTor.Compare.SyncDirection.Left)
                        {
                            return Devart.Shell.GlossaryRes.Delete;
                        }
                        return Devart.Shell.GlossaryRes.Insert;

                    case Devart.SytaTor.ComparisonState.Change:
                        return Devart.Shell.GlossaryRes.Update;
                }
                return string.Empty;
            }
        }

        public override string ToString()
        {
            // An object with a validity description or an error message shows N/A instead of
            // counts.
            if (!string.IsNullOrEmpty(this.comparisonObject.ValidityDescription) || !string.IsNullOrEmpty(this.comparisonObject.ErrorMessage))
            {
                return Devart.SytaTor.CompareSR.NA;
            }
            Devart.SytaTor.Compare.SyncRecordsStorage recordsSelection = this.comparisonObject.ComparisonResult.GetRecordsSelection(this.comparisonState);
            // A missing selection counts as zero total and zero included, which makes the two
            // equal and shows just "0".
            long totalRecordCount = (recordsSelection == null) ? 0L : recordsSelection.TotalCount;
            long includedCount = (recordsSelection == null) ? 0L : recordsSelection.IncludedCount;
            bool flag = totalRecordCount == includedCount;
            // When the object can't be included in the script, only the total is shown, whatever
            // the included count.
            if (!this.comparisonObject.CanIncludeInScript)
            {
                flag = true;
            }
            if (flag)
            {
                return totalRecordCount.ToString("N0");
            }
            // Example: 120 records with 80 included and action text Update give "120 (Update 80)",
            // with the numbers grouped in the current culture.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:N0} ({1} {2:N0})", new object[] { totalRecordCount, this.ActionText, includedCount });
        }

        public System.Windows.Forms.CheckState CheckState
        {
            get
            {
                // Without a cache directory the selection is not consulted and the box shows
                // Unchecked.
                if (string.IsNullOrEmpty(this.ComparisonResult.CacheDirectory))
                {
                    return System.Windows.Forms.CheckState.Unchecked;
                }
                // AllIncluded is checked before AllExcluded, so a selection that reports both
                // reads Checked.
                if (this.ComparisonResult.GetRecordsSelection(this.comparisonState).AllIncluded)
                {
                    return System.Windows.Forms.CheckState.Checked;
                }
                if (this.ComparisonResult.GetRecordsSelection(this.comparisonState).AllExcluded)
                {
                    return System.Windows.Forms.CheckState.Unchecked;
                }
                return System.Windows.Forms.CheckState.Indeterminate;
            }
            set
            {
                if (this.Enabled && !string.IsNullOrEmpty(this.ComparisonResult.CacheDirectory))
                {
                    // Indeterminate is ignored. Checked includes all records of this state, and
                    // Unchecked excludes them all.
                    if (value == System.Windows.Forms.CheckState.Checked)
                    {
                        this.ComparisonResult.GetRecordsSelection(this.comparisonState).AllIncluded = true;
                    }
                    else if (value == System.Windows.Forms.CheckState.Unchecked)
                    {
                        this.ComparisonResult.GetRecordsSelection(this.comparisonState).AllExcluded = true;
                    }
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // Enabled requires three things: the object can be scripted, a cache directory is
                // set, and this state's selection holds at least one record.
                if (!this.comparisonObject.CanIncludeInScript)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(this.ComparisonResult.CacheDirectory))
                {
                    Devart.SytaTor.Compare.SyncRecordsStorage recordsSelection = this.ComparisonResult.GetRecordsSelection(this.comparisonState);
                    if (recordsSelection != null)
                    {
                        return (recordsSelection.TotalCount > 0L);
                    }
                }
                return false;
            }
        }
    }
}
