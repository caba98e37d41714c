/*
 * Shows a project as a two-level tree: each category node carries its model documents as children,
 * and every node's Name holds its ident as text so it can be found again. Initialize rebuilds the
 * whole tree from a list, while CategoryAdd and ModelDocAdd add single nodes and skip idents
 * already present. Whenever model-document nodes appear or disappear, eventCategoryChange is
 * raised. The selection getters read the selected node's Level to tell a category from a document.
 * During a drag, the node under the cursor becomes the selected one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// The tree of the project's categories (level 0, Tag = CCategory) and their model documents
    /// (level 1, Tag = IModelDoc).
    /// </summary>
    public class TreeViewEff : TreeView
    {
        /// <summary>
        /// Listeners get no arguments and must read the tree again themselves.
        /// </summary>
        public delegate void CategoryChangeHandler();

        /// <summary>
        /// Model documents were added or removed, so earlier results may no longer hold.
        /// </summary>
        public event CategoryChangeHandler eventCategoryChange;

        /// <summary>
        /// Created in the constructor and owned by this control; Dispose releases it, because the
        /// TreeView only refers to it.
        /// </summary>
        private readonly ImageList imageListNodes;
        /// <summary>
        /// Remembers the Effect that the DragEnter handlers chose, so that OnDragOver can give it
        /// back for data other than CDataDragList after it has set None or Copy over other nodes.
        /// </summary>
        private DragDropEffects effectDragEnter = DragDropEffects.None;

        public TreeViewEff()
        {
            imageListNodes = CreateImageList();
            ImageList = imageListNodes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                imageListNodes.Dispose();
            }
            base.Dispose(disposing);
        }

        public void Initialize(List<CCategory> colCategory)
        {
            // Drawing stays off during the rebuild; the finally block turns it back on even if
            // reading a category throws.
            BeginUpdate();
            try
            {
                // Clearing first makes Initialize replace the tree. A null list leaves the tree
                // empty, and no change event is raised here.
                Nodes.Clear();
                if (colCategory != null)
                {
                    foreach (CCategory category in colCategory)
                    {
                        CategoryNodeCreate(category);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void CategoryAdd(CCategory category)
        {
            if (category == null)
            {
                // The assert exists only in DEBUG builds; in release builds a null category just
                // returns.
                gl.Assert(false);
                return;
            }
            // A category whose ident is already in the tree adds nothing and raises no event.
            if (FindCategoryNode(category.ident) != null)
            {
                return;
            }
            TreeNode node = CategoryNodeCreate(category);
            node.EnsureVisible();
            // An empty category cannot change any result, so the event fires only when the new
            // node brought documents with it.
            if (node.Nodes.Count > 0)
            {
                OnCategoryChange();
            }
        }

        public void ModelDocAdd(IModelDoc modelDoc)
        {
            if (modelDoc == null)
            {
                gl.Assert(false);
                return;
            }
            // A document whose category is not in the tree is dropped without an event.
            TreeNode nodeCategory = FindCategoryNode(modelDoc.idCategory);
            if (nodeCategory == null)
            {
                return;
            }
            // The category's documents read from the service may already hold this one.
            if (FindModelDocNode(nodeCategory, modelDoc.ident) == null)
            {
                ModelDocNodeCreate(nodeCategory, modelDoc);
            }
            // The category is expanded and the event raised even when the document node already
            // existed.
            nodeCategory.Expand();
            OnCategoryChange();
        }

        /// <summary>
        /// True only when the selected node is a category.
        /// </summary>
        public bool GetCategorySelected(out CCategory category)
        {
            category = null;
            TreeNode node = SelectedNode;
            if (node == null || node.Level != 0)
            {
                return false;
            }
            // A level-0 node whose Tag is not a CCategory gives false, with category left null.
            category = node.Tag as CCategory;
            return category != null;
        }

        /// <summary>
        /// The selected category, or the category of the selected model document.
        /// </summary>
        public bool GetCategorySelectedPlus(out CCategory category)
        {
            category = null;
            TreeNode node = SelectedNode;
            if (node == null)
            {
                return false;
            }
            // Selecting a document under category A climbs to its parent, so A's CCategory is
            // returned.
            if (node.Level == 1)
            {
                node = node.Parent;
            }
            category = node.Tag as CCategory;
            return category != null;
        }

        public bool GetModelDocSelected(out IModelDoc modelDoc)
        {
            modelDoc = null;
            TreeNode node = SelectedNode;
            if (node == null || node.Level != 1)
            {
                return false;
            }
            modelDoc = node.Tag as IModelDoc;
            return modelDoc != null;
        }

        public void DeleteSelectedNode()
        {
            TreeNode node = SelectedNode;
            if (node == null)
            {
                return;
            }
            // This is decided before Remove because a removed node has no parent and its Level
            // reads 0 afterwards. Removing a category with three documents raises the event;
            // removing an empty category does not.
            bool isModelDocRemoved = node.Level == 1 || node.Nodes.Count > 0;
            node.Remove();
            if (isModelDocRemoved)
            {
                OnCategoryChange();
            }
        }

        public void UpdateCategorySelected(CCategory category)
        {
            if (category == null)
            {
                return;
            }
            // When no node has this ident, the selected category node, if any, is updated instead.
            // Its Name keeps the ident it was created with.
            TreeNode node = FindCategoryNode(category.ident);
            if (node == null)
            {
                CCategory categorySelected;
                if (!GetCategorySelected(out categorySelected))
                {
                    return;
                }
                node = SelectedNode;
            }
            node.Tag = category;
            SetCategoryText(node, category);
        }

        /// <summary>
        /// True when any category holds a model document.
        /// </summary>
        public bool IsModelDocPresent()
        {
            // Only top-level nodes are scanned, and a child count above zero is enough.
            foreach (TreeNode node in Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public void Clear()
        {
            // Unlike Initialize, this neither suspends drawing nor raises the change event.
            Nodes.Clear();
        }

        protected virtual void OnCategoryChange()
        {
            // Copying the delegate to a local keeps it from turning null between the check and the
            // call.
            CategoryChangeHandler handler = eventCategoryChange;
            if (handler != null)
            {
                handler();
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // base.OnDragEnter raises DragEnter, so the effect read afterwards is the one the
            // handlers set.
            effectDragEnter = e.Effect;
        }

        /// <summary>
        /// The node under the cursor becomes the selected one, so the drop goes to the category
        /// the user points at. The form's DragEnter only knows files of the shell; a drag from the
        /// results view (CDataDragList) is accepted here.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // e.X and e.Y are screen coordinates and must be converted to client coordinates for
            // GetNodeAt.
            TreeNode node = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Assigning only on a change avoids reselecting the same node on every mouse move.
            if (SelectedNode != node)
            {
                SelectedNode = node;
            }
            // Copy is offered only when the source allows it; otherwise the DragEnter answer
            // stands.
            if (e.Data != null &&
                e.Data.GetDataPresent(typeof(CDataDragList)) &&
                (e.AllowedEffect & DragDropEffects.Copy) != 0
            )
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = effectDragEnter;
        }

        private TreeNode CategoryNodeCreate(CCategory category)
        {
            TreeNode node = new TreeNode();
            // The ident as text, for example 7 stored as "7", is what FindNodeByIdent compares
            // against.
            node.Name = category.ident.ToString();
            node.Tag = category;
            SetCategoryText(node, category);
            Nodes.Add(node);

            // Building the children here gives both Initialize and CategoryAdd the category's
            // documents.
            List<IModelDoc> colModelDoc = category.GetColModelDoc();
            foreach (IModelDoc modelDoc in colModelDoc)
            {
                ModelDocNodeCreate(node, modelDoc);
            }
            return node;
        }

        private static void SetCategoryText(TreeNode node, CCategory category)
        {
            node.Text = category.name;
            string description = category.description;
            // When the description is null or empty, the tooltip falls back to the name.
            node.ToolTipText = string.IsNullOrEmpty(description) ? category.name : description;
        }

        private static TreeNode ModelDocNodeCreate(TreeNode nodeCategory, IModelDoc modelDoc)
        {
            TreeNode node = new TreeNode(modelDoc.name);
            node.Name = modelDoc.ident.ToString();
            node.Tag = modelDoc;
            node.ToolTipText = modelDoc.path;
            nodeCategory.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Nodes are found by the ident kept in their Name: the objects in Tag are remote, and
        /// asking each for its ident would be a call to the service.
        /// </summary>
        private TreeNode FindCategoryNode(int idCategory)
        {
            return FindNodeByIdent(Nodes, idCategory);
        }

        private static TreeNode FindModelDocNode(TreeNode nodeCategory, int idModelDoc)
        {
            return FindNodeByIdent(nodeCategory.Nodes, idModelDoc);
        }

        private static TreeNode FindNodeByIdent(TreeNodeCollection nodes, int ident)
        {
            // Compares strings within one level only and returns the first match, or null.
            string name = ident.ToString();
            foreach (TreeNode node in nodes)
            {
                if (node.Name == name)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// The nodes' image: a blank placeholder, the art being missing.
        /// </summary>
        private static ImageList CreateImageList()
        {
            // Holds one 16×16 image at index 0.
            ImageList list = new ImageList();
            list.ImageSize = new Size(16, 16);
            list.Images.Add(new Bitmap(16, 16));
            return list;
        }
    }
}
