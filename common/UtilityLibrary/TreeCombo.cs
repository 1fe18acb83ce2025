using System.Windows.Forms;

namespace IxveMex.UtilityLibrary.Combos
{
	/// <summary>
	/// Helpers of the tree drop-downs.
	/// </summary>
	public class TreeCombo
	{
		/// <summary>
		/// The first node (depth first) under nodes whose Tag equals tag; null when none.
		/// </summary>
		public static TreeNode FindNodeByTag( TreeNodeCollection nodes, object tag )
		{
			foreach( TreeNode node in nodes )
			{
				if( object.Equals( node.Tag, tag ) )
				{
					return node;
				}
				TreeNode found = FindNodeByTag( node.Nodes, tag );
				if( found != null )
				{
					return found;
				}
			}
			return null;
		}
	}
}
