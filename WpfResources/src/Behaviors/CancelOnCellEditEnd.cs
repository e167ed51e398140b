/*
 * Turns a cancelled cell edit in a DataGrid into a cancel of the whole row edit. Only
 * CellEditEnding events whose action is Cancel are acted on; commits pass through untouched.
 */
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WpfResources.Behaviors
{
    public class CancelOnCellEditEnd : Behavior<DataGrid>
    {
        /// <summary>
        /// Set only while the row cancel runs, so that a CellEditEnding raised again during that
        /// call returns at once instead of re-entering.
        /// </summary>
        private bool _inProgress;

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.CellEditEnding += AssociatedObjectOnCellEditEnding;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.CellEditEnding -= AssociatedObjectOnCellEditEnding;
        }

        private void AssociatedObjectOnCellEditEnding(object sender, DataGridCellEditEndingEventArgs dataGridCellEditEndingEventArgs)
        {
            if (dataGridCellEditEndingEventArgs.EditAction != DataGridEditAction.Cancel || _inProgress)
                return;

            _inProgress = true;
            // Cancelling at row level also drops edits made in other cells of the same row.
            AssociatedObject.CancelEdit(DataGridEditingUnit.Row);
            _inProgress = false;
        }
    }
}
