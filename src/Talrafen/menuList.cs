/*
 * Keeps menu entries, each a title with its parent's title, in a circular doubly linked list:
 * insert appends at the tail, counts the entry and then rejoins head and tail so the ring stays
 * closed.
 */
namespace Talrafen
{
    public class menuList
    {
        public menuItemNode head;
        public menuItemNode tail;

        private int listSize;

        private int listTypeEnumberation;

        public int ListSize { get { return this.listSize; } }
        public int ListTypeEnumberation { get { return this.listTypeEnumberation; } }

        public menuList(int listTypeEnumberation)
        {
            this.head = null;
            this.tail = null;
            this.listSize = 0;
            this.listTypeEnumberation = listTypeEnumberation;
        }
        public void insert(string menuTitle, string parentMenuTitle)
        {
            if (head == null)
            {
                head = new menuItemNode(menuTitle, parentMenuTitle);
                tail = head;
                listSize++;
            }
            else
            {
                //add the new menu item to the end of the list
                tail = new menuItemNode(tail, menuTitle, parentMenuTitle);
                tail.prev.next = tail;
                listSize++;
            }
            //CIRCULAR LINKED LIST
            head.prev = tail;
            // Rejoining tail to head after either branch keeps the ring closed; with one entry,
            // that node's next and prev both point to itself.
            tail.next = head;
        }
    }
}
