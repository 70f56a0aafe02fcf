using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace JalmeRia
{
	/// <summary>
	/// The grid of the memories and of the timers; under .NET a plain DataGridView. Under Mono it
	/// makes up for these differences of Mono's DataGridView that stop the grids' jobs:
	/// - Bound to a table, it calls AddNew twice whenever its current cell reaches the new-row line,
	///   also when a table is bound or cleared, and never cancels it; the empty rows break the
	///   SpeicherName key and the timer checks, and a value typed into that line is lost. Here the
	///   new-row line stays unbound, and once a value is typed into it the row is added to the
	///   bound table, where the user goes on. The grid does not follow the list's position onto the
	///   last row when that line is entered, and leaving it or ending its edit with nothing typed
	///   commits nothing.
	/// - It never raises RowValidating. Here it is raised when a row is left, but not while it is
	///   removed, and a row the handler refuses is entered again.
	/// - Its Delete key removes the selected rows without UserDeletingRow. Here each row is offered
	///   to UserDeletingRow first.
	/// - Entering a cell and leaving it unchanged can change its value: with EditOnEnter a checkbox
	///   begins editing while the grid binds or removes a row, with an empty value, and a combo box
	///   bound to a list opens on the list's first entry. Here neither happens.
	/// </summary>
	public class DatenGridView : DataGridView
	{
		private static readonly bool mono = Type.GetType("Mono.Runtime") != null;
		private bool rowAdded;
		private int movingTo = -1;

		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
			if (!mono || DataSource == null) {
				base.OnUserAddedRow(e);
			}
		}

		public override bool BeginEdit(bool selectAll)
		{
			// While binding, Mono takes the last bound row for the new-row line and would edit its
			// cell with that line's empty value, which a later commit writes back; so it does with
			// the row below one that is being removed.
			if (mono && CurrentCell != null && (CurrentCell.RowIndex == NewRowIndex && CurrentCell.OwningRow.DataBoundItem != null || removingRow())) {
				return false;
			}
			bool begun = base.BeginEdit(selectAll);
			ComboBox list = EditingControl as ComboBox;
			if (mono && begun && list != null && list.DataSource != null) {
				// Mono opens a combo box bound to a list on the list's first entry.
				list.SelectedValue = CurrentCell.Value ?? DBNull.Value;
			}
			return begun;
		}

		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
		{
			// Moving onto the new-row line, Mono sets the list's position to it, which the list
			// clamps to its last row, and the grid would follow that position there.
			if (mono && movingTo != -1 && movingTo == NewRowIndex && rowIndex != movingTo) {
				return false;
			}
			if (CurrentCell != null && (columnIndex != CurrentCell.ColumnIndex || rowIndex != CurrentCell.RowIndex)) {
				cancelUntypedNewRowEdit();
			}
			int outer = movingTo;
			movingTo = rowIndex;
			try {
				return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
			} finally {
				movingTo = outer;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			cancelUntypedNewRowEdit();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Ending the edit of a new-row cell that nothing was typed into commits nothing, as under .NET.
		/// </summary>
		public new bool EndEdit()
		{
			cancelUntypedNewRowEdit();
			return base.EndEdit();
		}

		/// <summary>
		/// Leaving a cell of the new-row line that nothing was typed into ends its edit: Mono's
		/// commit into that unbound line would fail and keep the user there.
		/// </summary>
		private void cancelUntypedNewRowEdit()
		{
			if (mono && DataSource != null && IsCurrentCellInEditMode && CurrentCell.OwningRow.IsNewRow
				&& CurrentCell.EditedFormattedValue.Equals(CurrentCell.FormattedValue)) {
				CancelEdit();
			}
		}

		protected override void OnCellLeave(DataGridViewCellEventArgs e)
		{
			// Under Mono, binding another table leaves a cell of a row that has been rebuilt.
			if (!mono || e.ColumnIndex >= 0 && e.RowIndex < Rows.Count) {
				base.OnCellLeave(e);
			}
		}

		protected override void OnRowLeave(DataGridViewCellEventArgs e)
		{
			base.OnRowLeave(e);
			// A row that is being removed is left, and is not validated.
			if (mono && e.RowIndex != movingTo && e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < Rows.Count && !removingRow()) {
				validateRow(e.ColumnIndex, e.RowIndex);
			}
		}

		/// <summary>
		/// While Mono removes a row that the list has dropped, the grid holds one row more than the
		/// list, and the rows from that one on show the next items.
		/// </summary>
		private bool removingRow()
		{
			return DataSource != null && Rows.Count - (NewRowIndex >= 0 ? 1 : 0) > BindingContext[DataSource, DataMember].Count;
		}

		private void validateRow(int column, int row)
		{
			DataGridViewCellCancelEventArgs leaving = new DataGridViewCellCancelEventArgs(column, row);
			OnRowValidating(leaving);
			if (leaving.Cancel) {
				BeginInvoke((MethodInvoker)delegate {
					CurrentCell = Rows[row].Cells[column];
				});
			}
		}

		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(e);
			if (!mono || e.Cancel || DataSource == null || !Rows[e.RowIndex].IsNewRow || e.FormattedValue == null
				|| e.FormattedValue.Equals("") || e.FormattedValue.Equals(Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue)) {
				return;
			}
			int column = e.ColumnIndex;
			DataTable table = ((DataView)((CurrencyManager)BindingContext[DataSource, DataMember]).List).Table;
			DataRow row = table.NewRow();
			try {
				row[Columns[column].DataPropertyName] = e.FormattedValue;
				table.Rows.Add(row);
			} catch (Exception ex) {
				OnDataError(false, new DataGridViewDataErrorEventArgs(ex, column, e.RowIndex, DataGridViewDataErrorContexts.Commit));
				e.Cancel = true;
				return;
			}
			// Mono's own commit into the unbound line fails next; OnDataError drops that error.
			rowAdded = true;
			BeginInvoke((MethodInvoker)delegate {
				rowAdded = false;
				CancelEdit();
				Focus();
				foreach (DataGridViewRow added in Rows) {
					DataRowView item = added.DataBoundItem as DataRowView;
					if (item != null && item.Row == row) {
						OnCellValueChanged(new DataGridViewCellEventArgs(column, added.Index));
						// The user goes on in the added row, unless another row was chosen meanwhile.
						if (CurrentCell != null && CurrentCell.OwningRow.IsNewRow) {
							CurrentCell = added.Cells[CurrentCell.ColumnIndex];
						} else {
							validateRow(column, added.Index);
						}
					}
				}
			});
		}

		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			if (!rowAdded) {
				base.OnDataError(displayErrorDialogIfNoHandler, e);
			}
			rowAdded = false;
		}

		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			if (!mono || e.KeyCode != Keys.Delete || !AllowUserToDeleteRows || DataSource == null) {
				return base.ProcessDataGridViewKey(e);
			}
			List<DataGridViewRow> selected = new List<DataGridViewRow>();
			foreach (DataGridViewRow row in SelectedRows) {
				if (!row.IsNewRow) {
					selected.Add(row);
				}
			}
			foreach (DataGridViewRow row in selected) {
				DataGridViewRowCancelEventArgs deleting = new DataGridViewRowCancelEventArgs(row);
				OnUserDeletingRow(deleting);
				if (!deleting.Cancel) {
					((CurrencyManager)BindingContext[DataSource, DataMember]).RemoveAt(row.Index);
				}
			}
			return selected.Count > 0;
		}
	}
}
