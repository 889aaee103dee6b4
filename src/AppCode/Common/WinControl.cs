/*
 * Static Windows Forms helpers for three jobs: setting up DataGridView grids and adding typed
 * columns to them, filling combo boxes and picking their selection, and building input controls
 * for forms laid out at run time. Most control factories place a 90-pixel label at x = 4 and the
 * input at x = 100. The SetControl_Panel overloads wrap a label and its input in a panel that the
 * caller positions. The caller then adds that panel with SetControl_Form, SetControl_GroupBox or
 * SetControl_Panel(Panel, Control). The static page counter is read by getPageContent, which also
 * writes the page count it computes into UCNew.allPages.
 */
namespace Com.TELMEBEX.AppCode.Common
{
    using Com.Server.AppCode.Common;
    using PresentationControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class WinControl
    {
        /// <summary>
        /// The label factories take a parameter with this same name, which hides this field inside
        /// them, so they use the caller's color and not this one.
        /// </summary>
        public static Color ControlColor = SystemColors.Control;
        /// <summary>
        /// getPageContent shows this as the current page in its "current/total" text. No method in
        /// this class writes it, so callers must set it before asking for the page text.
        /// </summary>
        public static int page = 1;
        public static int recordCount = 0;

        /// <summary>
        /// method must be exactly "up" or "down", compared case-sensitively. Any other value, a
        /// null grid or an empty grid does nothing. A null method throws.
        /// </summary>
        public static void DataGridView_ColumnMoveClick(DataGridView dgvColumn, string method)
        {
            // Both branches need a non-null grid with at least one row. The helpers they call also
            // need a selected row and do nothing without one.
            if (method.Equals("up") && (dgvColumn != null) && (dgvColumn.Rows.Count > 0))
            {
                DataGridView_ColumnMoveClick_Up(dgvColumn);
            }
            else if (method.Equals("down") && (dgvColumn != null) && (dgvColumn.Rows.Count > 0))
            {
                DataGridView_ColumnMoveClick_Down(dgvColumn);
            }
        }

        /// <summary>
        /// Moves the selected row one place down by swapping cell values with the row beneath; the
        /// row objects themselves stay where they are. Example: with five rows and row 2 selected,
        /// rows 2 and 3 exchange every cell value and row 3 becomes selected. With row 4, the last,
        /// selected, nothing happens.
        /// </summary>
        private static void DataGridView_ColumnMoveClick_Down(DataGridView dgv)
        {
            if ((dgv.SelectedRows != null) && (dgv.SelectedRows.Count > 0))
            {
                // Only the first selected row is moved. SetDataGridViewStyle turns MultiSelect
                // off, so a grid styled with it has at most one selected row.
                int index = dgv.SelectedRows[0].Index;
                if (index != (dgv.Rows.Count - 1))
                {
                    // The selected row's values are saved before the swap loop. That loop
                    // overwrites row index first, then writes the saved values into row index + 1.
                    BindingList<object> rowValues = new BindingList<object>();
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        rowValues.Add(dgv.SelectedRows[0].Cells[j].Value);
                    }
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        dgv.Rows[index].Cells[j].Value = dgv.Rows[index + 1].Cells[j].Value;
                        dgv.Rows[index + 1].Cells[j].Value = rowValues[j];
                    }
                    // The selection moves with the values, so calling the move again keeps moving
                    // the same record. Focus is then given back to the grid.
                    dgv.Rows[index].Selected = false;
                    dgv.Rows[index + 1].Selected = true;
                    dgv.Refresh();
                    dgv.Focus();
                    rowValues.Clear();
                    rowValues = null;
                }
            }
        }

        /// <summary>
        /// Mirror of the down move: swaps all cell values with row index - 1 and selects that row.
        /// The first row (index 0) cannot move up and is left alone.
        /// </summary>
        private static void DataGridView_ColumnMoveClick_Up(DataGridView dgv)
        {
            if ((dgv.SelectedRows != null) && (dgv.SelectedRows.Count > 0))
            {
                int index = dgv.SelectedRows[0].Index;
                if (index != 0)
                {
                    BindingList<object> rowValues = new BindingList<object>();
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        rowValues.Add(dgv.SelectedRows[0].Cells[j].Value);
                    }
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        dgv.Rows[index].Cells[j].Value = dgv.Rows[index - 1].Cells[j].Value;
                        dgv.Rows[index - 1].Cells[j].Value = rowValues[j];
                    }
                    dgv.Rows[index].Selected = false;
                    dgv.Rows[index - 1].Selected = true;
                    dgv.Refresh();
                    dgv.Focus();
                    rowValues.Clear();
                    rowValues = null;
                }
            }
        }

        /// <summary>
        /// Makes every column unsortable, so clicking a column header no longer reorders the rows,
        /// including order set with the up and down moves.
        /// </summary>
        public static void SetDataGridViewColumnSortMode(DataGridView dgv)
        {
            // With a null or empty grid nothing changes, so call this after rows are loaded.
            // Columns added later keep their own sort mode.
            if ((dgv != null) && (dgv.Rows.Count > 0))
            {
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        /// <summary>
        /// Applies one fixed look to a grid: no user add, delete, drop or column reordering, a
        /// single full-row selection, alternating Azure rows and a 25-pixel row template.
        /// Call it before rows are loaded if the template height should apply to them.
        /// </summary>
        public static void SetDataGridViewStyle(DataGridView dgv)
        {
            dgv.AllowDrop = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToResizeRows = true;
            dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgv.RowTemplate.Height = 25;
            dgv.RowHeadersVisible = true;
            dgv.ColumnHeadersVisible = true;
            dgv.GridColor = SystemColors.GradientActiveCaption;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.DefaultCellStyle.SelectionBackColor = Color.PaleTurquoise;
            dgv.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;
        }

        /// <summary>
        /// Takes the arguments of a RowPostPaint event and draws a 1-based row number in the row
        /// header. It uses the header style's text color and the grid's default cell font. The
        /// brush is created and disposed on every call.
        /// </summary>
        public static void SetDataGridViewPostPaint(DataGridView dgv, DataGridViewRowPostPaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(dgv.RowHeadersDefaultCellStyle.ForeColor);
            // The number is drawn 10 pixels right of and 4 pixels below the row's top-left corner;
            // row index 0 is shown as 1.
            e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), dgv.DefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            brush.Dispose();
        }

        /// <summary>
        /// Adds a read-only, string-typed, unfrozen text column that auto-sizes to its displayed
        /// cells. The width is applied again after the add through dgv.Columns[ColumnName], so the
        /// name also serves as the lookup key.
        /// </summary>
        public static void AddTextBoxColumn(string ColumnName, DataGridView dgv, string HeaderText, string DataPropertyName, int Width, bool Visible)
        {
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn
            {
                Name = ColumnName
            };
            // An empty DataPropertyName leaves the column unbound, so cells are filled by code; a
            // null one throws on Length.
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dataGridViewColumn.HeaderText = HeaderText;
            dataGridViewColumn.ValueType = typeof(string);
            dataGridViewColumn.ReadOnly = true;
            dataGridViewColumn.Visible = Visible;
            dataGridViewColumn.Frozen = false;
            dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // A Width of 0 or less keeps the column's default width; a positive one is applied
            // both before and after the column is added.
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dgv.Columns[ColumnName].Width = Width;
            }
        }

        /// <summary>
        /// Same as the first overload, except that the caller chooses the auto-size mode instead of
        /// DisplayedCells.
        /// </summary>
        public static void AddTextBoxColumn(string ColumnName, DataGridView dgv, string HeaderText, string DataPropertyName, int Width, bool Visible, DataGridViewAutoSizeColumnMode AutoSizeColumnMode)
        {
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn
            {
                Name = ColumnName
            };
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dataGridViewColumn.HeaderText = HeaderText;
            dataGridViewColumn.ValueType = typeof(string);
            dataGridViewColumn.ReadOnly = true;
            dataGridViewColumn.Visible = Visible;
            dataGridViewColumn.Frozen = false;
            dataGridViewColumn.AutoSizeMode = AutoSizeColumnMode;
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dgv.Columns[ColumnName].Width = Width;
            }
        }

        /// <summary>
        /// Most complete text-column builder: the caller also chooses the frozen state and the
        /// alignment of the data cells.
        /// </summary>
        public static void AddTextBoxColumn(string ColumnName, DataGridView dgv, string HeaderText, string DataPropertyName, int Width, bool Visible, bool Frozen, DataGridViewAutoSizeColumnMode AutoSizeColumnMode, DataGridViewContentAlignment Alignment)
        {
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn
            {
                Name = ColumnName
            };
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dataGridViewColumn.HeaderText = HeaderText;
            dataGridViewColumn.ValueType = typeof(string);
            dataGridViewColumn.ReadOnly = true;
            dataGridViewColumn.Visible = Visible;
            dataGridViewColumn.Frozen = Frozen;
            dataGridViewColumn.AutoSizeMode = AutoSizeColumnMode;
            // The alignment goes on the column's DefaultCellStyle, so it affects data cells only.
            // Headers keep the centered alignment that SetDataGridViewStyle sets.
            dataGridViewColumn.DefaultCellStyle.Alignment = Alignment;
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dgv.Columns[ColumnName].Width = Width;
            }
        }

        /// <summary>
        /// Adds a drop-down column whose choices come from dt: DisplayMember names the shown field
        /// and ValueMember the stored one. When bound through DataPropertyName, each cell value
        /// must occur among dt's ValueMember values, or the grid raises its DataError event.
        /// </summary>
        public static void AddComboBoxColumn(string ColumnName, DataGridView dgv, DataTable dt, string HeaderText, string DataPropertyName, string DisplayMember, string ValueMember, int Width, bool Visible)
        {
            // An empty ColumnName falls back to "Combobox". Unlike the text columns, this column
            // is not made read-only.
            DataGridViewComboBoxColumn dataGridViewColumn = new DataGridViewComboBoxColumn
            {
                Name = (ColumnName.Length > 0) ? ColumnName : "Combobox",
                HeaderText = HeaderText,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
                FlatStyle = FlatStyle.Standard
            };
            // Setting the color on the cell template gives every cell of this column a Honeydew
            // background; the button column uses the same color.
            dataGridViewColumn.CellTemplate.Style.BackColor = Color.Honeydew;
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dataGridViewColumn.DataSource = dt;
            dataGridViewColumn.DisplayMember = DisplayMember;
            dataGridViewColumn.ValueMember = ValueMember;
            dataGridViewColumn.Visible = Visible;
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            dataGridViewColumn.Frozen = false;
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
        }

        /// <summary>
        /// Check-box column holding true or false, with the frozen state chosen by the caller. With
        /// AutoSizeMode NotSet the column follows the grid's AutoSizeColumnsMode, which
        /// SetDataGridViewStyle sets to None.
        /// </summary>
        public static void AddCheckBoxColumn(string ColumnName, DataGridView dgv, string HeaderText, string DataPropertyName, int Width, bool Visible, bool Frozen)
        {
            DataGridViewCheckBoxColumn dataGridViewColumn = new DataGridViewCheckBoxColumn
            {
                Name = (ColumnName.Length > 0) ? ColumnName : "Checkbox",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
                HeaderText = HeaderText,
                TrueValue = true,
                FalseValue = false,
                Visible = Visible,
                Frozen = Frozen
            };
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
        }

        /// <summary>
        /// Same check-box column, never frozen and with AutoSizeMode None. Any exception, for
        /// example from a null grid or name, is caught and its message alone is written through
        /// CFileLog.ExceptionToLog. In that case no column is added.
        /// </summary>
        public static void AddCheckBoxColumn(string ColumnName, DataGridView dgv, string HeaderText, string DataPropertyName, int Width, bool Visible)
        {
            try
            {
                DataGridViewCheckBoxColumn dataGridViewColumn = new DataGridViewCheckBoxColumn
                {
                    Name = (ColumnName.Length > 0) ? ColumnName : "Checkbox",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    HeaderText = HeaderText,
                    TrueValue = true,
                    FalseValue = false,
                    Visible = Visible,
                    Frozen = false
                };
                if (Width > 0)
                {
                    dataGridViewColumn.Width = Width;
                }
                if (DataPropertyName.Length > 0)
                {
                    dataGridViewColumn.DataPropertyName = DataPropertyName;
                }
                dgv.Columns.Add(dataGridViewColumn);
                if (Width > 0)
                {
                    dataGridViewColumn.Width = Width;
                }
            }
            catch (Exception ex)
            {
                CFileLog.ExceptionToLog(ex.Message);
            }
        }

        /// <summary>
        /// Every button shows LabelText, because UseColumnTextForButtonValue ignores the cell
        /// values.
        /// </summary>
        public static void AddButtonColumn(string ColumnName, DataGridView dgv, string DataPropertyName, string HeaderText, string LabelText, int Width, bool Visible)
        {
            DataGridViewButtonColumn dataGridViewColumn = new DataGridViewButtonColumn
            {
                Name = (ColumnName.Length > 0) ? ColumnName : "Button",
                HeaderText = HeaderText,
                Text = LabelText,
                UseColumnTextForButtonValue = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FlatStyle = FlatStyle.Standard,
                Visible = Visible
            };
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dataGridViewColumn.CellTemplate.Style.BackColor = Color.Honeydew;
            dataGridViewColumn.Frozen = false;
            dgv.Columns.Add(dataGridViewColumn);
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
        }

        /// <summary>
        /// The constructor argument false means cell values are Image objects, not Icons, and
        /// objImage is drawn in cells that have no value of their own. Empty names fall back to
        /// "Image" and the tooltip repeats the header. The width is set only before the add.
        /// </summary>
        public static void AddImageColumn(string ColumnName, DataGridView dgv, string DataPropertyName, string HeaderText, Image objImage, int Width, bool Visible)
        {
            DataGridViewImageColumn dataGridViewColumn = new DataGridViewImageColumn(false)
            {
                Image = objImage,
                Name = (ColumnName.Length > 0) ? ColumnName : "Image",
                HeaderText = HeaderText,
                Visible = Visible,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = false,
                ToolTipText = HeaderText
            };
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dgv.Columns.Add(dataGridViewColumn);
        }

        /// <summary>
        /// Same image column, with the frozen state chosen by the caller.
        /// </summary>
        public static void AddImageColumn(string ColumnName, DataGridView dgv, string DataPropertyName, string HeaderText, Image objImage, int Width, bool Visible, bool Frozen)
        {
            DataGridViewImageColumn dataGridViewColumn = new DataGridViewImageColumn(false)
            {
                Image = objImage,
                Name = (ColumnName.Length > 0) ? ColumnName : "Image",
                HeaderText = HeaderText,
                Visible = Visible,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = Frozen,
                ToolTipText = HeaderText
            };
            if (Width > 0)
            {
                dataGridViewColumn.Width = Width;
            }
            if (DataPropertyName.Length > 0)
            {
                dataGridViewColumn.DataPropertyName = DataPropertyName;
            }
            dgv.Columns.Add(dataGridViewColumn);
        }

        /// <summary>
        /// Binds a DataTable; a null table leaves the combo box as it was. Setting dt to null
        /// afterwards clears only the local parameter, so the caller's table stays bound.
        /// </summary>
        public static void BindCombox(ComboBox comboBox, DataTable dt, string DisplayMember, string ValueMember)
        {
            if (dt != null)
            {
                comboBox.DataSource = dt;
                comboBox.DisplayMember = DisplayMember;
                comboBox.ValueMember = ValueMember;
            }
            dt = null;
        }

        /// <summary>
        /// Binds like the first overload and switches to DropDownList so only listed entries can be
        /// chosen. It then picks the selection from InitKeyValue, written as key:value with
        /// optional single quotes. Example: "id:'5'" splits into "id" and "'5'", the quotes are
        /// stripped, and SetComboxIndex looks for an item with a field equal to "5".
        /// </summary>
        public static void BindCombox(ComboBox comboBox, DataTable dt, string DisplayMember, string ValueMember, string InitKeyValue)
        {
            if (dt != null)
            {
                comboBox.DataSource = dt;
                comboBox.DisplayMember = DisplayMember;
                comboBox.ValueMember = ValueMember;
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // An empty InitKeyValue leaves whatever selection the binding gave; a null one
                // throws on Length.
                if (InitKeyValue.Length > 0)
                {
                    string cValue = "";
                    string[] parts = InitKeyValue.Split(new char[] { ':' });
                    if (parts.Length >= 1)
                    {
                        parts[0].Replace("'", "");
                    }
                    // Only the part after the first colon is used, so "a:b:c" looks for "b".
                    // Without a colon, as in "5", cValue stays empty and SetComboxIndex selects
                    // the first item instead.
                    if (parts.Length >= 2)
                    {
                        cValue = parts[1].Replace("'", "");
                    }
                    SetComboxIndex(comboBox, cValue);
                }
            }
            dt = null;
        }

        /// <summary>
        /// Binds a ComboxItem list; a null or empty list leaves the combo box unchanged.
        /// DisplayMember and ValueMember must name properties of ComboxItem.
        /// </summary>
        public static void BindCombox(ComboBox comboBox, List<ComboxItem> lst, string DisplayMember, string ValueMember)
        {
            if ((lst != null) && (lst.Count > 0))
            {
                comboBox.DataSource = lst;
                comboBox.DisplayMember = DisplayMember;
                comboBox.ValueMember = ValueMember;
            }
            lst = null;
        }

        /// <summary>
        /// Fills Items directly instead of binding, from the text of each row's first column, and
        /// puts initValue first. Example: rows "A", "" and "B" with initValue "" give the items "",
        /// "A" and "B".
        /// </summary>
        public static void BindCombox(ComboBox comboBox, DataTable dt, string initValue)
        {
            if ((comboBox != null) && (comboBox.Items.Count > 0))
            {
                comboBox.Items.Clear();
            }
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Values whose text is empty are skipped, and DBNull, whose text is empty, is
                    // skipped with them.
                    if ((dt.Rows[i][0] != null) && (dt.Rows[i][0].ToString().Length > 0))
                    {
                        comboBox.Items.Add(dt.Rows[i][0].ToString());
                    }
                }
            }
            // This runs even for a null or empty table, so the list always holds at least
            // initValue; a null comboBox throws here.
            comboBox.Items.Insert(0, initValue);
            dt = null;
        }

        /// <summary>
        /// Selects by value in a combo box bound to a DataTable. Every item is cast to DataRowView,
        /// so items of any other type throw InvalidCastException. An item matches when any field of
        /// its row, as trimmed text, equals the trimmed cvalue.
        /// </summary>
        public static void SetComboxIndex(ComboBox comboBox, string cvalue)
        {
            int index = 0;
            if (cvalue.Length > 0)
            {
                foreach (object item in comboBox.Items)
                {
                    DataRowView rowView = (DataRowView)item;
                    for (int i = 0; i < rowView.Row.ItemArray.Length; i++)
                    {
                        object value = rowView.Row.ItemArray[i];
                        if ((value != null) && value.ToString().Trim().Equals(cvalue.Trim()))
                        {
                            comboBox.SelectedIndex = index;
                            // The break leaves only the field loop and the item loop goes on. So
                            // when several items match, the last one ends up selected; with no
                            // match the selection is left unchanged.
                            break;
                        }
                    }
                    index++;
                }
            }
            else if ((comboBox != null) && (comboBox.Items.Count > 0))
            {
                // An empty cvalue selects the first item if there is one; a null cvalue throws on
                // Length before reaching this branch.
                comboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Returns the bound value of the selected item as text; with nothing selected
        /// SelectedValue is null and this throws.
        /// </summary>
        public static string GetComboxValue(ComboBox comboBox)
        {
            return comboBox.SelectedValue.ToString();
        }

        /// <summary>
        /// Builds a CheckBoxComboBox with one item per comma-separated entry, at the width
        /// inputlen. The ideographic comma "、" and the full-width comma "，" are turned into ASCII
        /// commas first, so "A、B，C" gives A, B and C. An empty string gives a single empty item.
        /// </summary>
        public static PresentationControls.CheckBoxComboBox SetControl_CheckBoxComboBox(string comboBoxName, string comboBoxItems, string comboBoxText, int inputlen)
        {
            comboBoxItems = comboBoxItems.Replace("、", ",").Replace("，", ",");
            string[] items = comboBoxItems.Split(new char[] { ',' });
            CheckBoxComboBox comboBox = new CheckBoxComboBox();
            try
            {
                comboBox.Name = comboBoxName;
                // The height is 21 pixels. Controls built here sit at x = 100, just right of the
                // 90-pixel labels placed at x = 4, which end at 94.
                comboBox.Size = new Size(inputlen, 21);
                comboBox.Location = new System.Drawing.Point(100, 5);
                comboBox.MaxLength = 200;
                comboBox.Visible = true;
                for (int i = 0; i < items.Length; i++)
                {
                    comboBox.Items.Add(items[i]);
                }
                comboBox.Text = comboBoxText;
                return comboBox;
            }
            catch
            {
            }
            finally
            {
                // The return statement has already fixed the returned reference, so nulling the
                // local here does not affect the caller; the same holds for every factory below.
                // If setup throws, the empty catch lets control reach return null, so callers must
                // check for null.
                comboBox = null;
            }
            return null;
        }

        /// <summary>
        /// Fixed-width DropDownList combo box whose first entry is blank, so index 0 means no
        /// choice. The entries that follow are split as in SetControl_CheckBoxComboBox.
        /// </summary>
        public static ComboBox SetControl_ComboBox(string comboBoxName, string comboBoxItems, string comboBoxText)
        {
            comboBoxItems = comboBoxItems.Replace("、", ",").Replace("，", ",");
            string[] items = comboBoxItems.Split(new char[] { ',' });
            ComboBox comboBox = new ComboBox();
            try
            {
                comboBox.Name = comboBoxName;
                comboBox.Size = new Size(121, 21);
                comboBox.Location = new System.Drawing.Point(100, 5);
                comboBox.Visible = true;
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Items.Add("");
                for (int i = 0; i < items.Length; i++)
                {
                    comboBox.Items.Add(items[i]);
                }
                // In DropDownList mode, setting Text selects the entry with that text.
                comboBox.Text = comboBoxText;
                return comboBox;
            }
            catch
            {
            }
            finally
            {
                comboBox = null;
            }
            return null;
        }

        /// <summary>
        /// Editable combo box of widthSize pixels with no items added; clicking it calls
        /// eventHandler. A null handler makes the wiring throw, so the method returns null.
        /// </summary>
        public static ComboBox SetControl_ComboBox(string comboBoxName, string comboBoxItems, string comboBoxText, EventHandler eventHandler, int widthSize)
        {
            ComboBox comboBox = new ComboBox();
            try
            {
                comboBox.Name = comboBoxName;
                comboBox.Size = new Size(widthSize, 21);
                comboBox.Location = new System.Drawing.Point(100, 5);
                comboBox.Visible = true;
                comboBox.Text = comboBoxText;
                comboBox.Click += new EventHandler(eventHandler.Invoke);
                return comboBox;
            }
            catch
            {
            }
            finally
            {
                comboBox = null;
            }
            return null;
        }

        /// <summary>
        /// Editable combo box at a position chosen by the caller, holding the split entries with no
        /// blank entry in front.
        /// </summary>
        public static ComboBox SetControl_ComboBox(string comboBoxName, string comboBoxItems, string comboBoxText, int x, int y)
        {
            comboBoxItems = comboBoxItems.Replace("、", ",").Replace("，", ",");
            string[] items = comboBoxItems.Split(new char[] { ',' });
            ComboBox comboBox = new ComboBox();
            try
            {
                comboBox.Name = comboBoxName;
                comboBox.Size = new Size(121, 21);
                comboBox.Location = new System.Drawing.Point(x, y);
                comboBox.Visible = true;
                for (int i = 0; i < items.Length; i++)
                {
                    comboBox.Items.Add(items[i]);
                }
                comboBox.Text = comboBoxText;
                return comboBox;
            }
            catch
            {
            }
            finally
            {
                comboBox = null;
            }
            return null;
        }

        public static void SetControl_Form(Form frm, Control control)
        {
            frm.Controls.Add(control);
        }

        public static void SetControl_GroupBox(System.Windows.Forms.GroupBox groupBox, Control control)
        {
            groupBox.Controls.Add(control);
        }

        /// <summary>
        /// 90 by 13 label at (4, 9) with right-aligned text, so its text ends next to an input
        /// placed at x = 100. It uses the color argument, not the static field of the same name.
        /// </summary>
        public static Label SetControl_Label(string labelName, string labelText, Color ControlColor)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            try
            {
                label.Name = labelName;
                label.Text = labelText;
                label.ForeColor = ControlColor;
                label.Size = new Size(90, 13);
                label.Location = new System.Drawing.Point(4, 9);
                label.TextAlign = ContentAlignment.MiddleRight;
                label.Visible = true;
                return label;
            }
            catch
            {
            }
            finally
            {
                label = null;
            }
            return null;
        }

        /// <summary>
        /// 90 by 15 label with a click handler. Text containing "必填", "必选" (required to fill in,
        /// required to pick) or "(*)" is drawn in Maroon; other text keeps the default color.
        /// </summary>
        public static Label SetControl_Label(string labelName, string labelText, EventHandler eventHandler)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            try
            {
                label.Name = labelName;
                label.Text = labelText;
                if ((labelText.IndexOf("必填") >= 0) || (labelText.IndexOf("必选") >= 0) || labelText.Contains("(*)"))
                {
                    label.ForeColor = Color.Maroon;
                }
                label.Size = new Size(90, 15);
                label.Location = new System.Drawing.Point(4, 9);
                label.TextAlign = ContentAlignment.MiddleRight;
                label.Visible = true;
                label.Click += new EventHandler(eventHandler.Invoke);
                return label;
            }
            catch
            {
            }
            finally
            {
                label = null;
            }
            return null;
        }

        /// <summary>
        /// Like the handler overload, but the color always comes from the caller and no
        /// required-field check is made.
        /// </summary>
        public static Label SetControl_Label(string labelName, string labelText, Color ControlColor, EventHandler eventHandler)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            try
            {
                label.Name = labelName;
                label.Text = labelText;
                label.ForeColor = ControlColor;
                label.Size = new Size(90, 15);
                label.Location = new System.Drawing.Point(4, 9);
                label.TextAlign = ContentAlignment.MiddleRight;
                label.Visible = true;
                label.Click += new EventHandler(eventHandler.Invoke);
                return label;
            }
            catch
            {
            }
            finally
            {
                label = null;
            }
            return null;
        }

        /// <summary>
        /// Label with size, position, alignment and color all chosen by the caller. The tooltip
        /// shows the full label text on hover, so text clipped by a small size can still be read; a
        /// null toolTip makes the method return null.
        /// </summary>
        public static System.Windows.Forms.Label SetControl_Label(string labelName, string labelText, System.Windows.Forms.ToolTip toolTip, System.Drawing.ContentAlignment alignment, System.Drawing.Color color, int width, int height, int x, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            try
            {
                label.Name = labelName;
                label.Text = labelText;
                label.Size = new Size(width, height);
                label.Location = new System.Drawing.Point(x, y);
                label.TextAlign = alignment;
                label.ForeColor = color;
                label.Visible = true;
                toolTip.SetToolTip(label, labelText);
                return label;
            }
            catch
            {
            }
            finally
            {
                label = null;
            }
            return null;
        }

        /// <summary>
        /// Panel around one control; a PanelLength or PanelHeight of 0 or less falls back to 280 or
        /// 30. The control keeps its own location, which now counts from the panel's corner, such
        /// as x = 100 from the factories.
        /// </summary>
        public static Panel SetControl_Panel(string PanelName, Control control, int PanelLength, int PanelHeight, int x, int y)
        {
            if (PanelLength <= 0)
            {
                PanelLength = 280;
            }
            if (PanelHeight <= 0)
            {
                PanelHeight = 30;
            }
            Panel panel = new Panel();
            try
            {
                panel.Name = PanelName;
                panel.Controls.Add(control);
                panel.Size = new Size(PanelLength, PanelHeight);
                panel.Location = new System.Drawing.Point(x, y);
                return panel;
            }
            catch
            {
            }
            finally
            {
                panel = null;
            }
            return null;
        }

        public static void SetControl_Panel(Panel panel, Control control)
        {
            panel.Controls.Add(control);
        }

        /// <summary>
        /// Panel holding a label and its input, with the same fallback size. With 280 by 30, a
        /// factory label spanning x 4 to 94 and a 121-pixel input at x = 100, ending at 221, both
        /// fit.
        /// </summary>
        public static Panel SetControl_Panel(string PanelName, Label label, Control control, int PanelLength, int PanelHeight, int x, int y)
        {
            if (PanelLength <= 0)
            {
                PanelLength = 280;
            }
            if (PanelHeight <= 0)
            {
                PanelHeight = 30;
            }
            Panel panel = new Panel();
            try
            {
                panel.Name = PanelName;
                panel.Controls.Add(label);
                panel.Controls.Add(control);
                panel.Size = new Size(PanelLength, PanelHeight);
                panel.Location = new System.Drawing.Point(x, y);
                return panel;
            }
            catch
            {
            }
            finally
            {
                panel = null;
            }
            return null;
        }

        /// <summary>
        /// Builds the paging text and stores the page count in UCNew.allPages. The count is the
        /// integer quotient plus one when a remainder is left: 45 records at 10 per page give 4 + 1
        /// = 5 pages, and 40 records give exactly 4.
        /// </summary>
        public static string getPageContent(int dtcount, int pagesize, string menuflag)
        {
            double pageCount = 0.0;
            if (pagesize != 0)
            {
                pageCount = (dtcount / pagesize) + (((((double)dtcount) % ((double)pagesize)) > 0.0) ? 1 : 0);
            }
            // A page size of 0 and a record count of 0 both end here with one page.
            if (pageCount == 0.0)
            {
                pageCount = 1.0;
            }
            Com.TELMEBEX.Forms.NewSys.UCNew.allPages = pageCount;
            // With 45 records, 10 per page and page 1 the text reads 共45条，每页10条，当前第1/5页: total,
            // page size, then current and total pages. pageCount is a whole double, so it prints
            // without decimals.
            return "共" + dtcount + "条，每页" + pagesize + "条，当前第" + page + "/" + pageCount + "页";
        }

        /// <summary>
        /// 121 by 21 check box at the input position x = 100, checked when checkEnable is true.
        /// </summary>
        public static System.Windows.Forms.CheckBox SetControl_CheckBox(string checkBoxName, string checkBoxText, bool checkEnable)
        {
            System.Windows.Forms.CheckBox box = new System.Windows.Forms.CheckBox();
            try
            {
                box.Name = checkBoxName;
                box.Text = checkBoxText;
                box.Checked = checkEnable;
                box.Size = new Size(121, 21);
                box.Location = new System.Drawing.Point(100, 5);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Date picker in the custom format given. Text is parsed into the picker's value, so a
        /// string that does not parse throws and the method returns null.
        /// </summary>
        public static System.Windows.Forms.DateTimePicker SetControl_DateTimePicker(string dateTimePickerName, string CustomFormat, string dateTimePickerText)
        {
            DateTimePicker picker = new DateTimePicker();
            try
            {
                picker.Name = dateTimePickerName;
                picker.Size = new Size(121, 21);
                picker.Location = new System.Drawing.Point(100, 5);
                picker.Visible = true;
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = CustomFormat;
                picker.Text = dateTimePickerText;
                return picker;
            }
            catch
            {
            }
            finally
            {
                picker = null;
            }
            return null;
        }

        /// <summary>
        /// Multiline text box with caller width and height; unlike the other text box factories, a
        /// width of 0 is not replaced.
        /// </summary>
        public static System.Windows.Forms.TextBox SetControl_TextBox(string textBoxName, string textBoxText, int textBoxLength, int textBoxHeight)
        {
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            try
            {
                box.Name = textBoxName;
                box.Text = textBoxText;
                box.Size = new Size(textBoxLength, textBoxHeight);
                // Multiline lets the box take textBoxHeight; a single-line box sizes its height to
                // the font.
                box.Multiline = true;
                box.Location = new System.Drawing.Point(100, 5);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// A length of 0 means the default 125 pixels. Negative lengths are passed through
        /// unchanged.
        /// </summary>
        public static System.Windows.Forms.TextBox SetControl_TextBox(string textBoxName, string textBoxText, int textBoxLength)
        {
            if (textBoxLength == 0)
            {
                textBoxLength = 125;
            }
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            try
            {
                box.Name = textBoxName;
                box.Text = textBoxText;
                box.Size = new Size(textBoxLength, 21);
                box.Location = new System.Drawing.Point(100, 5);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Same 125-pixel fallback as the three-argument overload, plus a MouseDown handler; a null
        /// handler makes the method return null.
        /// </summary>
        public static System.Windows.Forms.TextBox SetControl_TextBox(string textBoxName, string textBoxText, int textBoxLength, MouseEventHandler eventHandler)
        {
            if (textBoxLength == 0)
            {
                textBoxLength = 125;
            }
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            try
            {
                box.Name = textBoxName;
                box.Text = textBoxText;
                box.MouseDown += new MouseEventHandler(eventHandler.Invoke);
                box.Size = new Size(textBoxLength, 21);
                box.Location = new System.Drawing.Point(100, 5);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Same 125-pixel fallback, placed at the position the caller gives.
        /// </summary>
        public static System.Windows.Forms.TextBox SetControl_TextBox(string textBoxName, string textBoxText, int textBoxLength, int x, int y)
        {
            if (textBoxLength == 0)
            {
                textBoxLength = 125;
            }
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            try
            {
                box.Name = textBoxName;
                box.Text = textBoxText;
                box.Size = new Size(textBoxLength, 21);
                box.Location = new System.Drawing.Point(x, y);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Radio buttons in the same container exclude each other, so the panel or group this is
        /// added to decides which buttons form one choice.
        /// </summary>
        public static System.Windows.Forms.RadioButton SetControl_RadioButton(string radioButtonName, string radioButtonText, bool checkEnable, int x, int y)
        {
            System.Windows.Forms.RadioButton button = new System.Windows.Forms.RadioButton();
            try
            {
                button.Name = radioButtonName;
                button.Text = radioButtonText;
                button.Checked = checkEnable;
                button.Size = new Size(121, 21);
                button.Location = new System.Drawing.Point(x, y);
                button.Visible = true;
                return button;
            }
            catch
            {
            }
            finally
            {
                button = null;
            }
            return null;
        }

        /// <summary>
        /// Check box at a position chosen by the caller.
        /// </summary>
        public static System.Windows.Forms.CheckBox SetControl_CheckBox(string checkBoxName, string checkBoxText, bool checkEnable, int x, int y)
        {
            System.Windows.Forms.CheckBox box = new System.Windows.Forms.CheckBox();
            try
            {
                box.Name = checkBoxName;
                box.Text = checkBoxText;
                box.Checked = checkEnable;
                box.Size = new Size(121, 21);
                box.Location = new System.Drawing.Point(x, y);
                box.Visible = true;
                return box;
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Checked list with one entry per split item, where checkedListBoxItemsValue holds one
        /// flag per item and "1" checks it. Example: items "A,B,C" with flags "1,0,1" check A and C
        /// and leave B unchecked.
        /// </summary>
        public static System.Windows.Forms.CheckedListBox SetControl_CheckedListBox(string checkedListBoxName, string checkedListBoxItems, string checkedListBoxItemsValue, int width, int height, int x, int y)
        {
            checkedListBoxItems = checkedListBoxItems.Replace("、", ",").Replace("，", ",");
            string[] items = checkedListBoxItems.Split(new char[] { ',' });
            // Flags are split only on ASCII commas, without the comma conversion applied to the
            // items.
            string[] checkFlags = checkedListBoxItemsValue.Split(new char[] { ',' });
            System.Windows.Forms.CheckedListBox box = new System.Windows.Forms.CheckedListBox();
            try
            {
                // A count mismatch, such as items "A,B" with flags "1", returns null.
                if (checkFlags.Length == items.Length)
                {
                    box.Name = checkedListBoxName;
                    box.BorderStyle = BorderStyle.FixedSingle;
                    box.Size = new Size(width, height);
                    box.Location = new System.Drawing.Point(x, y);
                    box.Visible = true;
                    for (int i = 0; i < items.Length; i++)
                    {
                        box.Items.Add(items[i]);
                        box.SetItemChecked(i, checkFlags[i].Equals("1"));
                    }
                    return box;
                }
            }
            catch
            {
            }
            finally
            {
                box = null;
            }
            return null;
        }

        /// <summary>
        /// Copies a text cell's value to the clipboard, read from the row's bound DataRow by the
        /// column's Name. Rows must be bound through DataRowView and the Name must match a table
        /// column. Negative indexes, such as -1 for header cells, throw.
        /// </summary>
        public static void CopyToClipboard(DataGridView dgv, int iRow, int iCol)
        {
            if (dgv != null)
            {
                DataGridViewColumn column = dgv.Columns[iCol];
                // The test looks for the class name in the column's ToString text, so only text
                // columns copy. DBNull is not null and copies as empty text.
                if (column.ToString().Contains("DataGridViewTextBoxColumn") && (((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name] != null))
                {
                    string text = ((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name].ToString();
                    Clipboard.SetDataObject(text);
                }
            }
        }

        /// <summary>
        /// Same copy, then a confirmation tooltip over the whole grid naming the column header. It
        /// appears after 100 ms and closes after 800 ms.
        /// </summary>
        public static void CopyToClipboard(DataGridView dgv, int iRow, int iCol, ToolTip toolTip1)
        {
            if (dgv != null)
            {
                DataGridViewColumn column = dgv.Columns[iCol];
                if (column.ToString().Contains("DataGridViewTextBoxColumn") && (((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name] != null))
                {
                    string text = ((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name].ToString();
                    Clipboard.SetDataObject(text);
                    // Cell tooltips are switched off and stay off after this call. RemoveAll
                    // clears toolTip1's earlier texts before the new one is set.
                    dgv.ShowCellToolTips = false;
                    toolTip1.ShowAlways = false;
                    toolTip1.UseAnimation = true;
                    toolTip1.AutoPopDelay = 800;
                    toolTip1.InitialDelay = 100;
                    toolTip1.RemoveAll();
                    toolTip1.Tag = "成功复制到剪贴板";
                    toolTip1.SetToolTip(dgv, "【" + column.HeaderText + " 】成功复制到剪贴板");
                }
            }
        }

        /// <summary>
        /// Opens a text cell's value as a web address when the header contains "url" in any letter
        /// case, or "链接" or "网址" (link, web address). Values of one character or less are ignored.
        /// </summary>
        public static void GoToURL(DataGridView dgv, int iRow, int iCol)
        {
            if (dgv != null)
            {
                DataGridViewColumn column = dgv.Columns[iCol];
                if (column.ToString().Contains("DataGridViewTextBoxColumn") && (((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name] != null))
                {
                    string url = ((DataRowView)dgv.Rows[iRow].DataBoundItem).Row[column.Name].ToString().Trim();
                    if ((url.Length > 1) && (column.HeaderText.ToLower().Contains("url") || column.HeaderText.Contains("链接") || column.HeaderText.Contains("网址")))
                    {
                        string link = url.Replace("：", ":");
                        link = link.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ? link : "http://" + link.Replace("http://", "");
                        PubShare.openUrl(link);
                    }
                }
            }
        }
    }
}
