/*
 * Tree node for a grouping level, labelled with its TreeNodeType name; Tag points back to the node
 * itself so Tag-based type checks recognize it.
 */
using System.Windows.Forms;

namespace SMO
{
    public class CustomTreeNode : TreeNode
    {
        public TreeNodeType NodeType { get; set; }

        public CustomTreeNode(TreeNodeType nodeType)
        {
            this.NodeType = nodeType;
            this.Text = nodeType.ToString();
            this.Tag = this;
            this.ImageIndex = 2;
            this.SelectedImageIndex = this.ImageIndex;
        }
        public override string ToString()
        {
            return this.Text;
        }
    }
}
