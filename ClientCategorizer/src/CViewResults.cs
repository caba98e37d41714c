/*
 * Keeps a list of documents sent for categorization and shows each one's proximity to every
 * category, with rows grouped under the category they were assigned to. Each row stores a CRowData
 * in its Tag. AddFileInQueue creates that data, OnFileCategorized and OnFileCategorizationError
 * find the row by path and change it, and UpdateItem rebuilds the row's cells, colour, state image
 * and group from the data and the current columns. ColumnsCreate must run before GroupAdd has any
 * effect, and SetInitialState returns the view to the designer's two columns. GetColCategory,
 * GetColFiles and OnItemDrag read paths and results back out of the row data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// The list of the documents being categorized and their results: a Name column, one
    /// proximity column per category (Tag = the category's ident) and a group per category that
    /// holds the documents categorized to it.
    /// </summary>
    public class CViewResults : ListView
    {
        /// <summary>
        /// Each row starts as Waiting and becomes Categorized or Error once a result arrives.
        /// UpdateItem uses this state to choose the cell text, the colour, the state image and the
        /// group.
        /// </summary>
        private enum STATE_ROW
        {
            Waiting,
            Categorized,
            Error
        }

        /// <summary>
        /// What a row knows of its document; the texts and the group are drawn from it, so the
        /// row survives columns being created again.
        /// </summary>
        private class CRowData
        {
            public string path;
            public STATE_ROW state = STATE_ROW.Waiting;
            /// <summary>
            /// Proximities keyed by category ident. Only OnFileCategorized fills it, and each later
            /// result clears it first. GetCellText shows only the keys that match a column's int
            /// Tag.
            /// </summary>
            public Dictionary<int, double> colProximity = new Dictionary<int, double>();
            // The category the document went to when categorized, -1 when none reached the threshold.
            public int idCategoryBest = -1;
        }

        /// <summary>
        /// Indexes into StateImageList. UpdateItem applies them only when the list holds that many
        /// images; otherwise the row's state image is left unchanged.
        /// </summary>
        private const int IMAGE_STATE_WAITING = 3;
        private const int IMAGE_STATE_DONE = 4;
        /// <summary>
        /// The smallest width of a category column. CreateColumnCategory keeps the measured width
        /// between this value and 200.
        /// </summary>
        private const int WIDTH_COLUMN_CATEGORY = 90;

        private const string TEXT_WAITING = "...";
        private const string TEXT_ERROR = "error";

        /// <summary>
        /// The designer's columns, captured once by TakeDesignerColumns so they can be added back
        /// after Columns.Clear.
        /// </summary>
        private ColumnHeader columnName;
        private ColumnHeader columnProximity;
        /// <summary>
        /// The "Not categorized" group. It is null until ColumnsCreate runs, and while it is null
        /// UpdateItem sets each row's group to null.
        /// </summary>
        private ListViewGroup groupNone;
        /// <summary>
        /// Maps a category ident to its group. A category is known to the view only if it is in
        /// this map: GroupAdd renames a known ident instead of adding it, GroupDelete ignores
        /// idents that are not here, and ColumnsCreate skips duplicates.
        /// </summary>
        private readonly Dictionary<int, ListViewGroup> colGroup = new Dictionary<int, ListViewGroup>();
        /// <summary>
        /// Set by ColumnsCreate and cleared by SetInitialState. GroupAdd does nothing while it is
        /// false.
        /// </summary>
        private bool isColumnsCategory;

        public CViewResults()
        {
            FullRowSelect = true;
            HideSelection = false;
        }

        /// <summary>
        /// Kept for the designer; rows stay in the order they were added.
        /// </summary>
        public bool AllowRowReorder { get; set; }

        /// <summary>
        /// True when the view holds documents.
        /// </summary>
        public bool isDocuments
        {
            get { return Items.Count > 0; }
        }

        /// <summary>
        /// No documents, no groups, and the designer's Name and Proximity columns.
        /// </summary>
        public void SetInitialState()
        {
            BeginUpdate();
            try
            {
                // This must run before Columns.Clear; otherwise the designer's columns are removed
                // before they are captured, and default ones are built instead.
                TakeDesignerColumns();
                Items.Clear();
                Groups.Clear();
                colGroup.Clear();
                groupNone = null;
                Columns.Clear();
                Columns.Add(columnName);
                Columns.Add(columnProximity);
                isColumnsCategory = false;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The Name column, then a column and a group for each category. Rows already present keep
        /// their results.
        /// </summary>
        public void ColumnsCreate(List<CCategory> colCategory)
        {
            BeginUpdate();
            try
            {
                // Captures the designer's columns before the Clear below, in case SetInitialState
                // has not run.
                TakeDesignerColumns();
                // Widths the user gave the category columns survive their re-creation.
                Dictionary<int, int> colWidth = new Dictionary<int, int>();
                // Only category columns carry an int Tag. For example, if category 7 was widened
                // to 150, it is still 150 after re-creation even when its text measures narrower.
                foreach (ColumnHeader column in Columns)
                {
                    if (column.Tag is int)
                    {
                        colWidth[(int)column.Tag] = column.Width;
                    }
                }
                Groups.Clear();
                colGroup.Clear();
                Columns.Clear();
                Columns.Add(columnName);
                // This group is added after all the category groups so that "Not categorized" is
                // listed last.
                groupNone = new ListViewGroup("groupNone", "Not categorized");
                if (colCategory != null)
                {
                    foreach (CCategory category in colCategory)
                    {
                        int id = category.ident;
                        // When an ident appears twice, only its first entry gets a column and a
                        // group. CreateGroup's Dictionary.Add would throw on the duplicate.
                        if (colGroup.ContainsKey(id))
                        {
                            continue;
                        }
                        string name = category.name;
                        ColumnHeader column = CreateColumnCategory(id, name);
                        int width;
                        if (colWidth.TryGetValue(id, out width))
                        {
                            column.Width = width;
                        }
                        Columns.Add(column);
                        Groups.Add(CreateGroup(id, name));
                    }
                }
                Groups.Add(groupNone);
                isColumnsCategory = true;
                // Every row is rebuilt so its subitems match the new columns and it moves into one
                // of the new groups, because the old groups were removed.
                foreach (ListViewItem item in Items)
                {
                    UpdateItem(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void AddFileInQueue(string path)
        {
            CRowData data = new CRowData();
            data.path = path;
            // The row shows only the file name; the full path is kept in the tooltip and in the
            // row data.
            ListViewItem item = new ListViewItem(Path.GetFileName(path));
            item.ToolTipText = path;
            item.Tag = data;
            Items.Add(item);
            // A new row shows "..." in every column after Name and goes to groupNone.
            UpdateItem(item);
        }

        public void OnFileCategorized(FileCategorizedInfo infoCategorized)
        {
            if (infoCategorized == null || infoCategorized.infoFile == null)
            {
                gl.Assert(false);
                return;
            }
            // The path is matched without regard to case. A result for a path that is not listed
            // is ignored.
            ListViewItem item = FindItem(infoCategorized.infoFile.Path);
            if (item == null)
            {
                return;
            }
            CRowData data = (CRowData)item.Tag;
            data.state = STATE_ROW.Categorized;
            // Earlier results are dropped, so a repeated result replaces the old one rather than
            // merging with it.
            data.colProximity.Clear();
            data.idCategoryBest = -1;
            // Starting from MinValue, the first proximity reported becomes the best. Because the
            // comparison is strict, a tie keeps the earlier category. With an empty list the value
            // stays at MinValue and idCategoryBest stays -1.
            double proximityBest = double.MinValue;
            if (infoCategorized.colProximity != null)
            {
                foreach (ProximityInfo proximity in infoCategorized.colProximity)
                {
                    data.colProximity[proximity.idCategory] = proximity.proximity;
                    if (proximity.proximity > proximityBest)
                    {
                        proximityBest = proximity.proximity;
                        data.idCategoryBest = proximity.idCategory;
                    }
                }
            }
            // Below the threshold, the row stays Categorized and shows its numbers but goes to
            // groupNone. For example, with {3: 42.0, 5: 61.5} and a threshold of 50 the row goes
            // to category 5; with a threshold of 70 it goes to groupNone.
            if (proximityBest < Properties.Settings.Default.Threshold)
            {
                data.idCategoryBest = -1;
            }
            UpdateItem(item);
        }

        public void OnFileCategorizationError(FilePathInfo infoFile)
        {
            if (infoFile == null)
            {
                gl.Assert(false);
                return;
            }
            ListViewItem item = FindItem(infoFile.Path);
            if (item == null)
            {
                return;
            }
            CRowData data = (CRowData)item.Tag;
            // An error row shows "error" in every column after Name, is drawn in Firebrick and
            // goes to groupNone.
            data.state = STATE_ROW.Error;
            data.colProximity.Clear();
            data.idCategoryBest = -1;
            UpdateItem(item);
        }

        /// <summary>
        /// A category added since the columns were created; before that ColumnsCreate brings it.
        /// </summary>
        public void GroupAdd(int id, string name)
        {
            if (!isColumnsCategory)
            {
                return;
            }
            if (colGroup.ContainsKey(id))
            {
                // A known ident only has its column and group header renamed.
                RenameHeader(id, name);
                return;
            }
            BeginUpdate();
            try
            {
                // The column is appended at the end, and the group is inserted before groupNone so
                // that one stays last. Math.Max turns IndexOf's -1, when groupNone is not in
                // Groups, into position 0.
                Columns.Add(CreateColumnCategory(id, name));
                Groups.Insert(Math.Max(0, Groups.IndexOf(groupNone)), CreateGroup(id, name));
                // Each row needs a cell for the new column, and rows already categorized to this
                // ident move into the new group.
                foreach (ListViewItem item in Items)
                {
                    UpdateItem(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The category's group and column go; its documents become not categorized.
        /// </summary>
        public void GroupDelete(int id)
        {
            ListViewGroup group;
            if (!colGroup.TryGetValue(id, out group))
            {
                return;
            }
            BeginUpdate();
            try
            {
                // Rows are reset before the group is removed so that UpdateItem places them in
                // groupNone. Their proximity for this ident stays in colProximity, but no column
                // shows it any more.
                foreach (ListViewItem item in Items)
                {
                    CRowData data = item.Tag as CRowData;
                    if (data != null && data.idCategoryBest == id)
                    {
                        data.idCategoryBest = -1;
                    }
                }
                colGroup.Remove(id);
                Groups.Remove(group);
                ColumnHeader column = FindColumn(id);
                if (column != null)
                {
                    Columns.Remove(column);
                }
                foreach (ListViewItem item in Items)
                {
                    UpdateItem(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void RenameHeader(int id, string name)
        {
            // The column and the group are handled separately, so either one may be missing and
            // the other is still renamed.
            ColumnHeader column = FindColumn(id);
            if (column != null)
            {
                column.Text = name;
            }
            ListViewGroup group;
            if (colGroup.TryGetValue(id, out group))
            {
                group.Header = name;
            }
        }

        /// <summary>
        /// The categories that have documents grouped to them, each with those documents.
        /// </summary>
        public List<CCategoryResult> GetColCategory()
        {
            // The result follows the column order. Only Categorized rows whose best category
            // matches are counted, and categories with no files are left out.
            List<CCategoryResult> colCategory = new List<CCategoryResult>();
            foreach (ColumnHeader column in Columns)
            {
                if (!(column.Tag is int))
                {
                    continue;
                }
                int id = (int)column.Tag;
                ListViewGroup group;
                if (!colGroup.TryGetValue(id, out group))
                {
                    continue;
                }
                // The group header is used as the name, and RenameHeader keeps it in step with the
                // column.
                CCategoryResult category = new CCategoryResult(group.Header);
                foreach (ListViewItem item in Items)
                {
                    CRowData data = item.Tag as CRowData;
                    if (data != null && data.state == STATE_ROW.Categorized && data.idCategoryBest == id)
                    {
                        category.AddFile(new CFileGeneral(data.path));
                    }
                }
                if (category.CountFiles > 0)
                {
                    colCategory.Add(category);
                }
            }
            return colCategory;
        }

        public List<CFileViewResults> GetColFiles()
        {
            List<CFileViewResults> colFiles = new List<CFileViewResults>();
            foreach (ListViewItem item in Items)
            {
                // Every row is included, whether it is waiting, categorized or in error.
                colFiles.Add(new CFileViewResults(GetItemPath(item)));
            }
            return colFiles;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // A drag starts only with the left button and a selection. The selected paths are
            // copied as a CDataDragList stored under its own type.
            if (e.Button != MouseButtons.Left || SelectedItems.Count == 0)
            {
                return;
            }
            List<CFileViewResults> colFiles = new List<CFileViewResults>();
            foreach (ListViewItem item in SelectedItems)
            {
                colFiles.Add(new CFileViewResults(GetItemPath(item)));
            }
            DataObject data = new DataObject();
            data.SetData(typeof(CDataDragList), new CDataDragList(colFiles));
            DoDragDrop(data, DragDropEffects.Copy);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // The owner-draw overrides fall back to default drawing for headers, items and
            // subitems.
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }

        /// <summary>
        /// The designer's two columns, kept once so the initial state can show them again.
        /// </summary>
        private void TakeDesignerColumns()
        {
            // This runs only once, because columnName stays set even after Columns.Clear.
            if (columnName != null)
            {
                return;
            }
            // A column without an int Tag at position 0 or 1 is taken as the designer's; otherwise
            // a default column with fixed text and width is created.
            if (Columns.Count > 0 && !(Columns[0].Tag is int))
            {
                columnName = Columns[0];
            }
            else
            {
                columnName = new ColumnHeader();
                columnName.Text = "Name";
                columnName.Width = 225;
            }
            if (Columns.Count > 1 && !(Columns[1].Tag is int))
            {
                columnProximity = Columns[1];
            }
            else
            {
                columnProximity = new ColumnHeader();
                columnProximity.Text = "Proximity";
                columnProximity.TextAlign = HorizontalAlignment.Right;
                columnProximity.Width = 57;
            }
        }

        private ColumnHeader CreateColumnCategory(int id, string name)
        {
            ColumnHeader column = new ColumnHeader();
            column.Name = id.ToString();
            column.Tag = id;
            column.Text = name;
            column.TextAlign = HorizontalAlignment.Right;
            // A 16-pixel margin is added, then the width is clamped. For example, text of 40 gives
            // 56, which is raised to 90; text of 250 gives 266, which is cut to 200.
            int widthText = TextRenderer.MeasureText(name ?? "", Font).Width + 16;
            column.Width = Math.Max(WIDTH_COLUMN_CATEGORY, Math.Min(widthText, 200));
            return column;
        }

        /// <summary>
        /// The category's group, known by its ident; the caller places it among the groups.
        /// </summary>
        private ListViewGroup CreateGroup(int id, string name)
        {
            // The group's key is the ident as a string, and the Tag holds the int. Add throws on a
            // known ident, so callers check colGroup first.
            ListViewGroup group = new ListViewGroup(id.ToString(), name);
            group.Tag = id;
            colGroup.Add(id, group);
            return group;
        }

        private ColumnHeader FindColumn(int id)
        {
            foreach (ColumnHeader column in Columns)
            {
                if (column.Tag is int && (int)column.Tag == id)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// The row of the path; a row still waiting goes first, in case the path is listed twice.
        /// </summary>
        private ListViewItem FindItem(string path)
        {
            // The scan is linear. The first Waiting match is returned at once; otherwise the first
            // match in list order is returned, or null when there is none.
            ListViewItem found = null;
            foreach (ListViewItem item in Items)
            {
                CRowData data = item.Tag as CRowData;
                if (data == null || string.Compare(data.path, path, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    continue;
                }
                if (data.state == STATE_ROW.Waiting)
                {
                    return item;
                }
                if (found == null)
                {
                    found = item;
                }
            }
            return found;
        }

        private static string GetItemPath(ListViewItem item)
        {
            CRowData data = item.Tag as CRowData;
            // A row without CRowData falls back to its tooltip text.
            return data != null ? data.path : item.ToolTipText;
        }

        private static string FormatProximity(double proximity)
        {
            // One decimal place in the current culture, printed as given and not multiplied by
            // 100. For example, 61.54 gives "61.5%".
            return proximity.ToString("0.0", CultureInfo.CurrentCulture) + "%";
        }

        /// <summary>
        /// Sets the row's cells, state image and group from its data and the current columns.
        /// </summary>
        private void UpdateItem(ListViewItem item)
        {
            CRowData data = item.Tag as CRowData;
            if (data == null)
            {
                return;
            }
            // Subitem 0 holds the name. The rest are rebuilt so there is one per column; for
            // example, Name plus three categories gives three cells.
            while (item.SubItems.Count > 1)
            {
                item.SubItems.RemoveAt(item.SubItems.Count - 1);
            }
            for (int i = 1; i < Columns.Count; i++)
            {
                item.SubItems.Add(GetCellText(data, Columns[i]));
            }
            item.ForeColor = data.state == STATE_ROW.Error ? Color.Firebrick : ForeColor;

            // Categorized and Error rows share the done image.
            int imageState = data.state == STATE_ROW.Waiting ? IMAGE_STATE_WAITING : IMAGE_STATE_DONE;
            if (StateImageList != null && imageState < StateImageList.Images.Count)
            {
                item.StateImageIndex = imageState;
            }

            ListViewGroup group;
            // An idCategoryBest of -1, or an ident whose group was removed, has no entry in
            // colGroup, so the row goes to groupNone.
            if (data.state == STATE_ROW.Categorized && colGroup.TryGetValue(data.idCategoryBest, out group))
            {
                item.Group = group;
            }
            else
            {
                item.Group = groupNone;
            }
        }

        private static string GetCellText(CRowData data, ColumnHeader column)
        {
            // The Waiting and Error texts fill every column after Name, including the designer's
            // Proximity column.
            switch (data.state)
            {
                case STATE_ROW.Waiting:
                    return TEXT_WAITING;
                case STATE_ROW.Error:
                    return TEXT_ERROR;
            }
            // For a Categorized row, a column without an int Tag, such as the designer's Proximity
            // column, is left blank.
            if (!(column.Tag is int))
            {
                return "";
            }
            double proximity;
            // The cell is blank when the result had no proximity for this category.
            if (!data.colProximity.TryGetValue((int)column.Tag, out proximity))
            {
                return "";
            }
            return FormatProximity(proximity);
        }
    }
}
