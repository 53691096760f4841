/*
 * Adapts a data comparison object to the check box interface. It folds the include/exclude state
 * of the object's changed, inserted and deleted record selections into one three-state check. The
 * getter reads the three selections and merges them. The setter only switches the object's
 * IncludeInScript flag while Enabled holds. ToString reports whether the object is both enabled
 * and checked.
 */
namespace Devart.SytaTor.Compare
{
    internal class ComparisonObjectCheckable : Devart.Shell.Controls.ICheckable
    {
        private Devart.SytaTor.Compare.DataComparisonObject comparisonObject;

        public ComparisonObjectCheckable(Devart.SytaTor.Compare.DataComparisonObject comparisonObject)
        {
            this.comparisonObject = comparisonObject;
        }

        public Devart.SytaTor.Compare.DataComparisonObject ComparisonObject
        {
            get
            {
                return this.comparisonObject;
            }
        }

        /// <summary>
        /// Each selection that exists and has records narrows allIncluded and allExcluded with
        /// &amp;=, and a mix at any step returns Indeterminate at once. Null or empty selections
        /// are skipped, so with none of them both flags stay true and the result is Checked.
        /// Example: Change all included and Insert all excluded leave both flags false, which gives
        /// Indeterminate.
        /// </summary>
        public System.Windows.Forms.CheckState CheckState
        {
            get
            {
                Devart.SytaTor.Compare.SyncRecordsStorage recordsSelection;
                bool allIncluded = true;
                bool allExcluded = true;
                Devart.SytaTor.Compare.DataComparisonResult comparisonResult = this.ComparisonObject.ComparisonResult;
                // Without a comparison result the box shows Unchecked and no selection is read.
                if (comparisonResult == null)
                {
                    return System.Windows.Forms.CheckState.Unchecked;
                }
                recordsSelection = comparisonResult.GetRecordsSelection(Devart.SytaTor.ComparisonState.Change);
                if ((recordsSelection != null) && (recordsSelection.TotalCount > 0L))
                {
                    allIncluded = recordsSelection.AllIncluded;
                    allExcluded = recordsSelection.AllExcluded;
                    if (!allIncluded && !allExcluded)
                    {
                        return System.Windows.Forms.CheckState.Indeterminate;
                    }
                }
                recordsSelection = comparisonResult.GetRecordsSelection(Devart.SytaTor.ComparisonState.Insert);
                if ((recordsSelection != null) && (recordsSelection.TotalCount > 0L))
                {
                    allIncluded &= recordsSelection.AllIncluded;
                    allExcluded &= recordsSelection.AllExcluded;
                    if (!allIncluded && !allExcluded)
                    {
                        return System.Windows.Forms.CheckState.Indeterminate;
                    }
                }
                recordsSelection = comparisonResult.GetRecordsSelection(Devart.SytaTor.ComparisonState.Delete);
                if ((recordsSelection != null) && (recordsSelection.TotalCount > 0L))
                {
                    allIncluded &= recordsSelection.AllIncluded;
                    allExcluded &= recordsSelection.AllExcluded;
                    if (!allIncluded && !allExcluded)
                    {
                        return System.Windows.Forms.CheckState.Indeterminate;
                    }
                }
                if (allIncluded)
                {
                    return System.Windows.Forms.CheckState.Checked;
                }
                return System.Windows.Forms.CheckState.Unchecked;
            }
            set
            {
                // A disabled object ignores the value, and both Indeterminate and Unchecked set
                // IncludeInScript to false.
                if (this.Enabled)
                {
                    this.ComparisonObject.IncludeInScript = value == System.Windows.Forms.CheckState.Checked;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // Requires an object that has records and can be included in the script.
                return (((this.ComparisonObject != null) && this.ComparisonObject.HasRecords) && this.ComparisonObject.CanIncludeInScript);
            }
        }

        public override string ToString()
        {
            // Returns the text of a bool, so a disabled object reads False even when all its
            // selections are included.
            return (this.Enabled && (this.CheckState == System.Windows.Forms.CheckState.Checked)).ToString();
        }
    }
}
