/*
 * Holds one entry of a menu tree: sibling entries are chained through next and prev, and each node
 * keeps its own title and the title of its parent menu.
 */
namespace Talrafen
{
	public class menuItemNode
	{
        public menuItemNode next               = null;
        public menuItemNode prev               = null;     // includes the parent of the list
        public menuItemNode subList            = null;
        private string menuTitle        = "";
        private string parentMenuTitle  = "";

        public string MenuTitle
        {
            get { return menuTitle; }
        }

        public string ParentMenuTitle
        {
            get { return parentMenuTitle; }
        }

		public menuItemNode(string menuTitle, string parentMenuTitle)
        {
            this.menuTitle = menuTitle;
            this.parentMenuTitle = parentMenuTitle;
            // A new node's subList points at itself, so a node without children is marked by
            // subList == this rather than by null.
            this.subList = this;
		}
		public menuItemNode(menuItemNode prev, string menuTitle, string parentMenuTitle)
        {
            this.prev = prev;
            this.menuTitle = menuTitle;
            this.parentMenuTitle = parentMenuTitle;
            this.subList = this;
        }
	}
}
